using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Editor;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;
using static valsaVia.Tests.Editor.EditorHarness;

namespace valsaVia.Tests.Editor
{
    public class SplitDirectionTests
    {
        /// <summary>
        /// This raises the image control's protected mouse handlers, as in EditControllerTests, but
        /// without the type check.
        /// </summary>
        private static void Mouse(PicBoxControl picBox, string what, MouseButtons button, int x, int y)
        {
            MethodInfo raise = typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic);
            raise.Invoke(picBox.Controls[0].Controls[0], new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void Click(PicBoxControl picBox, int x, int y)
        {
            Mouse(picBox, "MouseMove", MouseButtons.None, x, y);
            Mouse(picBox, "MouseDown", MouseButtons.Left, x, y);
            Mouse(picBox, "MouseUp", MouseButtons.Left, x, y);
        }

        [Fact]
        public void HorizontalSplitCutsAtTheTwoClickedHeights()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                var editor = OpenEditor(picBox, doc, toolbox);

                // a rectangle (50, 40) 100 x 80, selected, split horizontally at y = 60 and y = 100
                toolbox.Select(ImageActionType.Rectangle);
                Mouse(picBox, "MouseMove", MouseButtons.None, 50, 40);
                Mouse(picBox, "MouseDown", MouseButtons.Left, 50, 40);
                Mouse(picBox, "MouseMove", MouseButtons.Left, 150, 120);
                Mouse(picBox, "MouseUp", MouseButtons.Left, 150, 120);
                // A click inside the rectangle selects it, which gives HorizontalSplitCurrentShape
                // its current shape.
                Click(picBox, 100, 80);
                // After this call, the next two clicks give the heights of the cuts.
                Assert.True(editor.HorizontalSplitCurrentShape(new JaggedLineData()));
                Click(picBox, 100, 60);
                Click(picBox, 100, 100);

                // the middle band is gone: a top piece and a bottom piece, each the full width
                Assert.Equal(2, doc.ActiveLayerShapeCount);
                // The band from 60 to 100 is removed. The top piece runs from 40 to 60 and the
                // bottom piece from 100 to 120, each 20 high.
                Assert.Equal(new RectangleF(50, 40, 100, 20), doc.ActiveLayerShapes[0].BodyBox);
                Assert.Equal(new RectangleF(50, 100, 100, 20), doc.ActiveLayerShapes[1].BodyBox);
            }
        }
    }
}
