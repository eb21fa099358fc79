using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Measures an angle on the screen: the first left click sets the vertex, the second the end
    /// of the first arm; the second arm follows the cursor (the third click fixes it) and the
    /// panel shows the angle between the arms.
    /// </summary>
    internal class ScreenProtractor : ScreenOperator
    {
        private readonly KnowAboutMsgBoxController _knowAboutMsgBoxController;
        private Point? _vertex;
        private Point? _arm1;
        private Point? _arm2;

        public ScreenProtractor(KnowAboutMsgBoxController knowAboutMsgBoxController)
        {
            _knowAboutMsgBoxController = knowAboutMsgBoxController;
        }

        public UCProtractorPanel ProtractorInfoPanel { get; set; }

        public override void ShowKnowAboutDialogIfNecessary()
        {
            _knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_ScreenProtractor");
        }

        public override void OnMouseMoved(object sender, MouseEventArgs e)
        {
            base.OnMouseMoved(sender, e);
            ShowAngle();
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            base.OnMouseClicked(sender, e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (!_vertex.HasValue || _arm2.HasValue)
            {
                _vertex = e.Location;
                _arm1 = null;
                _arm2 = null;
            }
            else if (!_arm1.HasValue)
            {
                _arm1 = e.Location;
            }
            else
            {
                _arm2 = e.Location;
            }
            ShowAngle();
            _host.RedrawImage();
        }

        private void ShowAngle()
        {
            if (ProtractorInfoPanel != null && _vertex.HasValue && _arm1.HasValue)
            {
                ProtractorInfoPanel.ShowAngle(CalcAngle(_vertex.Value, _arm1.Value, _arm2 ?? _currentPosition));
            }
        }

        public override void DrawOverlay(Graphics g)
        {
            DrawCross(g, _currentPosition, Color.Red);
            if (!_vertex.HasValue)
            {
                return;
            }
            using (Pen pen = new Pen(Color.Red, 1))
            {
                g.DrawLine(pen, _vertex.Value, _arm1 ?? _currentPosition);
                if (_arm1.HasValue)
                {
                    g.DrawLine(pen, _vertex.Value, _arm2 ?? _currentPosition);
                }
            }
        }

        /// <summary>
        /// The angle (degrees, 0 to 180) between the arms from the vertex to the two points.
        /// </summary>
        public static double CalcAngle(Point vertex, Point p1, Point p2)
        {
            double angle1 = Math.Atan2(p1.Y - vertex.Y, p1.X - vertex.X);
            double angle2 = Math.Atan2(p2.Y - vertex.Y, p2.X - vertex.X);
            double angle = Math.Abs(angle1 - angle2) * 180.0 / Math.PI;
            return angle > 180.0 ? 360.0 - angle : angle;
        }
    }
}
