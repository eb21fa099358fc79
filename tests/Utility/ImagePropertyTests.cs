using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.Serialization;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// The image information dialog lists an image's EXIF properties with readable values.
    /// </summary>
    public class ImagePropertyTests
    {
        private static PropertyItem MakeItem(int id, short type, byte[] value)
        {
            // PropertyItem has no public constructor, so an uninitialized instance is made and
            // each field is set by hand.
            PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
            item.Id = id;
            item.Type = type;
            // Len must equal the byte count of Value.
            item.Len = value.Length;
            item.Value = value;
            return item;
        }

        [Fact]
        public void PropertiesReadBackAsNamedValues()
        {
            using (var ms = new System.IO.MemoryStream())
            {
                // The 4x4 bitmap is saved as JPEG and loaded back, so the test works on a
                // JPEG-loaded bitmap.
                using (Bitmap src = new Bitmap(4, 4)) src.Save(ms, ImageFormat.Jpeg);
                ms.Position = 0;
                using (Bitmap bmp = new Bitmap(ms))
                {
                bmp.SetPropertyItem(MakeItem(0x0112, 3, BitConverter.GetBytes((ushort)6)));   // Orientation, Short
                // The ASCII value carries its terminating zero byte.
                bmp.SetPropertyItem(MakeItem(0x0001, 2, new byte[] { (byte)'N', 0 }));         // GPSLatitudeRef, ASCII
                bmp.SetPropertyItem(MakeItem(0xA002, 4, BitConverter.GetBytes((uint)1024)));    // ExifPixXDim, Long

                var infos = ImagePropertyHelper.GetImageProperties(bmp);
                Assert.Equal("Right-top", infos.Single(i => i.PropertyType == ImagePropertyType.Orientation).ValueAsString);
                // This item is looked up by its numeric id, 0x0001.
                Assert.Equal("North", infos.Single(i => (int)i.PropertyType == 0x0001).ValueAsString);
                ImagePropertyItemInfo width = infos.Single(i => i.PropertyType == ImagePropertyType.ExifPixXDim);
                Assert.Equal((uint)1024, width.Value);
                Assert.Equal("1024", width.ValueAsString);

                Assert.Equal(NavigationDirection.North, ImagePropertyHelper.GetNavigationDirection(bmp.GetPropertyItem(0x0001)));
                }
            }
        }
    }
}
