using System.Drawing;

using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;
using static valsaVia.Tests.Editor.EditorHarness;

namespace valsaVia.Tests.Editor
{
    public class PanelFontAutoSizeTests
    {
        [Fact]
        public void PanelFontSizeGrowsTheTextShapeAndUndoShrinksIt()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var editor = OpenEditor(picBox, doc, new Toolbox());
                ShapeText text = new ShapeText();
                text.BlockText.Text = "a few words";
                // The 10 x 10 extent is smaller than the text needs, so a larger font must make
                // the shape grow.
                text.SetExtents(new RectangleF(20, 20, 10, 10));
                doc.AddShape(text);
                editor.SelectAll();
                RectangleF before = text.Extent;

                // as PropertyController hands on a change in the panel's Font section
                FontSettings oldFont = (FontSettings)text.StyleSettings.FontSettings.Clone();
                FontSettings newFont = (FontSettings)oldFont.Clone();
                newFont.Size = 36;
                // The new settings are passed first and the old second.
                editor.OnDataChanged(ShapeDataSettingsHelper.CreateShapeDataSettings(newFont),
                    ShapeDataSettingsHelper.CreateShapeDataSettings(oldFont));

                // At size 36 the extent must match the measured text size, to one decimal place.
                SizeF fit = UtilText.DetermineTextSize(text.BlockText.Text, text.StyleSettings);
                Assert.Equal(fit.Height, text.Extent.Height, 1);
                Assert.Equal(fit.Width, text.Extent.Width, 1);

                editor.Undo();
                Assert.Equal(oldFont.Size, text.StyleSettings.FontSettings.Size);
                // A height under half the fitted height shows that Undo shrank the shape as well,
                // not only the font size.
                Assert.True(text.Extent.Height < fit.Height / 2);
            }
        }
    }
}
