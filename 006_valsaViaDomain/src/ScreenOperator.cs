using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// A tool working on a still of the whole screen shown in the full-screen operation window:
    /// it gets the window's mouse and key input, draws its overlay over the still and shows its
    /// values in its information panel, which moves away from the cursor.
    /// </summary>
    internal abstract class ScreenOperator
    {
        protected IScreenOperationHost _host;
        protected Point _currentPosition;

        public virtual CursorType CursorType
        {
            get { return CursorType.CursorIDCross; }
        }

        public virtual void Init(IScreenOperationHost host)
        {
            _host = host;
            ShowKnowAboutDialogIfNecessary();
        }

        /// <summary>
        /// The hint explaining the tool, when the user has not turned it off.
        /// </summary>
        public virtual void ShowKnowAboutDialogIfNecessary()
        {
        }

        /// <summary>
        /// The information panel starts in the top left corner.
        /// </summary>
        public virtual void InitPanelControlPosition()
        {
            Panel panel = _host.OperatorInfoPanel;
            if (panel != null)
            {
                panel.Location = new Point(PanelMargin, PanelMargin);
            }
        }

        protected const int PanelMargin = 16;

        /// <summary>
        /// Moves the information panel to the other side when the cursor comes near it.
        /// </summary>
        protected void KeepPanelAwayFromCursor(Point p)
        {
            Panel panel = _host.OperatorInfoPanel;
            if (panel == null)
            {
                return;
            }
            Rectangle near = Rectangle.Inflate(panel.Bounds, PanelMargin, PanelMargin);
            if (near.Contains(p))
            {
                int left = panel.Left <= PanelMargin ? _host.WindowWidth - panel.Width - PanelMargin : PanelMargin;
                panel.Location = new Point(left, panel.Top);
            }
        }

        public virtual void DrawOverlay(Graphics g)
        {
        }

        public virtual void OnKeyDowned(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AskToFinish(true);
            }
            else if (UtilKeyboard.IsArrowKey(e.KeyCode))
            {
                Point p = Cursor.Position;
                OnMouseMoved(sender, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            }
        }

        public virtual void OnMouseMoved(object sender, MouseEventArgs e)
        {
            _currentPosition = e.Location;
            KeepPanelAwayFromCursor(e.Location);
            _host.RedrawImage();
        }

        public virtual void OnMouseClicked(object sender, MouseEventArgs e)
        {
            _currentPosition = e.Location;
            if (e.Button == MouseButtons.Right)
            {
                AskToFinish(true);
            }
        }

        public virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Called when the window closes, by any route: the tool hands on what it collected.
        /// </summary>
        public virtual void ProcessAllDataInput()
        {
        }

        protected void AskToFinish(bool isOK)
        {
            _host.CloseDialog(isOK);
        }

        protected static void DrawCross(Graphics g, Point p, Color color)
        {
            using (Pen pen = new Pen(color, 1))
            {
                g.DrawLine(pen, p.X - 10, p.Y, p.X + 10, p.Y);
                g.DrawLine(pen, p.X, p.Y - 10, p.X, p.Y + 10);
            }
        }
    }
}
