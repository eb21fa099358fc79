using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using valsaVia.Document;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// File > Save As of a picture never saved yet (opened from a stream) into a .ipdx package, and
    /// a Save As cancelled.
    /// </summary>
    public class SaveAsNewIpdxTests
    {
        /// <summary>
        /// The program's file service, whose Save As dialog answers with the given file.
        /// </summary>
        private class SaveAsChooser : SysService, IFileService
        {
            public string File;
            public new string ChooseSaveAsImageFile(string currentImagefile,
                IFileOverwritePrompter customOverwritePrompter = null, bool allowIPDXFile = false)
            {
                return File;
            }
        }

        /// <summary>
        /// A picture red on top, flipped vertically, then saved as .ipdx: the package holds the
        /// picture as it was (red on top), since the flip is stored with the data and applied on open.
        /// </summary>
        [Fact]
        public void PackageHoldsThePictureWithoutItsFlip()
        {
            Bitmap bmp = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 20, 10);
            }
            MemoryStream stream = new MemoryStream();
            bmp.Save(stream, ImageFormat.Png);
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-saveas-" + Guid.NewGuid().ToString("N") + ".ipdx");
            SystemEnv env = SystemEnv.GetInstance();
            IFileService previous = env.FileService;
            try
            {
                using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
                using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
                {
                    Assert.True(dc.LoadImage(bmp, stream, "picture"));
                    Assert.True(dc.FlipImageVertically());
                    Assert.Equal(Color.Blue.ToArgb(), img.PicBoxControl.GetImage().GetPixel(5, 2).ToArgb());
                    env.FileService = new SaveAsChooser { File = file };
                    Assert.True(dc.SaveFileAs());
                }

                IPDXPersister.Load(file, out Bitmap saved, out Stream savedStream, out IPDXFileInfo info, out XmlDocument xml);
                using (saved)
                using (savedStream)
                {
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(5, 2).ToArgb());
                }
            }
            finally
            {
                env.FileService = previous;
                File.Delete(file);
            }
        }

        /// <summary>
        /// An edited picture whose Save As dialog is cancelled still has its edits to save.
        /// </summary>
        [Fact]
        public void CancelledSaveAsKeepsTheEditsUnsaved()
        {
            string file = MainWindowHarness.NewTempPng("saveas-cancel", 20, 20);
            SystemEnv env = SystemEnv.GetInstance();
            IFileService previous = env.FileService;
            try
            {
                using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
                using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
                {
                    Assert.True(dc.LoadImage(file));
                    Assert.True(dc.FlipImageVertically());
                    env.FileService = new SaveAsChooser { File = null };
                    Assert.False(dc.SaveFileAs());
                    Assert.True(dc.GetCommands()[UICommandID.FileSave].IsEnabled);
                }
            }
            finally
            {
                env.FileService = previous;
                File.Delete(file);
            }
        }
    }
}
