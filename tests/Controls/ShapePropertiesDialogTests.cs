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
    /// "Properties" on a selected shape: PropertyDialogController opens FormShapeProperties for the
    /// selection, and on OK hands the settings chosen on its pages to the editor, which applies them
    /// to the shapes (as its change-properties command does, through ShapePropertiesHelper).
    /// </summary>
    public class ShapePropertiesDialogTests
    {
        /// <summary>
        /// Stands for the editor: the selection, and the settings it is handed.
        /// </summary>
        private class Selection : IShapeProvider
        {
            /// <summary>
            /// Holds exactly the one shape given to the constructor; CurrentShape reads its first
            /// item.
            /// </summary>
            private readonly List<IShape> _shapes;
            /// <summary>
            /// Stays null until the dialog's OK reports new settings; the cancel test checks that
            /// it is still null afterwards.
            /// </summary>
            public ISettingBucket NewSettings;
            /// <summary>
            /// Counts OnDataUnchanged calls; the cancel test expects exactly one.
            /// </summary>
            public int UnchangedCalls;

            public Selection(IShape shape) { _shapes = new List<IShape> { shape }; }
            public IShape CurrentShape { get { return _shapes[0]; } }
            public List<IShape> SelectedShapes { get { return _shapes; } }
            public List<IShape> GetSelectedShapesInZOrder() { return _shapes; }
            public IAngularDimensionProvider AngularDimensionProvider { get { return null; } }
            public void OnDataChanged(ISettingBucket settingBucketNew, ISettingBucketMap settingBucketOld) { NewSettings = settingBucketNew; }
            public void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld) { }
            public void OnDataUnchanged(ISettingBucketMap settingBucketOld) { UnchangedCalls++; }
            public void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel) { }
            public void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel) { }
        }

        /// <summary>
        /// Opens the dialog for the shape, runs <paramref name="onShown"/> on it once it is shown,
        /// and returns what ShowProperties returned.
        /// </summary>
        private static bool ShowProperties(IShape shape, Selection selection, Action<FormShapeProperties> onShown)
        {
            // A new factory per call gives each test its own FormShapeProperties, which the using
            // below disposes once ShowProperties returns.
            Dialogs dialogs = new Dialogs();
            // onShown runs inside ShowProperties once the form is on screen; in every test here it
            // ends by pressing OK or Cancel.
            dialogs.Form.Shown += (s, e) => onShown(dialogs.Form);
            PropertyDialogController controller = Controller(selection, dialogs);
            using (dialogs.Form)
            {
                return controller.ShowProperties(null, ShapeSettingsType.Line);
            }
        }

        private static ShapeRectangle Rectangle()
        {
            ShapeRectangle shape = new ShapeRectangle();
            // A thickness of 1 is the baseline: OK must not change it until
            // UpdateShapeWithSettings runs, and Cancel must leave it at 1.
            shape.SetData(new RectangleF(10, 10, 60, 40));
            shape.StyleSettings.LineSettings.Thickness = 1;
            return shape;
        }

        [Fact]
        public void OkAppliesLineWidthChosenOnLinePageToTheShape()
        {
            ShapeRectangle shape = Rectangle();
            Selection selection = new Selection(shape);

            bool ok = ShowProperties(shape, selection, form =>
            {
                // 7 differs from the starting 1, so a width that reaches the shape can be told
                // apart from the old one.
                Find<NumericUpDown>(form, "_spinWidth").Value = 7;
                Find<Button>(form, "btnOK").PerformClick();
            });

            Assert.True(ok);
            Assert.NotNull(selection.NewSettings);
            // The dialog leaves the shape itself alone until the editor applies the settings.
            Assert.Equal(1.0, shape.StyleSettings.LineSettings.Thickness);
            // Applies the bucket the way the editor's change-properties command does; only after
            // this does the thickness read 7.
            ShapePropertiesHelper.UpdateShapeWithSettings(shape, selection.NewSettings);
            Assert.Equal(7.0, shape.StyleSettings.LineSettings.Thickness);
        }

        [Fact]
        public void CancelHandsNoSettingsAndLeavesTheShape()
        {
            ShapeRectangle shape = Rectangle();
            Selection selection = new Selection(shape);

            bool ok = ShowProperties(shape, selection, form =>
            {
                Find<NumericUpDown>(form, "_spinWidth").Value = 9;
                Find<Button>(form, "btnCancel").PerformClick();
            });

            Assert.False(ok);
            Assert.Null(selection.NewSettings);
            // Cancel is reported as exactly one OnDataUnchanged call, with no bucket passed to
            // OnDataChanged.
            Assert.Equal(1, selection.UnchangedCalls);
            Assert.Equal(1.0, shape.StyleSettings.LineSettings.Thickness);
        }

        [Fact]
        public void OnlyPagesTheShapeSupportsAreShown()
        {
            ShapeLine line = new ShapeLine();
            // A two-point line, which should get the line page but not the fill page.
            line.SetData(new List<PointF> { new PointF(0, 0), new PointF(50, 50) });
            List<string> pages = new List<string>();

            ShowProperties(line, new Selection(line), form =>
            {
                // Page names are read while the dialog is still shown, because the form is
                // disposed as soon as ShowProperties returns.
                foreach (TabPage page in Find<TabControl>(form, "tabControlProperties").TabPages)
                    pages.Add(page.Name);
                Find<Button>(form, "btnCancel").PerformClick();
            });

            Assert.Contains("tabPageLine", pages);
            Assert.DoesNotContain("tabPageFill", pages);
        }
    }
}
