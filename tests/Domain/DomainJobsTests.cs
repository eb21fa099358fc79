/*
 * Runs whole jobs of the domain layer on real files and checks their results. It creates a blank
 * image from settings and draws an anchored shape watermark onto a PNG written to an output
 * subfolder. It slices an image into a 2×2 grid of tiles and starts the main window's controller
 * to open a file and then a captured bitmap. It also sends a picture to a new office document and
 * writes and reads program settings. The constructor gives each test instance its own temporary
 * folder, which Dispose deletes with everything in it, so tests that write files do not share
 * output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Jobs of the domain controller driven through the controllers it uses: a new image, a
    /// watermark put on an image file (the batch watermark and screen capture path), an image
    /// sliced into tiles, and the program settings written and read back.
    /// </summary>
    public class DomainJobsTests : IDisposable
    {
        /// <summary>
        /// Unique per instance, as xUnit builds one instance per test, so repeated or parallel runs
        /// do not share files.
        /// </summary>
        private readonly string _folder;

        public DomainJobsTests()
        {
            _folder = Path.Combine(Path.GetTempPath(), "valsaVia-domain-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Recursive, so tiles, watermark output and the office subfolder go with it.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void NewImageHasTheSizeAndBackgroundOfTheSettings()
        {
            NewImageSettings settings = new NewImageSettings();
            settings.ImageWidth = 320;
            settings.ImageHeight = 200;
            settings.BackgroundColor = SimpleColor.FromDotNetColor(Color.FromArgb(10, 120, 230));
            settings.IsTransparentBackground = false;

            CanvasSettings canvas;
            using (Bitmap bmp = NewImageController.CreateNewImage(settings, out canvas))
            {
                Assert.Equal(new Size(320, 200), bmp.Size);
                // Checks the bottom-right pixel, the last one inside 320×200, so the fill covers
                // the whole bitmap and not just part of it.
                Assert.Equal(Color.FromArgb(10, 120, 230).ToArgb(), bmp.GetPixel(319, 199).ToArgb());
                Assert.Equal(new Size(320, 200), canvas.Box.Size);
                Assert.False(canvas.IsTransparent);
            }

            // The background colour stays set, yet the transparent flag must win, giving alpha 0
            // and a transparent canvas.
            settings.IsTransparentBackground = true;
            using (Bitmap bmp = NewImageController.CreateNewImage(settings, out canvas))
            {
                Assert.Equal(0, bmp.GetPixel(5, 5).A);
                Assert.True(canvas.IsTransparent);
            }
        }

        [Fact]
        public void WatermarkIsDrawnOnTheImageAndWrittenToTheOutputFolder()
        {
            string source = Path.Combine(_folder, "photo.png");
            using (Bitmap bmp = new Bitmap(200, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                bmp.Save(source, ImageFormat.Png);
            }

            ShapeRectangle mark = new ShapeRectangle();
            mark.SetData(new RectangleF(0, 0, 40, 20));
            mark.StyleSettings.FillSettings.FillType = FillType.Color;
            mark.StyleSettings.FillSettings.Color = SimpleColor.FromDotNetColor(Color.Red);
            WatermarkInfo info = new WatermarkInfo();
            info.Name = "Red box";
            info.ShapeInfo.AssignShape(mark);
            info.PositionInfo.PositionType = WatermarkPositionType.Anchor;
            // A 40×20 red rectangle at the right-bottom anchor should cover the lower right
            // corner; on the 200×100 image, (190, 95) lies inside that corner box, while (10, 10)
            // at top left stays white.
            info.PositionInfo.Anchor.AnchorPosition = AnchorPosition.RightBottom;

            BatchWatermarkSettings settings = new BatchWatermarkSettings();
            settings.OutputFolder = Path.Combine(_folder, "out");
            settings.OutputImageFormat = OutputImageFormat.Png;
            // The output goes to OutputFolder/SubFolder/FileName plus the PNG extension, as the
            // later path check expects; the source file itself is passed separately as a FileInfo.
            SourceImageFileInfo fileInfo = new SourceImageFileInfo { SubFolder = "sub", FileName = "photo", ImageType = ImageType.Png };
            // Created ahead of the call, so the job only has to write the file.
            Directory.CreateDirectory(Path.Combine(settings.OutputFolder, "sub"));

            string err;
            using (WatermarkInfoGroup group = new WatermarkInfoGroup())
            {
                group.Add(info);
                // err carries the outputer's message and is shown if the call returns false.
                Assert.True(new WatermarkOutputer(settings).OutputImageFile(new FileInfo(source), fileInfo, group, out err), err);
            }

            string output = Path.Combine(settings.OutputFolder, "sub", "photo.png");
            Assert.True(File.Exists(output));
            using (Bitmap result = new Bitmap(output))
            {
                Assert.Equal(new Size(200, 100), result.Size);
                Color corner = result.GetPixel(190, 95);
                Assert.True(corner.R > 200 && corner.G < 80 && corner.B < 80, "watermark corner: " + corner);
                Assert.Equal(Color.White.ToArgb(), result.GetPixel(10, 10).ToArgb());
            }
        }

        [Fact]
        public void SlicingCutsTheImageIntoTilesOfTheGrid()
        {
            using (Bitmap image = new Bitmap(100, 60))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, 50, 30);
                    g.FillRectangle(Brushes.Lime, 50, 0, 50, 30);
                    g.FillRectangle(Brushes.Blue, 0, 30, 50, 30);
                    g.FillRectangle(Brushes.Yellow, 50, 30, 50, 30);
                }
                SliceImageOptions options = new SliceImageOptions();
                // ByTileNumbers splits by row and column counts; UpdateTilesWithImageSize then
                // sets the tiles from the image size, here 100×60 over 2×2, giving 50×30 tiles of
                // one colour quadrant each.
                options.TileSizeMode = SliceImageTileSizeMode.ByTileNumbers;
                options.TileRows = 2;
                options.TileCols = 2;
                options.OutputFolder = _folder;
                options.OutputImageFormat = OutputImageFormat.Png;
                SliceImageOptions.UpdateTilesWithImageSize(options, image.Size);

                List<string> files = SliceImageWorker.SliceImage(image, "pic", options, null);

                Assert.Equal(4, files.Count);
                Color[] expected = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
                for (int i = 0; i < 4; i++)
                {
                    // Tiles come back in row-major order named pic_row_col, both 1-based: i = 2
                    // gives row 2/2+1 = 2 and column 2%2+1 = 1, the blue lower-left tile.
                    Assert.Equal(Path.Combine(_folder, string.Format("pic_{0}_{1}.png", i / 2 + 1, i % 2 + 1)), files[i]);
                    using (Bitmap tile = new Bitmap(files[i]))
                    {
                        Assert.Equal(new Size(50, 30), tile.Size);
                        // Pixel (25, 15) is the middle of each tile, away from the edges where
                        // quadrants meet.
                        Assert.Equal(expected[i].ToArgb(), tile.GetPixel(25, 15).ToArgb());
                    }
                }
            }
        }

        /// <summary>
        /// The main window's start: the domain controller joins its controls and controllers; an
        /// image file opens, and a captured picture then becomes the open image.
        /// </summary>
        [Fact]
        public void DomainControllerStartsOpensAFileAndACapturedImage()
        {
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            {
                dc.UpdateControlsLayout();
                Assert.False(dc.HasImageOpened);

                string file = MainWindowHarness.SaveBlankPng(Path.Combine(_folder, "opened.png"), 64, 48);
                Assert.True(dc.LoadImage(file));
                Assert.True(dc.HasImageOpened);
                // The canvas takes the 64×48 size of the file, so the picture box is sized from
                // the loaded image.
                Assert.Equal(new Size(64, 48), img.PicBoxControl.CanvasSize);
                Assert.Equal(file, dc.CurrentImageFile);

                // A captured picture replaces the open (unchanged) image as a new one.
                Assert.True(dc.LoadScreenCaptureBitmap(new Bitmap(120, 80)));
                Assert.Equal(new Size(120, 80), img.PicBoxControl.CanvasSize);
                // The captured bitmap is not tied to the opened file, so CurrentImageFile no
                // longer names it.
                Assert.NotEqual(file, dc.CurrentImageFile);
                dc.UpdateControlStatus();
            }
        }

        /// <summary>
        /// Sending to Word: the Office stand-in records the new document with the picture sent.
        /// </summary>
        [Fact]
        public void ImageSentToANewWordDocumentIsRecorded()
        {
            string officeDir = Path.Combine(_folder, "office");
            string picture = MainWindowHarness.SaveBlankPng(Path.Combine(_folder, "shot.png"), 30, 20);
            // Points the export at officeDir; the test then looks for the record in the subfolder
            // below it.
            Environment.SetEnvironmentVariable("VALSAVIA_OFFICE_DIR", officeDir);
            try
            {
                ImageFileInfo data = new ImageFileInfo { FileName = picture, ImageName = "shot", Width = 30, Height = 20 };
                MSWordSettings settings = new MSWordSettings();
                settings.IncludeText = true;
                settings.ImageText = "Screenshot";

                Assert.True(OfficeExportManager.GetInstance().SendImageToNewDocument(data, settings));

                // Exactly one .txt record is expected, holding a Picture line, the image text and
                // the landscape orientation constant.
                string[] docs = Directory.GetFiles(Path.Combine(officeDir, "Word"), "*.txt");
                Assert.Single(docs);
                string text = File.ReadAllText(docs[0]);
                Assert.Contains("Picture: ", text);
                Assert.Contains("Screenshot", text);
                Assert.Contains("wdOrientLandscape", text);
            }
            finally
            {
                // Cleared even on failure, so the variable does not leak into other tests in the
                // same process.
                Environment.SetEnvironmentVariable("VALSAVIA_OFFICE_DIR", null);
            }
        }

        [Fact]
        public void SettingsWrittenToAFileAreReadBack()
        {
            string file = Path.Combine(_folder, "settings.xml");
            AppSettings saved = new AppSettings();
            // One value of each kind of setting: a nested number, a plain string and a list entry.
            saved.NewImageSettings.ImageWidth = 777;
            saved.UpdatesServer = "http://127.0.0.1:8080/updates";
            saved.RecentFiles.AddItem("/tmp/a.png");
            AppSettingsPersister.SaveSettingsToFile(file, saved);

            AppSettings read = new AppSettings();
            // Read into a new AppSettings so the values can only come from the file, not from the
            // saved object.
            AppSettingsPersister.ReadSettingsFromFile(file, read);

            Assert.Equal(777, read.NewImageSettings.ImageWidth);
            Assert.Equal("http://127.0.0.1:8080/updates", read.UpdatesServer);
            Assert.Equal(1, read.RecentFiles.Count);
            Assert.Equal("/tmp/a.png", read.RecentFiles.GetItem(0));
        }
    }
}
