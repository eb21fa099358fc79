/*
 * Runs the configuration dialogs for the style collections held in AppEnvironment. For gradients,
 * dashes, arrow heads and line styles, it puts the current items into a new list (cloned for
 * gradients and dashes) and lets a dialog change that list. Only on OK does it write the list back
 * into the collection, raise the change event where one is called and save. Cancel leaves the
 * collection as it was. Colour palettes go through ColorPalettesImporter instead, and bullets add
 * the picked entry as a custom list. ListEditDialog builds the two dialog shapes in code: a name
 * list with edit, add, delete and move buttons, and a frame around one editor control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Manages the style collections of the program: gradients, line dashes, line arrow heads,
    /// line styles, colour palettes and bullets. Each dialog works on a copy; on OK the
    /// collection takes the result and is saved.
    /// </summary>
    internal class ConfigStyleController
    {
        private readonly AppEnvironment _appEnv;
        private readonly IFileService _fileService;
        private readonly DialogFactory _dialogFactory;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly IWin32Window _owner;

        public ConfigStyleController(AppEnvironment appEnv, IFileService fileService, DialogFactory dialogFactory,
            IPicBox picBox, IPicDocument picDoc, IWin32Window owner)
        {
            _appEnv = appEnv;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            _picBox = picBox;
            _picDoc = picDoc;
            _owner = owner;
        }

        /// <summary>
        /// Gradients: delete and order them, and edit the colour stops of one.
        /// </summary>
        public bool ConfigGradients()
        {
            // Each gradient is cloned so the dialog changes only the copies; the collection sees
            // them only through SetValue after OK.
            List<GradientGalleryItem> items = new List<GradientGalleryItem>();
            foreach (GradientGalleryItem item in _appEnv.Gradients)
            {
                GradientGalleryItem copy = new GradientGalleryItem();
                copy.CopyFrom(item);
                items.Add(copy);
            }
            // Passing null for create leaves the Add button disabled, because ListEditDialog
            // enables it only when a factory is given.
            bool ok = ListEditDialog.Show(_owner, Properties.Resources.ConfigStyleController_GradientsTitle, items, item => item.Name, EditGradient, null);
            if (ok)
            {
                ((GradientCollections)_appEnv.Gradients).SetValue(items);
                _appEnv.SaveSettings();
            }
            return ok;
        }

        private bool EditGradient(IWin32Window owner, GradientGalleryItem item)
        {
            using (FormGradientStops frm = new FormGradientStops())
            {
                GradientSettings data = item.Data;
                frm.SetData(data.StartingColor, data.EndingColor, data.GradientStops);
                // Cancel and an unchanged OK both return false, and in either case the copy keeps
                // its stops. Only a dirty OK writes the stops into the copy's GradientSettings.
                if (frm.ShowDialog(owner) != DialogResult.OK || !frm.IsDirty)
                {
                    return false;
                }
                frm.GetData(data.GradientStops);
                // The stops are sorted after GetData, so the copy holds them in SortGradientStops
                // order whatever order the form returned them in.
                data.SortGradientStops();
                return true;
            }
        }

        /// <summary>
        /// Line dashes: add, delete, order and edit their patterns.
        /// </summary>
        public bool ConfigLineDashes()
        {
            List<DashDef> items = new List<DashDef>();
            foreach (DashDef item in _appEnv.DashCollections)
            {
                DashDef copy = new DashDef();
                copy.CopyFrom(item);
                items.Add(copy);
            }
            // The list shows each dash by its pattern string, so editing a pattern changes its
            // entry after the refresh. New dashes start as "4 2".
            bool ok = ListEditDialog.Show(_owner, Properties.Resources.ConfigStyleController_LineDashesTitle, items, item => item.Pattern, EditDash,
                () => new DashDef("4 2", 0));
            if (ok)
            {
                // After UpdateWithData takes the copies, the change event is raised explicitly,
                // and only then are the settings saved.
                _appEnv.DashCollections.UpdateWithData(items);
                _appEnv.DashCollections.TriggerEvent_DataChanged();
                _appEnv.SaveSettings();
            }
            return ok;
        }

        private bool EditDash(IWin32Window owner, DashDef item)
        {
            // The control is not disposed here; ShowControl docks it into its own form, and
            // disposing a form disposes its child controls.
            UCLineDash control = new UCLineDash();
            control.Pattern = item.Pattern;
            control.IsEnabled = true;
            if (!ListEditDialog.ShowControl(owner, Properties.Resources.ConfigStyleController_LineDashTitle, control))
            {
                return false;
            }
            // The pattern is written only after OK, so Cancel leaves the item unchanged and tells
            // the list not to refresh.
            item.Pattern = control.Pattern;
            return true;
        }

        /// <summary>
        /// Line arrow heads: delete and order them.
        /// </summary>
        public bool ConfigLineArrowHeads()
        {
            IStyleItemCollection arrows = _appEnv.LineArrowHeads;
            // Unlike the other lists, this one holds the arrow-head objects themselves, not
            // clones. With no edit or create function, only their order and membership can change.
            List<StyleItem> items = new List<StyleItem>();
            foreach (StyleItem item in arrows)
            {
                items.Add(item);
            }
            bool ok = ListEditDialog.Show(_owner, Properties.Resources.ConfigStyleController_LineArrowHeadsTitle, items, item => item.Name, null, null);
            if (ok)
            {
                // The same item objects are handed back to the collection in their new order.
                arrows.UpdateWithDataReference(items);
                _appEnv.SaveLineArrowHeads(null);
            }
            return ok;
        }

        /// <summary>
        /// Line styles, in the line styles editor.
        /// </summary>
        public bool ConfigLineStyles()
        {
            ILineStyleCollection styles = _appEnv.LineStyleCollections;
            List<LineStyleGalleryItem> items = new List<LineStyleGalleryItem>();
            // The line styles are put into a new list, which the control works on; GetData writes
            // the control's result back into it only after OK.
            styles.CopyTo(items);
            UCLineStyles control = new UCLineStyles();
            control.SetData(items);
            // Editing acts on the control's current item; deleting removes it from the control
            // only, and the collection follows on OK.
            control.AskToEditCurrentItem += (s, e) => EditLineStyle(control.CurrentItem);
            control.AskToDeleteCurrentItem += (s, e) => control.RemoveCurrentItem();
            // ShowControl takes a single control, so a panel holds the editor together with an Add
            // button docked at the bottom.
            Panel host = new Panel { Size = control.Size };
            Button btnAdd = new Button { Text = Properties.Resources.ConfigStyleController_AddLineStyle, Dock = DockStyle.Bottom };
            btnAdd.Click += (s, e) =>
            {
                // a new style starts as a copy of the current one
                LineStyleGalleryItem item = new LineStyleGalleryItem();
                item.CopyFrom(control.CurrentItem);
                // The new style is added only when the style editor returns true, and it then
                // becomes the selected last entry.
                if (EditLineStyle(item))
                {
                    control.AddItem(item);
                    control.CurrentItemIndex = control.ItemCount - 1;
                }
            };
            // The editor is added before the button because WinForms docks controls in reverse
            // collection order. This way the button takes its bottom strip first and the editor
            // fills the rest.
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            host.Controls.Add(btnAdd);
            if (!ListEditDialog.ShowControl(_owner, Properties.Resources.ConfigStyleController_LineStylesTitle, host))
            {
                return false;
            }
            control.GetData(items);
            styles.UpdateWithData(items);
            styles.TriggerEvent_DataChanged();
            _appEnv.SaveLineStyles();
            return true;
        }

        private bool EditLineStyle(LineStyleGalleryItem item)
        {
            // A null item returns false without opening the editor. The service edits item.Data in
            // place on OK, and the null subscriber means no live change notifications.
            return item != null && SystemEnv.GetInstance().ConfigureSettingsService.ConfigLineStyle(_dialogFactory, item.Data, null);
        }

        /// <summary>
        /// Imports colour palettes from a file into the program's palettes.
        /// </summary>
        public bool ConfigColorPalettes()
        {
            ColorPalettesImporter importer = new ColorPalettesImporter(_fileService);
            // False ends the call without merging, saving or a message.
            if (!importer.ImportPalettes())
            {
                return false;
            }
            ColorPalettes palettes = _appEnv.ColorPalettes;
            // The count before the merge marks where new palettes start. With 5 before and 7
            // after, palettes[5] becomes the default and the balloon reports 2.
            int countBefore = palettes.Count;
            importer.MergePalettes(palettes);
            if (palettes.Count > countBefore)
            {
                // the colour pop-ups show the default palette: the first one imported
                palettes.DefaultPaletteId = palettes[countBefore].Id;
            }
            _appEnv.SaveColorPalettes(null);
            // The number shown is the growth in Count, so an imported palette that adds no entry
            // is not counted.
            SystemEnv.GetInstance().ShowInfoBalloon(string.Format(Properties.Resources.ColorPalettesImporter_Imported, palettes.Count - countBefore));
            return true;
        }

        /// <summary>
        /// The bulleted lists offered for text.
        /// </summary>
        public bool ConfigBullets()
        {
            UCBulletedLists control = new UCBulletedLists();
            control.SetList(_appEnv.AppSettings.TextLists);
            control.Init();
            if (!ListEditDialog.ShowControl(_owner, Properties.Resources.ConfigStyleController_BulletsTitle, control))
            {
                return false;
            }
            // the picked bullet is kept as one of the user's own
            if (control.CurrentItemIndex < 0)
            {
                return false;
            }
            BulletedListSettings picked = new BulletedListSettings();
            control.GetCurrentData(picked);
            // The current entry is read into a fresh BulletedListSettings and added as a custom
            // list before the settings are saved.
            _appEnv.AppSettings.TextLists.AddCustomBulletedList(picked);
            _appEnv.SaveSettings();
            return true;
        }
    }

    /// <summary>
    /// A dialog listing items by name, to delete and order them and (where given) edit or add
    /// one; and a dialog holding one editor control. Both return true on OK.
    /// </summary>
    internal static class ListEditDialog
    {
        /// <summary>
        /// Changes the caller's list directly: each button acts on items at once and refresh
        /// rebuilds the ListBox from it, so Cancel does not undo them. Callers therefore pass a
        /// working list and apply it only when this returns true. edit reports whether it changed
        /// the item, and a null edit or create disables its button.
        /// </summary>
        public static bool Show<T>(IWin32Window owner, string title, List<T> items, Func<T, string> getName,
            Func<IWin32Window, T, bool> edit, Func<T> create)
        {
            using (Form frm = new Form())
            {
                ListBox list = new ListBox { Location = new Point(8, 8), Size = new Size(240, 260), IntegralHeight = false };
                Button btnEdit = new Button { Text = Properties.Resources.ListEditDialog_Edit, Location = new Point(256, 8), Width = 90, Enabled = edit != null };
                Button btnAdd = new Button { Text = Properties.Resources.Dialog_Add, Location = new Point(256, 38), Width = 90, Enabled = create != null };
                Button btnDelete = new Button { Text = Properties.Resources.Dialog_Delete, Location = new Point(256, 68), Width = 90 };
                Button btnUp = new Button { Text = Properties.Resources.Dialog_Up, Location = new Point(256, 98), Width = 90 };
                Button btnDown = new Button { Text = Properties.Resources.Dialog_Down, Location = new Point(256, 128), Width = 90 };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Location = new Point(190, 278) };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(271, 278) };
                // Rebuilds the names, showing a null name as empty, and selects the given index
                // clamped to the last item. For example, deleting the last of 3 items calls
                // refresh(2) with Count 2, which selects index 1. An empty list gives -1, which
                // clears the selection.
                Action<int> refresh = selected =>
                {
                    list.Items.Clear();
                    foreach (T item in items)
                    {
                        list.Items.Add(getName(item) ?? string.Empty);
                    }
                    list.SelectedIndex = Math.Min(selected, items.Count - 1);
                };
                btnEdit.Click += (s, e) =>
                {
                    int i = list.SelectedIndex;
                    // edit gets the dialog itself as owner; the list is rebuilt only when edit
                    // reports a change, and the same row stays selected.
                    if (i >= 0 && edit(frm, items[i]))
                    {
                        refresh(i);
                    }
                };
                btnAdd.Click += (s, e) =>
                {
                    // The created item is appended and selected.
                    items.Add(create());
                    refresh(items.Count - 1);
                };
                btnDelete.Click += (s, e) =>
                {
                    int i = list.SelectedIndex;
                    if (i >= 0)
                    {
                        items.RemoveAt(i);
                        refresh(i);
                    }
                };
                // With no selection, SelectedIndex is -1, which Move ignores.
                btnUp.Click += (s, e) => Move(items, list.SelectedIndex, -1, refresh);
                btnDown.Click += (s, e) => Move(items, list.SelectedIndex, 1, refresh);
                frm.Controls.AddRange(new Control[] { list, btnEdit, btnAdd, btnDelete, btnUp, btnDown, ok, cancel });
                // Filled before showing, so the first item starts selected.
                refresh(0);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.ClientSize = new Size(354, 310);
                frm.Text = title;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                return frm.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Swaps the item with its neighbour and reselects it in its new place. A move past either
        /// end does nothing: for example, index 0 with delta -1 gives target -1 and returns.
        /// </summary>
        private static void Move<T>(List<T> items, int index, int delta, Action<int> refresh)
        {
            int target = index + delta;
            if (index < 0 || target < 0 || target >= items.Count)
            {
                return;
            }
            T tmp = items[index];
            items[index] = items[target];
            items[target] = tmp;
            refresh(target);
        }

        /// <summary>
        /// Frames any control above an OK/Cancel strip and returns true on OK; the caller reads the
        /// control's values after this returns.
        /// </summary>
        public static bool ShowControl(IWin32Window owner, string title, Control control)
        {
            using (Form frm = new Form())
            {
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK };
                // With right-to-left flow, the first control added, Cancel, sits at the right edge
                // and OK sits to its left.
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                // The size is read before docking to Fill can change it. The control area is at
                // least 300 by 120, so a 250 by 200 control gives a client size of 300 by 236.
                Size size = control.Size;
                control.Dock = DockStyle.Fill;
                // The filled control goes in before the bottom strip, for the same reverse docking
                // order as in ConfigLineStyles.
                frm.Controls.Add(control);
                frm.Controls.Add(buttons);
                frm.ClientSize = new Size(Math.Max(size.Width, 300), Math.Max(size.Height, 120) + buttons.Height);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = title;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.ShowInTaskbar = false;
                return frm.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
