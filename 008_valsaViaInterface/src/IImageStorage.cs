/*
 * Holds an image with its size and a CRC, settable from an Image plus a source Stream.
 */
using System.Drawing;
using System.IO;

namespace valsaVia.Interface
{
    public interface IImageStorage
    {
        Image Image { get; set; }
        Size ImageSize { get; }
        uint ImageCRC { get; set; }
        void SetImage(Image img, Stream stream);
        void Clear();
    }
}
