/*
 * Shows an image at natural size, centred, when it fits the PictureBox in both width and height;
 * otherwise it switches to Zoom so the image is scaled down to fit.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    public class UtilPictureBox
    {
        public static void AdjustImageSize(PictureBox picBox)
        {
            if (picBox == null || picBox.Image == null)
            {
                return;
            }

            Size imageSize = picBox.Image.Size;
            Size picBoxSize = picBox.Size;

            if (imageSize.Width <= picBoxSize.Width &&
                imageSize.Height <= picBoxSize.Height)
            {
                picBox.SizeMode = PictureBoxSizeMode.CenterImage;
                return;
            }
            picBox.SizeMode = PictureBoxSizeMode.Zoom;
        }
    }
}
