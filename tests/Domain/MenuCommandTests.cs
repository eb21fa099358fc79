using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Faults found by running every menu command of the main window under Mono.
    /// </summary>
    public class MenuCommandTests
    {
        /// <summary>
        /// Image > Copy Whole Image: the copied picture must stay readable on the clipboard (Mono
        /// reads it only when the clipboard is asked, so a disposed bitmap failed the next Paste).
        /// </summary>
        [Fact]
        public void CopiedWholeImageCanBeReadBackFromTheClipboard()
        {
            string file = MainWindowHarness.NewTempPng("copy", 64, 48);
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            {
                Assert.True(dc.LoadImage(file));
                dc.UpdateControlStatus();
                Assert.True(dc.DoAction(UICommandID.ImageCopyWhole));
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Asking the clipboard makes Mono hand the stored picture over (serialised).
                Assert.False(Clipboard.ContainsData("valsaVia_ShapesData"));
                Assert.True(Clipboard.ContainsImage());
            }
            File.Delete(file);
        }

        /// <summary>
        /// Image > Image Information and Help > About are built of wide rows only; under Mono they
        /// opened as a sliver a few pixels wide, narrower than their rows.
        /// </summary>
        [Fact]
        public void DialogsOfWideRowsAreAsWideAsTheirContent()
        {
            using (Bitmap bmp = new Bitmap(30, 20))
            using (FormImageInfo info = new FormImageInfo())
            using (FormAbout about = new FormAbout())
            {
                info.Init(bmp, null, new Size(30, 20));
                foreach (Form frm in new Form[] { info, about })
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Show();
                    Application.DoEvents();
                    int widest = 0;
                    foreach (Control c in frm.Controls[0].Controls)
                    {
                        widest = Math.Max(widest, c.Width);
                    }
                    Assert.True(widest > 100 && frm.ClientSize.Width >= widest, frm.Text + " is " + frm.ClientSize.Width + " wide, its widest row " + widest);
                    frm.Close();
                }
            }
        }

        /// <summary>
        /// File > Screen Capture > Region: the screen still must show, with no panel of another
        /// screen tool over it (the magnifier, which is drawn on the still, covered it all in white).
        /// </summary>
        [Fact]
        public void RegionSelectionShowsTheScreenStillUncovered()
        {
            using (Bitmap still = new Bitmap(320, 240))
            using (FormScreenOperation frm = new FormScreenOperation(new ScreenRegionSelector()))
            {
                frm.StartPosition = FormStartPosition.Manual;
                frm.Bounds = new Rectangle(0, 0, 320, 240);
                frm.SetScreenImage(still);
                frm.Show();
                Application.DoEvents();
                foreach (Control c in frm.Controls)
                {
                    Assert.False(c.Visible, c.Name + " covers the still");
                }
                frm.Close();
            }
        }
}
}
