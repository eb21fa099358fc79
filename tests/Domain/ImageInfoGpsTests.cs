/*
 * Saves a blank 20x20 JPEG to memory and reloads it as a bitmap so a property item can be set on
 * it. It adds a GPS latitude item of three rationals, opens the image information form on that
 * bitmap, and checks that the last row of the form's list view shows all three numbers, joined by
 * the culture's list separator.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using valsaVia.Domain;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Image > Image Information: a value of three rationals (GPS degrees, minutes, seconds)
    /// shows each of them, not only the first.
    /// </summary>
    public class ImageInfoGpsTests
    {
        [Fact]
        public void GpsLatitudeShowsDegreesMinutesAndSeconds()
        {
            using (MemoryStream jpeg = new MemoryStream())
            {
                using (Bitmap plain = new Bitmap(20, 20))
                {
                    plain.Save(jpeg, ImageFormat.Jpeg);
                }
                using (Bitmap bmp = new Bitmap(jpeg))
                using (FormImageInfo form = new FormImageInfo())
                {
                    // PropertyItem has no public constructor, so an uninitialised instance is made
                    // and its fields are filled by hand.
                    PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                    item.Id = 0x0002; // GPSLatitude
                    // Type 5 is the EXIF unsigned rational: each value is a pair of 32-bit
                    // numerator and denominator.
                    item.Type = 5;
                    // The pairs 51/1, 30/1 and 252/100 give 51, 30 and 2.52; the six uints become
                    // 24 bytes in machine byte order.
                    item.Value = new uint[] { 51, 1, 30, 1, 252, 100 }.SelectMany(BitConverter.GetBytes).ToArray();
                    item.Len = item.Value.Length;
                    bmp.SetPropertyItem(item);

                    form.Init(bmp, null, bmp.Size);

                    // Looks only at the form's controls and their direct children; Single fails
                    // unless exactly one list view is found.
                    ListView list = form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                        .OfType<ListView>().Single();
                    string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ";
                    Assert.Equal(string.Join(sep, 51, 30, 2.52.ToString(CultureInfo.CurrentCulture)), list.Items[list.Items.Count - 1].SubItems[1].Text);
                }
            }
        }
    }
}
