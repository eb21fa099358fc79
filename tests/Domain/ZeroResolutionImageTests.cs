/*
 * Writes an 80 x 60 BMP into a fresh temporary folder. It exports the image resized to 40 x 30
 * through a picture box and the export controller, then converts the file with the batch
 * conversion at width 40. The folder is removed in the finally block whatever happens.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using valsaVia.Document;
using valsaVia.Domain;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// A BMP has no resolution under Mono (0): the resized export (and the .ipdx thumbnail) and
    /// the batch conversion failed in SetResolution.
    /// </summary>
    public class ZeroResolutionImageTests
    {
        [Fact]
        public void BmpIsExportedResizedAndBatchConverted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "valsaVia-zero-dpi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "a.bmp");
            using (Bitmap bmp = new Bitmap(80, 60))
            {
                bmp.Save(file, ImageFormat.Bmp);
            }
            try
            {
                using (PicBoxControl picBox = new PicBoxControl())
                {
                    picBox.Init();
                    // The bitmap is built from the file's bytes in memory, so GDI+ holds no lock
                    // on a.bmp when the folder is deleted.
                    Bitmap img = new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
                    picBox.SetImage(img, null, DocHelper.ConstructDefaultDisplaySettings(img));
                    DocumentControl docControl = new DocumentControl(new NumberStampSettings(), new LetterStampSettings(), null);
                    docControl.Document.SetPictureBox(picBox);
                    ExportImageController exporter = new ExportImageController(picBox, docControl.Document, null);
                    string output = Path.Combine(folder, "out.png");
                    Assert.True(exporter.ExportImageToFile(output, 40, 30, 95));
                    using (Image written = Image.FromFile(output))
                    {
                        Assert.Equal(new Size(40, 30), written.Size);
                    }
                }

                BatchImageConversionSettings settings = new BatchImageConversionSettings();
                // Only the width is set, and the asserted 40 x 30 shows that the height follows
                // the 80 x 60 ratio.
                settings.Options.ImageWidth = 40;
                Bitmap converted;
                string error;
                // The error text is the assert's message, so a failed conversion reports why.
                Assert.True(ImageConversionHelper.ConvertImage(file, settings, out converted, out error), error);
                Assert.Equal(new Size(40, 30), converted.Size);
                converted.Dispose();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
