/*
 * Uses the shared harness, whose single dialog is reused across calls. Show puts one shape in the
 * selection, opens the dialog, collects the tab page names once the form is visible, and cancels
 * unless the action has already closed it. The second test opens the same FormShapeProperties
 * twice. It checks that pages from the first showing are not carried over, and that OK's settings
 * write the dimension label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;
using static valsaVia.Tests.Controls.PropertyDialogHarness;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// The pages of the Shape Properties dialog follow the settings each shape type declares, and
    /// the dialog, cached and reused, shows and applies each shape's own pages.
    /// </summary>
    public class ShapePropertiesPagesTests
    {
        [Fact]
        public void TextShapeShowsFontAndTextEffectPages()
        {
            Selection selection = new Selection();
            Dialogs dialogs = new Dialogs();
            ShapeText text = new ShapeText();
            text.BlockText.Text = "Hello";
            bool ok;
            // The one dialog lives across every Show in the test and is disposed only here.
            using (dialogs.Form)
            {
                // The empty action leaves the dialog open, so Show's Cancel closes it; only the
                // page names are checked.
                List<string> pages = Show(Controller(selection, dialogs), dialogs, selection, text, f => { }, out ok);
                Assert.Contains("tabPageText", pages);
                Assert.Contains("tabPageFont", pages);
                Assert.Contains("tabPageTextEffect", pages);
            }
        }

        [Fact]
        public void ReusedDialogShowsAndAppliesTheLinearDimensionPage()
        {
            Selection selection = new Selection();
            Dialogs dialogs = new Dialogs();
            PropertyDialogController controller = Controller(selection, dialogs);
            ShapeRectangle callout = new ShapeRectangle();
            callout.SetData(new RectangleF(10, 10, 60, 40));
            callout.BlockText.Text = "callout text";
            ShapeLinearDimension dimension = new ShapeLinearDimension();
            bool ok;
            using (dialogs.Form)
            {
                // A rectangle with text is shown first, so the form has already held other pages
                // before the dimension is shown on it.
                Show(controller, dialogs, selection, callout, f => { }, out ok);
                List<string> pages = Show(controller, dialogs, selection, dimension, f =>
                {
                    // Typing a label and pressing OK stores the settings in selection.NewSettings,
                    // which are applied to the dimension below.
                    Find<TextBox>(f, "txtBoxDimension").Text = "42 mm";
                    Find<Button>(f, "btnOK").PerformClick();
                }, out ok);

                Assert.Contains("tabPageDimension", pages);
                Assert.DoesNotContain("tabPageText", pages);
                Assert.True(ok);
                ShapePropertiesHelper.UpdateShapeWithSettings(dimension, selection.NewSettings);
                Assert.Equal("42 mm", dimension.LineLabel.Text);
            }
        }
    }
}
