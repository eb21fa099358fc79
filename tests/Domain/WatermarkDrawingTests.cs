using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using valsaVia.Controls;
using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// The watermarks a user makes: the program's own text watermark ("©" at the right bottom) and
    /// an image picked with the File button of the watermark editor (anchored at the left top),
    /// drawn onto a bitmap as the batch watermark and the screen capture do.
    /// </summary>
    public class WatermarkDrawingTests
    {
        /// <summary>
        /// Answers the File button's open-image dialog with a red 60 x 40 picture.
        /// </summary>
        private class PictureChooser : IFileService
        {
            public bool ChooseOpenImage(out string file, out byte[] data, bool allowIPDXFile = false)
            {
                using (Bitmap bmp = new Bitmap(60, 40))
                using (MemoryStream stream = new MemoryStream())
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Red);
                    }
                    bmp.Save(stream, ImageFormat.Png);
                    file = "logo.png";
                    data = stream.ToArray();
                }
                return true;
            }

            public string CurrentSaveFolder { get; set; }
            public string ChooseOpenTextFile() => throw new NotSupportedException();
            public string ChooseOpenImageFile(bool allowIPDXFile = false) => throw new NotSupportedException();
            public string ChooseSaveImageFile(bool allowIPDXFile = false) => throw new NotSupportedException();
            public string ChooseSaveImageFile(string strImageFileName, bool allowIPDXFile = false) => throw new NotSupportedException();
            public string ChooseSaveAsImageFile(string currentImagefile, IFileOverwritePrompter customOverwritePrompter = null, bool allowIPDXFile = false) => throw new NotSupportedException();
            public string ChooseSaveAppSettingsFile(string initialFile) => throw new NotSupportedException();
            public string ChooseOpenAppSettingsFile() => throw new NotSupportedException();
            public string ChooseSaveColorsFile(string initialFile) => throw new NotSupportedException();
            public string ChooseOpenColorsFile() => throw new NotSupportedException();
            public string ChooseOpenPngFile() => throw new NotSupportedException();
            public void ChooseOpenPngFile(out string strFile, out byte[] data) => throw new NotSupportedException();
            public string ChooseFolder(string text, string defaultFolder) => throw new NotSupportedException();
        }

        [Fact]
        public void TextAndImageWatermarksAreDrawnWhereAnchored()
        {
            WatermarkCollection systemWatermarks = new WatermarkCollection();
            systemWatermarks.InitWithSystemWatermarks();

            // A new watermark as the editor's Add makes it, then File picks the picture.
            WatermarkInfo image = new WatermarkInfo();
            image.ShapeInfo.AssignShape(WatermarkHelper.ConstructDefaultWatermarkShape());
            image.PositionInfo.PositionType = WatermarkPositionType.Anchor;
            image.PositionInfo.Anchor.AnchorPosition = AnchorPosition.LeftTop;
            using (UCWatermarkBasicSettings editor = new UCWatermarkBasicSettings())
            {
                editor.Init(null, null, new PictureChooser(), null, null, null, null, null, null);
                editor.SetDataReference(image.ShapeInfo);
                typeof(UCWatermarkBasicSettings).GetMethod("_btnFile_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { null, EventArgs.Empty });
            }

            using (WatermarkInfoGroup group = new WatermarkInfoGroup())
            using (Bitmap bmp = new Bitmap(300, 200))
            {
                group.SetWatermarks(systemWatermarks);
                group.Add(image);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                new WatermarkOutputer(new BatchWatermarkSettings()).ApplyWatermarks(bmp, "photo.png", group);

                // the picture at its own size in the left top corner
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(30, 20).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(65, 45).ToArgb());
                // the black "©" 10 pixels in from the right bottom corner
                int dark = 0;
                for (int x = 250; x < 300; x++)
                {
                    for (int y = 150; y < 200; y++)
                    {
                        dark += bmp.GetPixel(x, y).R < 128 ? 1 : 0;
                    }
                }
                Assert.True(dark > 5, "dark pixels of the text watermark: " + dark);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(150, 100).ToArgb());
            }
        }
    }
}
