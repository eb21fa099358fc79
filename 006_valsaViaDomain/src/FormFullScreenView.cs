/*
 * Runs a borderless black full-screen window whose drawing is done entirely by a
 * FullScreenImageViewer. Key, wheel and mouse handlers call the viewer's zoom and pan methods and
 * then Invalidate, and OnPaint only asks the viewer to draw. The viewer gets the client size in
 * OnShown, where the image is fitted once, and again on each resize, which keeps the current zoom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Shows the current image with its shapes over the whole screen: it starts fitted to the
    /// screen; the wheel or +/- zoom, dragging pans, 0 fits again, Escape (or any other key but a
    /// modifier alone, or a double click) closes. The mouse pointer is hidden while it does not move.
    /// </summary>
    internal class FormFullScreenView : Form
    {
        private readonly FullScreenImageViewer _viewer;
        private Point _lastMouse;
        /// <summary>
        /// Keeps Cursor.Hide and Cursor.Show paired, since Windows counts them; one ShowCursor
        /// undoes exactly one HideCursor.
        /// </summary>
        private bool _cursorHidden;

        public FormFullScreenView(IPicBox picBox, IPicDocument picDoc)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            DoubleBuffered = true;
            KeyPreview = true;
            _viewer = new FullScreenImageViewer(picBox, picDoc, Color.Black);
            // The viewer can ask for a repaint by itself, and this routes that request into the
            // form's paint cycle.
            _viewer.AskForRedraw += (s, e) => Invalidate();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _viewer.InitClientExtents(0, 0, ClientSize.Width, ClientSize.Height);
            _viewer.ZoomToFit();
            HideCursor();
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resize can fire while the constructor is still setting properties, before _viewer
            // exists, and a minimised window has a zero client size, so both cases are skipped.
            if (_viewer != null && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                _viewer.InitClientExtents(0, 0, ClientSize.Width, ClientSize.Height);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _viewer.ShowImage(e.Graphics);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Oemplus and OemMinus are the main keyboard's +/- keys; Add and Subtract are the
                // numeric pad's.
                case Keys.Add:
                case Keys.Oemplus:
                    _viewer.ZoomIn();
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    _viewer.ZoomOut();
                    break;
                case Keys.D0:
                case Keys.NumPad0:
                    _viewer.ZoomToFit();
                    break;
                // The arrows follow the drag's sign convention: Left passes +40, the same as
                // dragging 40 pixels to the right.
                case Keys.Left:
                    _viewer.Pan(40, 0);
                    break;
                case Keys.Right:
                    _viewer.Pan(-40, 0);
                    break;
                case Keys.Up:
                    _viewer.Pan(0, 40);
                    break;
                case Keys.Down:
                    _viewer.Pan(0, -40);
                    break;
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.LWin:
                case Keys.RWin:
                    // A modifier alone (as Shift for the main keyboard's "+") does not close.
                    return;
                // Any key not matched above, Escape included, closes the window without
                // repainting.
                default:
                    Close();
                    return;
            }
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // There is one zoom step per wheel event, whatever the size of Delta; a zero Delta
            // counts as zooming out.
            if (e.Delta > 0)
            {
                _viewer.ZoomIn();
            }
            else
            {
                _viewer.ZoomOut();
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press point is recorded so that the first drag move pans by its distance from
            // that point, not from an older position.
            _lastMouse = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A move event at an unchanged position is not movement, so it neither shows the
            // pointer nor pans.
            if (e.Location == _lastMouse)
            {
                return;
            }
            ShowCursor();
            if (e.Button == MouseButtons.Left)
            {
                // The pan is the distance since the last position: a move from (100, 50) to (130,
                // 45) pans by (30, -5).
                _viewer.Pan(e.X - _lastMouse.X, e.Y - _lastMouse.Y);
                Invalidate();
            }
            _lastMouse = e.Location;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            Close();
        }

        private void HideCursor()
        {
            if (!_cursorHidden)
            {
                Cursor.Hide();
                _cursorHidden = true;
            }
        }

        private void ShowCursor()
        {
            if (_cursorHidden)
            {
                Cursor.Show();
                _cursorHidden = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form created the viewer, so it disposes the viewer along with itself.
                _viewer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
