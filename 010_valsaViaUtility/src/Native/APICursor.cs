using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Native
{
    /// <summary>
    /// Stands for the user32 cursor calls (GetCursorInfo, DrawIcon) used when a screen capture
    /// includes the mouse pointer: done through Windows Forms' Cursor.
    /// </summary>
    public static class APICursor
    {
        /// <summary>
        /// Draws the current mouse pointer where it is on the screen; offsetX/offsetY move screen
        /// coordinates into g's coordinates.
        /// </summary>
        public static void DrawCurrentCursor(Graphics g, int offsetX, int offsetY)
        {
            Cursor cursor = Cursor.Current ?? Cursors.Default;
            Point pos = Cursor.Position;
            Point hotSpot = cursor.HotSpot;
            Size size = cursor.Size;
            Rectangle r = new Rectangle(pos.X + offsetX - hotSpot.X, pos.Y + offsetY - hotSpot.Y, size.Width, size.Height);
            cursor.Draw(g, r);
        }
    }
}
