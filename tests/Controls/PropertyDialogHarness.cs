using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;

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
    }
}
