using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using valsaVia.Document;
using valsaVia.Domain;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Opening files: a file that is not an image, a JPEG's EXIF under libgdiplus (in either byte
    /// order), and a snapshot that restores a flip.
    /// </summary>
    public class OpeningImageFilesTests : IDisposable
    {
        private readonly string _folder;

        public OpeningImageFilesTests()
        {
            _folder = Path.Combine(Path.GetTempPath(), "valsaVia-open-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// File > Open of a text file named .png after a.png: the error is shown and a.png stays open.
        /// </summary>
        [Fact]
        public void TextFileNamedPngFailsAndLeavesTheOpenPicture()
        {
            string png = MainWindowHarness.SaveBlankPng(Path.Combine(_folder, "a.png"), 64, 48);
            string text = Path.Combine(_folder, "notes.png");
            File.WriteAllText(text, "This is not a picture.");
            ILogger previous = LogHelper.GetLogger();
            RecordingLogger logger = new RecordingLogger();
            LogHelper.Init(logger);
            try
            {
                using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
                using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
                {
                    Assert.True(dc.LoadImage(png));
                    Assert.False(dc.LoadImage(text));
                    Assert.Single(logger.Errors);
                    Assert.True(dc.HasImageOpened);
                    Assert.Equal(png, dc.CurrentImageFile);
                    Assert.Equal(new Size(64, 48), img.PicBoxControl.GetOriginalImage().Size);
                }
            }
            finally
            {
                LogHelper.Init(previous);
            }
        }

        /// <summary>
        /// A JPEG carrying EXIF (here the camera make): its items reach the loaded bitmap, though
        /// libgdiplus reads them only from a file path.
        /// </summary>
        [Fact]
        public void ExifOfAJpegReachesTheLoadedBitmap()
        {
            byte[] jpeg;
            using (Bitmap bmp = new Bitmap(32, 24))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            // APP1 "Exif": a little-endian TIFF header and one IFD entry, Make (0x010F, ASCII) = "Canon".
            byte[] app1 = { 0xFF, 0xE1, 0x00, 0x28, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                (byte)'I', (byte)'I', 0x2A, 0, 8, 0, 0, 0,
                1, 0, 0x0F, 0x01, 2, 0, 6, 0, 0, 0, 26, 0, 0, 0,
                0, 0, 0, 0,
                (byte)'C', (byte)'a', (byte)'n', (byte)'o', (byte)'n', 0 };
            string file = Path.Combine(_folder, "photo.jpg");
            File.WriteAllBytes(file, jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray());

            Bitmap loaded;
            Stream stream;
            Assert.True(new ImagePersister(null, null, null).LoadImage(file, out loaded, out stream));
            using (loaded)
            using (stream)
            {
                Assert.NotNull(stream);
                Assert.Equal("Canon\0", System.Text.Encoding.ASCII.GetString(loaded.GetPropertyItem(0x010F).Value));
            }
        }

        /// <summary>
        /// A JPEG whose EXIF is big-endian ("MM", as exiftool writes it) reads as one in the
        /// little-endian order: GPS 0.1246 W has 28.56 seconds and ResolutionUnit is 1.
        /// </summary>
        [Fact]
        public void BigEndianExifReadsItsNumbers()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Domain", "Data", "gps-bigendian.jpg");
            Bitmap loaded;
            Stream stream;
            Assert.True(new ImagePersister(null, null, null).LoadImage(file, out loaded, out stream));
            using (loaded)
            using (stream)
            {
                Assert.Equal(28.56, ImagePropertyHelper.GetMeasureDMSValue(loaded.GetPropertyItem(0x0004)).Second, 6);
                Assert.Equal(1, BitConverter.ToUInt16(loaded.GetPropertyItem(0x0128).Value, 0));
            }
        }

        /// <summary>
        /// File > Snapshots: a snapshot taken while flipped, restored after No Flip, shows flipped.
        /// </summary>
        [Fact]
        public void RestoredSnapshotShowsItsFlip()
        {
            Bitmap bmp = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 20, 10);
            }
            using (PicBoxControl picBox = new PicBoxControl())
            {
                picBox.Init();
                DocumentControl docControl = new DocumentControl(new NumberStampSettings(), new LetterStampSettings(), null);
                docControl.Document.SetPictureBox(picBox);
                picBox.SetImage(bmp, null, docControl.Document.ImageSettings);
                SnapshotController snapshots = new SnapshotController(picBox, docControl, null, null);

                docControl.Document.ImageSettings.ImageFlip.VerticalFlip = true;
                picBox.SetImageSettings(docControl.Document.ImageSettings);
                Assert.True(snapshots.CreateSnapshot());
                Guid flipped = docControl.Document.Snapshots.First().Info.ID;
                docControl.Document.ImageSettings.ImageFlip.VerticalFlip = false;
                picBox.SetImageSettings(docControl.Document.ImageSettings);
                Assert.Equal(Color.Red.ToArgb(), picBox.GetImage().GetPixel(5, 2).ToArgb());

                Assert.True(snapshots.RestoreSnapshot(flipped));
                Assert.True(docControl.Document.ImageSettings.ImageFlip.VerticalFlip);
                Assert.Equal(Color.Blue.ToArgb(), picBox.GetImage().GetPixel(5, 2).ToArgb());
            }
        }
    }
}
