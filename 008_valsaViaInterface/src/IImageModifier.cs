/*
 * Modifies a Bitmap passed in, with WillModifyImage saying whether it would.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Modifier
    /// </summary>
    public interface IImageModifier
    {
        bool WillModifyImage { get; }
        void ModifyImage(Bitmap bmp);
    }
}
