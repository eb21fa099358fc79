using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Image exporter
    /// </summary>
    public interface IImageExporter
    {
        /// <summary>
        /// Export current image (before 2011-03-27, only export the shape layer plus background,
        /// onBorderLayer and additional overlay layer not included) to clipboard
        /// </summary>
        bool ExportImageToClipboard();

        /// <summary>
        /// Export current image based on a given rectangle r, copy to clipboard
        /// </summary>
        bool ExportImageToClipboard(Rectangle r, bool intersectWithCanvas = false);

        /// <param name="width">Width of bitmap. 0 means use the original size.</param>
        /// <param name="height">Height of bitmap. 0 means use the original size.</param>
        bool ExportImageToFile(string file, int width, int height, int quality);

        /// <param name="width">Actual exported image file width (after adjustment)</param>
        /// <param name="height">Actual exported image file height </param>
        bool ExportImageToFile(string file, out int width, out int height, int quality = 95);
               
        /// <summary>
        /// Writes JPEG to the given stream; quality defaults to 95, the same as the file export.
        /// </summary>
        bool ExportJpegImageToStream(int width, int height, System.IO.Stream output,
            int quality = 95);
    }
}
