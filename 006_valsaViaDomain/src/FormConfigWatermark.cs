/*
 * Edits a private list of WatermarkInfo clones. SetData disposes the old clones and clones the
 * given ones; GetData clones them again for the caller. The list box selection decides which item
 * the embedded control edits by reference. Before the selection changes, an item is added or
 * moved, or the dialog closes, the control's UI is collected into its current item. As
 * IShapeProvider, it exposes the selected watermark's shape, and the property dialog callbacks
 * apply settings to that shape and check text auto-size again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Edits a list of watermarks: the list on the left (add, delete, move), the settings of the
    /// selected watermark on the right. It works on copies; GetData hands the result back.
    /// The shape of the selected watermark is the one the shape properties dialog edits.
    /// </summary>
    public class FormConfigWatermark : Form, IShapeProvider
    {
        /// <summary>
        /// Owned clones; an item is disposed when SetData replaces the list or the item is deleted.
        /// </summary>
        private readonly List<WatermarkInfo> _items = new List<WatermarkInfo>();
        private ListBox _listWatermarks;
        private UCConfigWatermark _ucConfigWatermark;
        private Button _btnAdd;
        private Button _btnDelete;
        private Button _btnUp;
        private Button _btnDown;
        private Button _btnOK;
        private Button _btnCancel;
        /// <summary>
        /// While true, OnSelectedWatermarkChanged ignores the selection changes caused by
        /// rebuilding the list or renaming a row.
        /// </summary>
        private bool _changedByCode;

        public FormConfigWatermark()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The client area is at least 480 by 400 plus 44 pixels for the OK and Cancel row, which
        /// is placed from the bottom right once the size is known. Closing collects the UI so the
        /// last edits reach the item before GetData.
        /// </summary>
        private void InitializeComponent()
        {
            _listWatermarks = new ListBox { Location = new Point(8, 8), Size = new Size(160, 330), IntegralHeight = false };
            _ucConfigWatermark = new UCConfigWatermark { Location = new Point(176, 8) };
            _btnAdd = new Button { Text = Properties.Resources.Dialog_Add, Location = new Point(8, 346), Width = 76 };
            _btnDelete = new Button { Text = Properties.Resources.Dialog_Delete, Location = new Point(92, 346), Width = 76 };
            _btnUp = new Button { Text = Properties.Resources.Dialog_Up, Location = new Point(8, 376), Width = 76 };
            _btnDown = new Button { Text = Properties.Resources.Dialog_Down, Location = new Point(92, 376), Width = 76 };
            _btnOK = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK };
            _btnCancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { _listWatermarks, _ucConfigWatermark, _btnAdd, _btnDelete, _btnUp, _btnDown, _btnOK, _btnCancel });
            int width = Math.Max(_ucConfigWatermark.Right + 8, 480);
            int height = Math.Max(_ucConfigWatermark.Bottom, 400) + 44;
            ClientSize = new Size(width, height);
            _btnOK.Location = new Point(width - 170, height - 34);
            _btnCancel.Location = new Point(width - 88, height - 34);
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.FormConfigWatermark_Title;
            _listWatermarks.SelectedIndexChanged += OnSelectedWatermarkChanged;
            _ucConfigWatermark.DataChanged += OnWatermarkDataChanged;
            _btnAdd.Click += OnAddClick;
            _btnDelete.Click += OnDeleteClick;
            _btnUp.Click += (s, e) => MoveSelected(-1);
            _btnDown.Click += (s, e) => MoveSelected(1);
            FormClosing += (s, e) => _ucConfigWatermark.CollectDataFromUI();
        }

        public void Init(IPicDocument picDoc, IFileService fileService, IDialogFactory dialogFactory,
            IGradientCollections gradients, IDashCollections dashCollections, ISpecialCharSymbolSettings specialCharSymbols,
            IStyleItemCollection lineArrowHeads, ILineStyleCollection lineStyles)
        {
            // Passes this form as the shape provider, so the control's shape editing goes through
            // CurrentShape.
            _ucConfigWatermark.Init(picDoc, this, fileService, dialogFactory, gradients, dashCollections,
                specialCharSymbols, lineArrowHeads, lineStyles);
        }

        /// <summary>
        /// Copies of the watermarks are edited.
        /// </summary>
        public void SetData(IEnumerable<WatermarkInfo> watermarks)
        {
            // The old clones are owned, so they are disposed before the list is cleared. A null
            // argument leaves the list empty with nothing selected.
            foreach (WatermarkInfo item in _items)
            {
                item.Dispose();
            }
            _items.Clear();
            if (watermarks != null)
            {
                foreach (WatermarkInfo item in watermarks)
                {
                    _items.Add((WatermarkInfo)item.Clone());
                }
            }
            // Selects the first watermark, or -1 (none) when the list is empty.
            RefreshList(_items.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// Copies of the edited watermarks, in list order.
        /// </summary>
        public List<WatermarkInfo> GetData()
        {
            List<WatermarkInfo> list = new List<WatermarkInfo>();
            foreach (WatermarkInfo item in _items)
            {
                // Returns clones rather than the dialog's own items, which it goes on owning.
                list.Add((WatermarkInfo)item.Clone());
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the row names and sets the selection, -1 meaning none. The flag stops the
        /// selection changes caused by Clear from collecting the UI or loading an item mid-rebuild;
        /// ShowSelected then runs once at the end.
        /// </summary>
        private void RefreshList(int selected)
        {
            _changedByCode = true;
            try
            {
                _listWatermarks.Items.Clear();
                foreach (WatermarkInfo item in _items)
                {
                    _listWatermarks.Items.Add(string.IsNullOrEmpty(item.Name) ? Properties.Resources.FormConfigWatermark_Unnamed : item.Name);
                }
                _listWatermarks.SelectedIndex = selected;
            }
            finally
            {
                _changedByCode = false;
            }
            ShowSelected();
        }

        private void ShowSelected()
        {
            int index = _listWatermarks.SelectedIndex;
            bool has = index >= 0 && index < _items.Count;
            _ucConfigWatermark.Enabled = has;
            _btnDelete.Enabled = has;
            // Up is disabled on the first row and Down on the last.
            _btnUp.Enabled = has && index > 0;
            _btnDown.Enabled = has && index < _items.Count - 1;
            if (has)
            {
                // The control receives the list item itself, so its edits land directly in _items.
                _ucConfigWatermark.SetDataReference(_items[index]);
                _ucConfigWatermark.UpdateUI();
                _ucConfigWatermark.SetStatus();
            }
        }

        private void OnSelectedWatermarkChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }
            try
            {
                // When this fires, the control still refers to the previously shown item, so
                // collecting here keeps its edits before the new item is loaded.
                _ucConfigWatermark.CollectDataFromUI();
                ShowSelected();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnWatermarkDataChanged(object sender, EventArgs e)
        {
            int index = _listWatermarks.SelectedIndex;
            if (index >= 0 && index < _items.Count)
            {
                // Keeps the row text in step with a renamed item; the flag mutes the selection
                // handler during the replacement.
                _changedByCode = true;
                try
                {
                    _listWatermarks.Items[index] = string.IsNullOrEmpty(_items[index].Name) ? Properties.Resources.FormConfigWatermark_Unnamed : _items[index].Name;
                }
                finally
                {
                    _changedByCode = false;
                }
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // Keeps the current item's edits before RefreshList switches to the new one.
                _ucConfigWatermark.CollectDataFromUI();
                WatermarkInfo info = new WatermarkInfo();
                // Numbered from the count, e.g. with two watermarks the new one gets 3.
                info.Name = string.Format(Properties.Resources.FormConfigWatermark_NewName, _items.Count + 1);
                info.ShapeInfo.AssignShape(WatermarkHelper.ConstructDefaultWatermarkShape());
                _items.Add(info);
                RefreshList(_items.Count - 1);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            int index = _listWatermarks.SelectedIndex;
            if (index < 0 || index >= _items.Count)
            {
                return;
            }
            _items[index].Dispose();
            _items.RemoveAt(index);
            // Selects the item that moved into the deleted slot, or the new last one. For example,
            // deleting index 2 of 3 selects 1, and deleting the only item selects -1, which
            // disables the editor.
            RefreshList(Math.Min(index, _items.Count - 1));
        }

        /// <summary>
        /// A delta of -1 moves up and 1 moves down. It swaps with the neighbour and keeps the moved
        /// item selected, e.g. index 0 with delta 1 ends on index 1. With no selection or at an
        /// edge, nothing happens.
        /// </summary>
        private void MoveSelected(int delta)
        {
            int index = _listWatermarks.SelectedIndex;
            int target = index + delta;
            if (index < 0 || target < 0 || target >= _items.Count)
            {
                return;
            }
            _ucConfigWatermark.CollectDataFromUI();
            WatermarkInfo tmp = _items[index];
            _items[index] = _items[target];
            _items[target] = tmp;
            RefreshList(target);
        }

        #region IShapeProvider
        public IShape CurrentShape
        {
            get
            {
                int index = _listWatermarks.SelectedIndex;
                // Null when no watermark is selected.
                return (index >= 0 && index < _items.Count) ? _items[index].ShapeInfo.Shape : null;
            }
        }

        public List<IShape> SelectedShapes
        {
            get
            {
                List<IShape> shapes = new List<IShape>();
                if (CurrentShape != null)
                {
                    shapes.Add(CurrentShape);
                }
                return shapes;
            }
        }

        public List<IShape> GetSelectedShapesInZOrder()
        {
            return SelectedShapes;
        }

        public IAngularDimensionProvider AngularDimensionProvider { get { return null; } }
        #endregion

        #region IPropertyEventListener
        // The settings chosen in the shape properties dialog go to the watermark's shape; a text
        // that sizes itself is measured again.
        public void OnDataChanged(ISettingBucket settingBucketNew, ISettingBucketMap settingBucketOld)
        {
            List<IShape> shapes = SelectedShapes;
            ShapeSettingsHelper.UpdateShapesSettings(shapes, settingBucketNew);
            UtilShape.CheckShapesAutoSizeForText(shapes);
        }

        public void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld)
        {
            IShape shape = CurrentShape;
            if ((shape != null) && (settingsNew != null))
            {
                ShapeDataSettingsHelper.ConfigShapeWithSettings(shape, settingsNew);
                UtilShape.CheckShapeAutoSizeForText(shape);
            }
        }

        /// <summary>
        /// Applies the old settings map back to the current shape.
        /// </summary>
        public void OnDataUnchanged(ISettingBucketMap settingBucketOld)
        {
            List<IShape> shapes = SelectedShapes;
            ShapeSettingsHelper.UpdateShapesSettings(shapes, settingBucketOld);
            UtilShape.CheckShapesAutoSizeForText(shapes);
        }

        public void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel)
        {
            IShape shape = CurrentShape;
            if ((shape != null) && (settings != null))
            {
                ShapeSettingsHelper.UpdateShapeSettings(shape, settings, bGroupLevel);
                UtilShape.CheckShapeAutoSizeForText(shape);
            }
        }

        /// <summary>
        /// Each shape in the map gets its own settings, with the group flag passed on. A null map
        /// does nothing.
        /// </summary>
        public void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel)
        {
            if (settingBucket == null)
            {
                return;
            }
            foreach (KeyValuePair<IShape, ISettingBucket> pair in settingBucket)
            {
                ShapeSettingsHelper.UpdateShapeSettings(pair.Key, pair.Value, bGroupLevel);
                UtilShape.CheckShapeAutoSizeForText(pair.Key);
            }
        }
        #endregion
    }
}
