using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Modifier or tweaker on an image
    /// </summary>
    public interface IImageRegionModifier
    {
        /// <summary>
        /// Only InterestedRegion is changed; the overload receives the original pixels for
        /// reference.
        /// </summary>
        void ModifyImageRegion(Bitmap bmp);
        void ModifyImageRegion(Bitmap bmp, byte[] originalPixels);

        Rectangle InterestedRegion { get; }
    }
}
