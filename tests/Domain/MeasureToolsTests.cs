using System;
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
        /// <summary>
        /// Image > Measure > Measure in Pixels: the first click on the image starts the measuring
        /// line (the toolbox handed the select tool on, for which the editor builds no measurer).
        /// </summary>
        [Fact]
        public void MeasureInPixelsTakesTheClicksOnTheImage()
        {
            string file = MainWindowHarness.NewTempPng("measure", 200, 100);
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            {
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
            File.Delete(file);
        }
    }
}
