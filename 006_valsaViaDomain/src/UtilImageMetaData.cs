using System;
using System.Drawing;
using System.Linq;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Reads image metadata (EXIF) the viewer needs.
    /// </summary>
    internal static class UtilImageMetaData
    {
        /// <summary>
        /// EXIF tag of the orientation.
        /// </summary>
        public const int OrientationTagId = 0x0112;

        /// <summary>
        /// The orientation the image was taken in; NotReady when it has none (or no image).
        /// </summary>
        public static ExifImageOrientation ReadOrientationInfo(Image img)
        {
            if (img == null || !img.PropertyIdList.Contains(OrientationTagId))
            {
                return ExifImageOrientation.NotReady;
            }
            byte[] value = img.GetPropertyItem(OrientationTagId).Value;
            if (value == null || value.Length < 2)
            {
                return ExifImageOrientation.NotReady;
            }
            int orientation = BitConverter.ToUInt16(value, 0);
            if (!Enum.IsDefined(typeof(ExifImageOrientation), orientation))
            {
                return ExifImageOrientation.NotReady;
            }
            return (ExifImageOrientation)orientation;
        }
    }
}
