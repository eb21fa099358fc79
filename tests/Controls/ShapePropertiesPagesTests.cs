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
        private class Selection : IShapeProvider
        {
            public List<IShape> Shapes = new List<IShape>();
            public ISettingBucket NewSettings;
            public IShape CurrentShape { get { return Shapes[0]; } }
            public List<IShape> SelectedShapes { get { return Shapes; } }
            public List<IShape> GetSelectedShapesInZOrder() { return Shapes; }
            public IAngularDimensionProvider AngularDimensionProvider { get { return null; } }
            public void OnDataChanged(ISettingBucket settingBucketNew, ISettingBucketMap settingBucketOld) { NewSettings = settingBucketNew; }
            public void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld) { }
            public void OnDataUnchanged(ISettingBucketMap settingBucketOld) { }
            public void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel) { }
            public void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel) { }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the (one, reused) dialog for the shape, runs the action on it once shown, and
        /// gives the names of the pages it showed; Cancel closes it if the action left it open.
        /// </summary>
        private static List<string> Show(PropertyDialogController controller, Dialogs dialogs, Selection selection,
            IShape shape, Action<FormShapeProperties> action, out bool ok)
        {
            List<string> pages = new List<string>();
            // Shown comes only with the first showing of a form, so the reused dialog is caught
            // when it becomes visible.
            EventHandler shown = (s, e) =>
            {
                if (!dialogs.Form.Visible)
                    return;
                dialogs.Form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        foreach (TabPage page in Find<TabControl>(dialogs.Form, "tabControlProperties").TabPages)
                            pages.Add(page.Name);
                        action(dialogs.Form);
                    }
                    finally
                    {
                        if (dialogs.Form.Visible)
                            Find<Button>(dialogs.Form, "btnCancel").PerformClick();
                    }
                }));
            };
            selection.Shapes.Clear();
            selection.Shapes.Add(shape);
            dialogs.Form.VisibleChanged += shown;
            ok = controller.ShowProperties(null);
            dialogs.Form.VisibleChanged -= shown;
            return pages;
        }

        [Fact]
        public void TextShapeShowsFontAndTextEffectPages()
        {
            Selection selection = new Selection();
            Dialogs dialogs = new Dialogs();
            ShapeText text = new ShapeText();
            text.BlockText.Text = "Hello";
            bool ok;
            using (dialogs.Form)
            {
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
                Show(controller, dialogs, selection, callout, f => { }, out ok);
                List<string> pages = Show(controller, dialogs, selection, dimension, f =>
                {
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
