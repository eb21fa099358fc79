/*
 * Shows an enlarged view of the screen around the cursor as an overlay while a screen operation
 * runs. SetImageMagnifierControl has to be called before the magnifier reacts: until then, moves
 * only reach the base, the wheel is ignored and no overlay is drawn. A left click asks the host to
 * finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Magnifies the screen around the cursor; the mouse wheel changes the zoom.
    /// </summary>
    internal class ScreenMagnifier : ScreenOperator
    {
        private readonly ScreenOperationSettings _operationSettings;
        private ImageMagnifierController _magnifierController;
        private UCImageMagnifier _magnifier;

        public ScreenMagnifier(ScreenOperationSettings operationSettings)
        {
            _operationSettings = operationSettings;
        }

        public override CursorType CursorType
        {
            get { return CursorType.CursorIDZoom; }
        }

        public void SetImageMagnifierControl(UCImageMagnifier magnifier)
        {
            _magnifier = magnifier;
            // Each call replaces the controller with a new one built for the given control.
            _magnifierController = new ImageMagnifierController(magnifier, _operationSettings);
        }

        public override void OnMouseMoved(object sender, MouseEventArgs e)
        {
            base.OnMouseMoved(sender, e);
            if (_magnifier != null)
            {
                _magnifier.SetCurrentCursorPosition(e.X, e.Y);
            }
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            base.OnMouseClicked(sender, e);
            if (e.Button == MouseButtons.Left)
            {
                AskToFinish(true);
            }
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if (_magnifierController != null)
            {
                _magnifierController.OnMouseWheel(sender, e);
                // The overlay is drawn from the controller's state, so the host must redraw for
                // the new zoom to show.
                _host.RedrawImage();
            }
        }

        public override void DrawOverlay(Graphics g)
        {
            if (_magnifierController != null)
            {
                // The controller gets the host's window size and the current position to place the
                // magnified content.
                _magnifierController.DrawContent(g, _host.WindowWidth, _host.WindowHeight, _currentPosition.X, _currentPosition.Y);
            }
        }
    }
}
