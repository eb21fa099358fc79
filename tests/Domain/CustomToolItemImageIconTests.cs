/*
 * Draws a red ellipse into a 200×120 PNG, stores those bytes as an image item in a toolbox
 * category, and builds the button manager from the categories. It then checks that the category's
 * button picture is a 24×24 icon whose centre is still red, so the whole picture was fitted into
 * the icon.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using valsaVia.Controls;
using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// An image item's toolbox button gets its picture fitted into an icon of the button's image
    /// size, as the buttons draw their image unscaled.
    /// </summary>
    public class CustomToolItemImageIconTests
    {
        [Fact]
        public void ImageItemIconIsFittedToTheButtonImageSize()
        {
            byte[] data;
            using (Bitmap bmp = new Bitmap(200, 120))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.FillEllipse(Brushes.Red, 0, 0, 200, 120);
                bmp.Save(ms, ImageFormat.Png);
                data = ms.ToArray();
            }
            CustomToolItemCategories items = new CustomToolItemCategories();
            // With one item in one category, button category 0 below is expected to be this one.
            items.CheckCategoryByName("MyTools").AddItem(new CustomToolItem("Red oval", 0, 255, data));

            CustDrawItemManager manager = new CustDrawItemManager(items);
            manager.SetupButtonsResource();

            Bitmap icon = (Bitmap)manager.GetImageForCategory(manager.GetButtonCategory(0).ID);
            Assert.Equal(new Size(24, 24), icon.Size);
            // (12, 12) is the middle of the 24×24 icon; the loose thresholds leave room for the
            // colour blending of resampling.
            Color centre = icon.GetPixel(12, 12);
            Assert.True(centre.R > 200 && centre.G < 60 && centre.B < 60, "centre: " + centre);
        }
    }
}
