using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// What the Shape Properties dialog's controller is made with in the tests: the program's lists
    /// and a dialog factory that hands out one FormShapeProperties.
    /// </summary>
    internal static class PropertyDialogHarness
    {
        // The program's own collections (gradients, dashes, symbols) live in the domain part; these
        // hold the same items in a list.
        internal class Gradients : List<GradientGalleryItem>, IGradientCollections
        {
            public List<GradientGalleryItem> Data { get { return this; } set { Clear(); AddRange(value); } }
            public void AddItem(GradientGalleryItem item) { Add(item); }
            public void SetValue(List<GradientGalleryItem> vItems) { Data = vItems; }
            public bool DeleteItem(int index) { RemoveAt(index); return true; }
            public int FindByName(string name) { return FindIndex(i => i.Name == name); }
            public bool SwitchItems(int index0, int index1) { return false; }
            public void CopyFrom(IGradientCollections data) { Data = data.Data; }
        }

        internal class Dashes : List<DashDef>, IDashCollections
        {
            public event EventHandler DataChanged;
            public List<DashDef> Data { get { return this; } set { Clear(); AddRange(value); } }
            public void UpdateWithData(List<DashDef> vItems) { Data = vItems; }
            public void AddItem(DashDef item) { Add(item); }
            public bool DeleteItem(int index) { RemoveAt(index); return true; }
            public void TriggerEvent_DataChanged() { if (DataChanged != null) DataChanged(this, EventArgs.Empty); }
        }

        internal class Symbols : List<SpecialCharSymbol>, ISpecialCharSymbolSettings
        {
            public List<SpecialCharSymbol> Items { get { return this; } set { Clear(); AddRange(value); } }
            public bool ShowNameAsHint { get; set; }
            public void AddItem(SpecialCharSymbol item) { Add(item); }
            public void SetValue(List<SpecialCharSymbol> vItems) { Items = vItems; }
            public bool DeleteItem(int index) { RemoveAt(index); return true; }
            public int FindByName(string name) { return FindIndex(i => i.Name == name); }
            public bool SwitchItems(int index0, int index1) { return false; }
            public void CopyFrom(ISpecialCharSymbolSettings data) { Items = data.Items; }
        }

        internal class Dialogs : IDialogFactory
        {
            public readonly FormShapeProperties Form = new FormShapeProperties();
            public Form FetchDialog(string name) { return Form; }
            public Form CreateNewDialog(string nameDialog) { return Form; }
        }

        internal static PropertyDialogController Controller(IShapeProvider selection, Dialogs dialogs)
        {
            return new PropertyDialogController(selection, null, dialogs, null,
                new Gradients(), new Dashes(), new Symbols(), null, null);
        }

        /// <summary>
        /// The selection the dialog edits; keeps the settings the dialog's OK hands back.
        /// </summary>
        internal class Selection : IShapeProvider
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

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return (T)found[0];
        }

        /// <summary>
        /// Shows the (one, reused) dialog for the shape, runs the action on it once shown, and
        /// gives the names of the pages it showed; its Cancel button closes it, as Escape does
        /// (leaving the focus where it was), if the action left it open.
        /// </summary>
        internal static List<string> Show(PropertyDialogController controller, Dialogs dialogs, Selection selection,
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
    }
}
