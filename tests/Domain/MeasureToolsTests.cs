using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class MeasureToolsTests
    {
        private class MainForm : Form, IMainForm
        {
            public void ShowException(Exception ex) { throw ex; }
            public void ShowErrorMessage(string msg) { throw new InvalidOperationException(msg); }
            public void ShowNotifyBalloon(string msg, ToolTipIcon iconType) { }
            public void ShowInfoBalloon(string msg) { }
            public void ApplyLayoutToMainWindow() { }
            public void OnLoadingCompleted() { }
        }

        /// <summary>
        /// Image > Measure > Measure in Pixels: the first click on the image starts the measuring
        /// line (the toolbox handed the select tool on, for which the editor builds no measurer).
        /// </summary>
        [Fact]
        public void MeasureInPixelsTakesTheClicksOnTheImage()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-measure-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(200, 100))
            {
                bmp.Save(file, ImageFormat.Png);
            }
            using (MainForm frm = new MainForm())
            {
                MainImageControl img = new MainImageControl();
                MainToolbarControl toolbar = new MainToolbarControl();
                MainToolboxControl toolbox = new MainToolboxControl();
                MainPropertyControl prop = new MainPropertyControl();
                MainStatusBarControl status = new MainStatusBarControl();
                frm.Controls.AddRange(new Control[] { img, toolbar, toolbox, prop, status });
                using (DomainController dc = new DomainController(frm, img, toolbar, toolbox, prop, status))
                {
                    dc.InitUIControls();
                    Assert.True(dc.LoadImage(file));
                    dc.UpdateControlStatus();
                    Assert.True(dc.DoAction(UICommandID.ImageMeasurePixels));

                    // a click on the image and a move: the measuring line is being drawn
                    Control imageControl = img.PicBoxControl.Controls[0].Controls[0];
                    foreach (string what in new[] { "OnMouseDown", "OnMouseUp", "OnMouseMove" })
                    {
                        MethodInfo raise = typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic);
                        raise.Invoke(imageControl, new object[] { new MouseEventArgs(what == "OnMouseMove" ? MouseButtons.None : MouseButtons.Left, 1, 20, what == "OnMouseMove" ? 60 : 20, 0) });
                    }
                    Assert.True(dc.EditController.IsCreatingVertexShape);
                }
            }
            File.Delete(file);
        }
    }
}
