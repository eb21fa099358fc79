/*
 * Captures the whole virtual desktop, spanning every attached monitor, into a new 24-bit RGB
 * bitmap that the caller owns and must dispose.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class UtilScreenCapture
    {
        public static Bitmap CaptureEntireScreen()
        {
            int iScreenWidth, iScreenHeight;
            Rectangle rect = SystemInformation.VirtualScreen;
            iScreenWidth = rect.Width;
            iScreenHeight = SystemInformation.VirtualScreen.Height;

            Bitmap bitmap = new Bitmap(iScreenWidth, iScreenHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Graphics graphics = Graphics.FromImage(bitmap);

            // The virtual screen's origin can be negative when monitors sit left of or above the
            // primary one, so copying from its X and Y to point 0,0 keeps every monitor inside the
            // bitmap.
            try
            {
                // Take the screenshot from the upper left corner to the right bottom corner.
                graphics.CopyFromScreen(SystemInformation.VirtualScreen.X, SystemInformation.VirtualScreen.Y, 0, 0, SystemInformation.VirtualScreen.Size,
                    CopyPixelOperation.SourceCopy);
            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }

            return bitmap;
        }
    }
}
