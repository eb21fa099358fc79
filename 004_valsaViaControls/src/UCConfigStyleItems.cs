/*
 * A UserControl that lists style items in a DataGridView, with one read-only sample column painted
 * by an IStyleDataPreviewer and one editable name column bound to each item's Name. Init must run
 * before the list is usable; it binds the caller's BindingList through a BindingSource, so the
 * list is shared rather than owned. The toolbar buttons change that list, re-select a row through
 * TrySetCurrentItem and then refresh button states with SetControlStatus. Selection changes made
 * by the user raise CurrentItemChanged from SelectionChanged, while selections set through
 * CurrentItemIndex suppress that handler with _changedByCode and raise the event once themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    /// <summary>
    /// 基于DataGridView实现的GDI+样式样本项选择列表
    /// </summary>
    public partial class UCConfigStyleItems : UserControl
    {
        /// <summary>
        /// 默认项目垂直填充
        /// </summary>
        private const int DefaultItemVerticalPadding = 3;
        /// <summary>
        /// 默认项目水平填充
        /// </summary>
        private const int DefaultItemHorizontalPadding = 5;
        /// <summary>
        /// 项目最小高度
        /// </summary>
        private const int ItemMinHeight = 32;
        /// <summary>
        /// 项目默认高度
        /// </summary>
        private const int DefaultItemHeight = 40;

        /// <summary>
        /// Raised by user selection changes and by every valid assignment to CurrentItemIndex,
        /// including those made by the button handlers.
        /// </summary>
        public event EventHandler CurrentItemChanged;

        private DataGridViewTextBoxColumn _colSample;
        private DataGridViewTextBoxColumn _colName;
        /// <summary>
        /// Only read in AdjustColumnWidth, so a change reaches the grid on the next Load or Resize.
        /// </summary>
        private bool _showName = true;
        private bool _showHeader = true;
        /// <summary>
        /// Starts at 40 and reaches the grid through RowTemplate, which sizes rows created after it
        /// is set.
        /// </summary>
        private int _rowHeight = DefaultItemHeight;

        /// <summary>
        /// Sits between _items and the grid, so its current position follows the grid's current
        /// row, and RemoveCurrent deletes that row's item.
        /// </summary>
        private BindingSource _bindingSource;
        private BindingList<StyleItem> _items;
        private IStyleDataProvider _styleDataProvider;
        private IStyleDataPreviewer _styleDataPreviewer;

        /// <summary>
        /// 当前列表是否在代码中引发的变更
        /// </summary>
        private bool _changedByCode;

        /// <summary>
        /// 绘制的时候使用的填充信息
        /// </summary>
        private Padding _displayPadding;

        /// <summary>
        /// 初始化一个配置样式项的用户控件对象实例
        /// </summary>
        public UCConfigStyleItems()
        {
            // Must run first because InitMembers and InitGrid use the designer-created _toolStrip
            // and _gridItems.
            InitializeComponent();
            InitMembers();
            InitGrid();
        }

        /// <summary>
        /// 初始化成员实例
        /// </summary>
        private void InitMembers()
        {
            _bindingSource = new BindingSource();
            // Left and right 5, top and bottom 3; each sample cell is shrunk by this before the
            // previewer draws into it.
            _displayPadding = new Padding(5, 3, 5, 3);

            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
        }

        /// <summary>
        /// 初始化网格
        /// </summary>
        private void InitGrid()
        {
            // Without this, binding to StyleItem would add a column for each public property; only
            // the two columns below are shown.
            _gridItems.AutoGenerateColumns = false;

            // 增加第一列
            _colSample = new DataGridViewTextBoxColumn();
            _colSample.HeaderText = Resources.UCConfigStyleItems_Sample;
            // The bound value's text is never shown for valid rows, because CellPainting draws the
            // preview and marks the cell handled.
            _colSample.DataPropertyName = "Data";
            _colSample.ReadOnly = true;
            // Added first, so its Index is 0, which the CurrentItemIndex setter uses for
            // CurrentCell; reordering columns by the user changes DisplayIndex, not Index.
            _gridItems.Columns.Add(_colSample);

            // 增加第二列
            _colName = new DataGridViewTextBoxColumn();
            _colName.HeaderText = Resources.UCConfigStyleItems_Name;
            _colName.DataPropertyName = "Name";
            _colName.ReadOnly = false;
            _gridItems.Columns.Add(_colName);
        }

        /// <summary>
        /// 初始化样式数据源
        /// </summary>
        public void Init(IStyleDataProvider dataProvider,
            IStyleDataPreviewer dataPreviewer,
            BindingList<StyleItem> items)
        {
            _styleDataProvider = dataProvider;
            _styleDataPreviewer = dataPreviewer;
            _items = items;
            // Binding through the BindingSource rather than the list itself is what lets
            // RemoveCurrentItem act on the grid's current row; calling Init again swaps in the new
            // list.
            _bindingSource.DataSource = _items;
            _gridItems.DataSource = _bindingSource;
        }

        /// <summary>
        /// 判断指定的索引是否合法
        /// </summary>
        public bool IsIndexValid(int index)
        {
            // The valid range is 0 to ItemCount - 1; with no items, or before Init, no index is
            // valid.
            return (index >= 0) && (index < this.ItemCount);
        }

        /// <summary>
        /// 尝试将指定下标的项目设置为当前项目
        /// </summary>
        public bool TrySetCurrentItem(int index)
        {
            bool ret = false;

            // 处理指定的位置
            if (index < 0)
            {
                index = 0;
            }
            if (index >= this.ItemCount)
            {
                index = this.ItemCount - 1;
            }
            if (this.IsIndexValid(index))
            {
                // This assignment also raises CurrentItemChanged, but does not update the toolbar
                // buttons.
                this.CurrentItemIndex = index;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 移除当前项目
        /// </summary>
        public void RemoveCurrentItem()
        {
            // Does not choose a new current row or update buttons; _btnDelete_Click does both
            // afterwards, while the Delete key path does neither.
            _bindingSource.RemoveCurrent();
        }

        /// <summary>
        /// 根据指定的下标获得下标位置对应的项目
        /// </summary>
        /// <param name="index">下标</param>
        /// <remarks>
        /// 如果下标不合法返回null
        /// </remarks>
        public StyleItem GetItem(int index)
        {
            StyleItem ret = null;
            if (this.IsIndexValid(index))
            {
                // Grid row indexes are used directly as list indexes here and in CurrentItem.
                ret = _items[index];
            }
            return ret;
        }

        /// <summary>
        /// 刷新当前项目的显示
        /// </summary>
        public void RefreshCurrentItem()
        {
            int index = this.CurrentItemIndex;
            if (this.IsIndexValid(index))
            {
                // Only the sample cell is invalidated, so the previewer redraws the item's Data; a
                // changed name is not repainted by this call.
                _gridItems.InvalidateCell(_colSample.Index, index);
            }
        }

        /// <summary>
        /// 是否显示名称列
        /// </summary>
        public bool ShowName
        {
            get { return _showName; }
            // Stores the flag only; column visibility and widths follow in AdjustColumnWidth.
            set { _showName = value; }
        }
        /// <summary>
        /// 是否显示列头标题
        /// </summary>
        public bool ShowHeader
        {
            get { return _showHeader; }
            set
            {
                _showHeader = value;
                // Unlike ShowName, this takes effect on the grid at once.
                _gridItems.ColumnHeadersVisible = _showHeader;
            }
        }
        /// <summary>
        /// 当前样本项目的数量
        /// </summary>
        public int ItemCount
        {
            get
            {
                // Returns 0 before Init, which keeps IsIndexValid false and the buttons disabled.
                if (_items != null)
                {
                    return _items.Count;
                }
                return 0;
            }
        }
        /// <summary>
        /// 当前选择项目的下标
        /// </summary>
        public int CurrentItemIndex
        {
            get
            {
                // Returns -1 when the grid has no current row, for example when the list is empty.
                if (_gridItems.CurrentRow != null)
                {
                    return _gridItems.CurrentRow.Index;
                }
                return -1;
            }
            set
            {
                // Invalid indexes are ignored silently and raise no event.
                if (this.IsIndexValid(value))
                {
                    // The previous flag is restored rather than cleared, so a nested call inside
                    // the try does not re-enable the SelectionChanged handler early.
                    bool oldChangedByCode = _changedByCode;
                    try
                    {
                        _changedByCode = true;
                        // Setting Selected and CurrentCell can each raise SelectionChanged; with
                        // the flag set, that handler returns at once, and the single event below
                        // replaces its notifications.
                        _gridItems.Rows[value].Selected = true;
                        _gridItems.CurrentCell = _gridItems.Rows[value].Cells[0];
                    }
                    finally
                    {
                        _changedByCode = oldChangedByCode;
                    }
                    this.FireEvent_CurrentItemChanged();
                }
            }
        }
        /// <summary>
        /// 当前选择的项目
        /// </summary>
        public StyleItem CurrentItem
        {
            get
            {
                StyleItem si = null;
                int index = this.CurrentItemIndex;
                if (this.IsIndexValid(index))
                {
                    // Null when there is no valid current row.
                    si = _items[index];
                }
                return si;
            }
        }
        /// <summary>
        /// 当前列表的数据
        /// </summary>
        public BindingList<StyleItem> Data
        {
            // The same instance given to Init, so changes made by the caller or by this control
            // are seen by both.
            get { return _items; }
        }
        /// <summary>
        /// 获得或设置当前项目的高度
        /// </summary>
        public int ItemHeight
        {
            get { return _rowHeight; }
            set
            {
                // Rows that already exist keep their height, since only RowTemplate is updated.
                _rowHeight = value;
                this.AdjustRowHeight();
            }
        }
        /// <summary>
        /// 绘制时的填充
        /// </summary>
        public Padding DisplayPadding
        {
            get { return _displayPadding; }
            // Not invalidated here; the new padding is used the next time a sample cell is
            // painted.
            set { _displayPadding = value; }
        }
        /// <summary>
        /// 项目名称列是否只读
        /// </summary>
        public bool NameColumnReadOnly
        {
            get { return _colName.ReadOnly; }
            set { _colName.ReadOnly = value; }
        }

        /// <summary>
        /// 触发CurrentItemChanged事件
        /// </summary>
        private void FireEvent_CurrentItemChanged()
        {
            // Skipped when no handler is attached.
            if (this.CurrentItemChanged != null)
            {
                this.CurrentItemChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 交换指定位置的项目
        /// </summary>
        /// <param name="indexFrom">起始位置</param>
        /// <param name="indexTo">目标位置</param>
        private void SwitchItem(int indexFrom, int indexTo)
        {
            if (this.IsIndexValid(indexFrom))
            {
                if (this.IsIndexValid(indexTo))
                {
                    // Does nothing unless both indexes are valid; assigning through the
                    // BindingList indexer notifies the binding, so both rows show the swapped
                    // items.
                    StyleItem t = _items[indexFrom];
                    _items[indexFrom] = _items[indexTo];
                    _items[indexTo] = t;
                }
            }
        }
        /// <summary>
        /// 根据指定的区域和项目下标绘制项目
        /// </summary>
        private void DrawItem(Graphics g, int index, Rectangle r)
        {
            StyleItem si = this.GetItem(index);
            // Leaves the cell showing only the background already painted by CellPainting.
            if (si == null || _styleDataPreviewer == null)
            {
                return;
            }

            // 基础绘制
            using (new AutoClipRegionSetter(g, r))
            {
                using (new AutoRestoreGraphics(g, GraphicsQuality.HighQuality))
                {
                    _styleDataPreviewer.Draw(g, r, si.Data);
                }
            }
        }
        /// <summary>
        /// 调整列的宽度
        /// </summary>
        private void AdjustColumnWidth()
        {
            // A scroll bar's width is always reserved, visible or not; with a grid 417 wide and a
            // 17-pixel scroll bar, totalWidth is 400, giving 200 for each column.
            int w = SystemInformation.VerticalScrollBarWidth;
            int totalWidth = _gridItems.Width - w;
            _colName.Visible = _showName;
            if (_showName)
            {
                // The cast truncates, so an odd total such as 401 gives the sample 200 and the
                // name 201.
                _colSample.Width = (int)(totalWidth * 0.5);
                _colName.Width = totalWidth - _colSample.Width;
            }
            else
            {
                _colSample.Width = totalWidth;
            }
        }
        /// <summary>
        /// 调整行的高度
        /// </summary>
        private void AdjustRowHeight()
        {
            _gridItems.RowTemplate.Height = _rowHeight;
        }
        /// <summary>
        /// 设置控件状态
        /// </summary>
        private void SetControlStatus()
        {
            // The add button is never disabled here; with 3 items and index 2, up is enabled and
            // down is not, and with index -1, delete, clone, up and down are all disabled.
            StyleItem si = this.CurrentItem;
            int index = this.CurrentItemIndex;
            // 按键
            _btnDelete.Enabled = (si != null);
            _btnClone.Enabled = (si != null);
            _btnMoveUp.Enabled = (index >= 1);
            _btnMoveDown.Enabled = (index >= 0) && (index < this.ItemCount - 1);
        }

        // -----------------------------------------------------------------------------
        // 事件处理
        /// <summary>
        /// 处理添加按钮
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (_styleDataProvider != null)
                {
                    // The new item goes to the end of the list and becomes current; with no
                    // provider the click does nothing.
                    IStyleData data = _styleDataProvider.CreateNewData();
                    var item = new StyleItem(_styleDataProvider.DefaultNewName, data);
                    _items.Add(item);
                    this.TrySetCurrentItem(this.ItemCount - 1);
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 处理删除按钮
        /// </summary>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Remembered so the row at the same position is selected after removal; deleting
                // index 2 of 3 leaves 2 items, and TrySetCurrentItem clamps 2 to 1.
                var oldSelected = this.CurrentItemIndex;
                this.RemoveCurrentItem();
                this.TrySetCurrentItem(oldSelected);
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 处理复制按钮
        /// </summary>
        private void _btnClone_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CurrentItem != null)
                {
                    // The copy is appended at the end, not after its source, and its name comes
                    // from the resource format applied to the copied name.
                    var item = new StyleItem();
                    item.CopyFrom(this.CurrentItem);
                    item.Name = string.Format(Resources.UCConfigStyleItems_ItemCopy, item.Name);
                    _items.Add(item);
                    this.TrySetCurrentItem(this.ItemCount - 1);
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 处理上移按钮
        /// </summary>
        private void _btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                var index = this.CurrentItemIndex;
                if (index >= 1)
                {
                    this.SwitchItem(index, index - 1);
                }
                // Runs even when no swap happened: from index 0, -1 clamps back to 0, and with no
                // current row, -2 clamps to 0 whenever items exist.
                this.TrySetCurrentItem(index - 1);
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 处理下移按钮
        /// </summary>
        private void _btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                var index = this.CurrentItemIndex;
                if (index >= 0 && index < this.ItemCount - 1)
                {
                    this.SwitchItem(index, index + 1);
                }
                // From the last index, index + 1 clamps back to the last item, so the selection
                // stays put.
                this.TrySetCurrentItem(index + 1);
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 处理网格项目绘制
        /// </summary>
        private void _gridItems_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                int index = e.RowIndex;
                // The column header row has RowIndex -1 and fails this check, so headers and name
                // cells keep the grid's default painting.
                if (this.IsIndexValid(index) == false)
                {
                    return;
                }
                if (_gridItems.Columns[e.ColumnIndex] != _colSample)
                {
                    return;
                }
                // Passing true paints the selection background, so a selected row is highlighted
                // behind its sample.
                e.PaintBackground(e.CellBounds, true);
                Graphics g = e.Graphics;
                using (new ClipRegionSetter(g, e.ClipBounds))
                {
                    Rectangle r = e.CellBounds;
                    // Shrinks the cell rectangle by _displayPadding; with the default 5,3,5,3, a
                    // 200 x 40 cell gives the previewer 190 x 34.
                    UtilGraphic.AdjustRectangleWithPadding(ref r, _displayPadding);
                    this.DrawItem(g, e.RowIndex, r);
                }
                // Stops the grid from also painting the bound Data value as text over the preview.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 处理网格键盘压键事件
        /// </summary>
        private void _gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var key = e.KeyCode;
                switch (key)
                {
                case Keys.Delete:
                    // AllowUserToDeleteRows is false, so this is the only keyboard removal path;
                    // unlike the delete button, it neither re-selects a row nor refreshes the
                    // buttons.
                    this.RemoveCurrentItem();
                    break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }
        /// <summary>
        /// 处理网格列表选择变更事件
        /// </summary>
        private void _gridItems_SelectionChanged(object sender, EventArgs e)
        {
            // Set only inside the CurrentItemIndex setter, which raises the event itself.
            if (_changedByCode == true)
            {
                return;
            }
            try
            {
                this.SetControlStatus();
                this.FireEvent_CurrentItemChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 处理窗体载入事件
        /// </summary>
        private void UCConfigStyleItems_Load(object sender, EventArgs e)
        {
            try
            {
                // Row height and column widths are first applied here, once the control is loaded.
                this.AdjustRowHeight();
                this.AdjustColumnWidth();
                SetControlStatus();

                _gridItems.Focus();
                // Button states are computed again after the grid takes focus.
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }
        /// <summary>
        /// 处理窗口大小变更事件
        /// </summary>
        private void UCConfigStyleItems_Resize(object sender, EventArgs e)
        {
            try
            {
                // Resize can fire before the handle exists; Load sizes the columns in that case.
                if (this.IsHandleCreated)
                {
                    this.AdjustColumnWidth();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }
    }
}
