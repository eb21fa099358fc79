/*
 * Moves the mouse pointer to a point given in a control's client coordinates by converting it to
 * screen coordinates; a null control is ignored.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public static class UtilCursor
    {
        public static void SetCursorPosition(Control control, int x, int y)
        {
            if (control != null)
            {
                Point point = new Point(x, y);
                Cursor.Position = control.PointToScreen(point);
            }
        }

        public static void CenterCursorAt(Control control)
        {
            if (control != null)
            {
                // A 200 by 100 control gives client point (100, 50).
                int x = control.Size.Width / 2;
                int y = control.Size.Height / 2;
                SetCursorPosition(control, x, y);
            }
        }
    }
}
