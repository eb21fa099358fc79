using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Previewing runs on a separate thread, so the caller should not touch the bitmap while it
    /// runs.
    /// </summary>
    public interface IAsyncImagePreviewer2
    {
        /// <summary>
        /// Start previewing the image in a async thread
        /// </summary>
        /// <param name="bmp"></param>
        void AsyncPreviewImage(Bitmap bmp);
    }
}
