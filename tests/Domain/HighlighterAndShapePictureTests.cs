/*
 * Two tests. The first saves a white 60x40 PNG next to a saved document that holds a yellow
 * highlighter over (10,10)-(30,30), opens the PNG in a started main window, and reads back the
 * exporter's output image to check that yellow appears only inside that square. The second puts a
 * red 200x100 picture in a picture box with a document holding a rectangle filled from the current
 * image. It then renders that rectangle through the shape picture saver and checks that the
 * shape's extent is unchanged and the picture is red. The temp files of the first test are deleted
 * in a finally block.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using valsaVia.Document;
using valsaVia.Domain;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// A highlighter is painted again when its picture is opened with its data; Edit > Save
    /// Shapes as Picture leaves the shape where it was, its image fill in the picture.
    /// </summary>
    public class HighlighterAndShapePictureTests
    {
        [Fact]
        public void HighlighterIsPaintedAfterThePictureIsOpenedAgain()
        {
            // A fresh Guid in the name keeps parallel or repeated runs from sharing files.
            string png = Path.Combine(Path.GetTempPath(), "valsaVia-highlight-" + Guid.NewGuid().ToString("N") + ".png");
            string dataFile = UtilAppImage.ConstructDataFileName(png);
            using (Bitmap white = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(white))
                {
                    g.Clear(Color.White);
                }
                white.Save(png, ImageFormat.Png);
            }
            // The document is built and saved apart from the window, so the highlighter can only
            // reach the window through the data file.
            var doc = new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
            var highlighter = new ShapeRectangularHighlighter();
            highlighter.SetData(new RectangleF(10, 10, 20, 20));
            highlighter.HighlightSettings.HighlightColor.CopyFrom(SimpleColor.FromDotNetColor(Color.Yellow));
            doc.AddShape(highlighter);
            // The save has to come before LoadImage, because the test passes only if opening the
            // PNG also reads this data file.
            DocumentPersister.SaveDocument(dataFile, doc);
            try
            {
                using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
                using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
                {
                    Assert.True(dc.LoadImage(png));
                    using (Bitmap output = ((ExportImageController)SystemEnv.GetInstance().ImageExporter).CreateOutputImage())
                    {
                        // (20,20) lies inside the 10..30 square, so it must be yellow; (40,20) is
                        // past its right edge at x=30, so it keeps the white background.
                        Assert.Equal(Color.Yellow.ToArgb(), output.GetPixel(20, 20).ToArgb());
                        Assert.Equal(Color.White.ToArgb(), output.GetPixel(40, 20).ToArgb());
                    }
                }
            }
            finally
            {
                File.Delete(png);
                File.Delete(dataFile);
            }
        }

        [Fact]
        public void ShapePictureLeavesTheShapeInPlaceWithItsImageFill()
        {
            Bitmap red = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(red))
            {
                g.Clear(Color.Red);
            }
            using (PicBoxControl picBox = new PicBoxControl())
            {
                picBox.Init();
                picBox.SetImage(red, null, DocHelper.ConstructDefaultDisplaySettings(red));
                DocumentControl docControl = new DocumentControl(new NumberStampSettings(), new LetterStampSettings(), null);
                docControl.Document.SetPictureBox(picBox);
                ShapeRectangle rect = new ShapeRectangle();
                rect.SetData(new RectangleF(120, 40, 50, 30));
                rect.StyleSettings.FillSettings.FillType = FillType.FillWithCurrentImage;
                // The focus (145,55) is the rectangle's centre: 120+50/2=145 and 40+30/2=55.
                rect.StyleSettings.FillSettings.FillWithCurrentImageSettings.FocusX = 145;
                rect.StyleSettings.FillSettings.FillWithCurrentImageSettings.FocusY = 55;
                docControl.Document.AddShape(rect);

                ShapePictureSaver saver = new ShapePictureSaver(new ShapeAsPictureSettings(), docControl.Document, picBox, null);
                // The shape's extent is checked only after the picture is made, so rendering must
                // not move or resize the shape.
                using (Bitmap picture = saver.CreateShapePicture(rect))
                {
                    Assert.Equal(new RectangleF(120, 40, 50, 30), rect.Extent);
                    // The centre pixel can only be red through the image fill, since the whole
                    // source picture is red.
                    Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(picture.Width / 2, picture.Height / 2).ToArgb());
                }
            }
        }
    }
}
