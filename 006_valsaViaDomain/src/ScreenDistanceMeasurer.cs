/*
 * Keeps up to two clicked points on the screen still, draws the segment between them over the
 * still and reports it to the distance panel. The base class delivers the mouse input and updates
 * the cursor position; a right click goes to the base, which finishes the tool. While no end is
 * fixed, the line and the panel follow the cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Measures a distance on the screen: the first left click sets the start, the line follows
    /// the cursor with its length in pixels (and its horizontal and vertical parts) in the panel,
    /// the second click fixes the end.
    /// </summary>
    internal class ScreenDistanceMeasurer : ScreenOperator
    {
        private readonly KnowAboutMsgBoxController _knowAboutMsgBoxController;
        private Point? _start;
        private Point? _end;

        public ScreenDistanceMeasurer(KnowAboutMsgBoxController knowAboutMsgBoxController)
        {
            _knowAboutMsgBoxController = knowAboutMsgBoxController;
        }

        public UCMeasureDistancePanel MeasureDistancePanel { get; set; }

        public override void ShowKnowAboutDialogIfNecessary()
        {
            _knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_ScreenDistanceMeasurer");
        }

        private Point EndPoint
        {
            // Until the second click, the cursor position set by the base handlers stands in for
            // the end.
            get { return _end ?? _currentPosition; }
        }

        public override void OnMouseMoved(object sender, MouseEventArgs e)
        {
            // The base call comes first so the distance uses the new cursor position.
            base.OnMouseMoved(sender, e);
            ShowDistance();
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            base.OnMouseClicked(sender, e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // A click after a fixed end starts a new measurement at this point.
            if (!_start.HasValue || _end.HasValue)
            {
                _start = e.Location;
                _end = null;
            }
            else
            {
                _end = e.Location;
            }
            ShowDistance();
            _host.RedrawImage();
        }

        private void ShowDistance()
        {
            // Nothing is shown before the first left click or when no panel is set.
            if (MeasureDistancePanel != null && _start.HasValue)
            {
                MeasureDistancePanel.ShowDistance(_start.Value, EndPoint);
            }
        }

        public override void DrawOverlay(Graphics g)
        {
            DrawCross(g, _currentPosition, Color.Red);
            if (_start.HasValue)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                {
                    g.DrawLine(pen, _start.Value, EndPoint);
                }
            }
        }

        /// <summary>
        /// Length of the segment in pixels.
        /// </summary>
        public static double CalcDistance(Point start, Point end)
        {
            // From (0,0) to (3,4): dx 3, dy 4, so the result is sqrt(25) = 5.
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
