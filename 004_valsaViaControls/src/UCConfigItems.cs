/*
 * Shows a list of IDataSettings items that an IStyleItemsProvider supplies and draws, with toolbar
 * buttons to add, delete and reorder them. Assigning DataProvider copies the provider's items into
 * _lstBoxLayers and selects the first one. From then on the list box's Items collection is the
 * working data, read back through GetItems, Count and the indexer. Each selection change in the
 * list box runs SetControlStatus to enable or disable the buttons and raises CurrentItemChanged,
 * while add, delete and move raise DataChanged. The UI handlers catch exceptions and pass them to
 * LogHelper.ShowError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public partial class UCConfigItems : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised from _lstBoxLayers_SelectedIndexChanged, so setting CurrentItemIndex,
        /// TrySelectItem or DataProvider from code raises it as well as a user click.
        /// </summary>
        public event System.EventHandler CurrentItemChanged;
        /// <summary>
        /// Raised after an add, a delete (button or Delete key) or a move up or down; Items already
        /// holds the new order when listeners read GetItems.
        /// </summary>
        public event System.EventHandler DataChanged;


        /// <summary>
        /// 数据提供器
        /// </summary>
        private IStyleItemsProvider _dataProvider;
        /// <summary>
        /// Inner margin taken off each item's bounds before the provider draws it; InitMembers sets
        /// it to 3 pixels on every side.
        /// </summary>
        private System.Windows.Forms.Padding _paddingItem;

        public UCConfigItems()
        {
            // InitializeComponent has to run first, because InitMembers uses _toolStrip and
            // _lstBoxLayers, which it creates.
            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            _paddingItem = new Padding(3, 3, 3, 3);

            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
            UtilUI.SetDoubleBuffer(_lstBoxLayers);
        }

        /// <summary>
        /// 选中某项
        /// </summary>
        /// <param name="index"></param>
        public void TrySelectItem(int index)
        {
            // Out-of-range indices are clamped to the nearest end: with 4 items, -2 selects 0 and
            // 9 selects 3. With no items the upper clamp gives -1, which fails IsIndexValid, so
            // nothing is selected.
            if (index < 0)
            {
                index = 0;
            }
            else
            {
                if (index >= this.Count)
                {
                    index = this.Count - 1;
                }
            }

            if (IsIndexValid(index))
            {
                // When this differs from the current selection, the list box raises
                // SelectedIndexChanged, which refreshes the buttons and raises CurrentItemChanged.
                _lstBoxLayers.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 获得所有的项目
        /// </summary>
        /// <returns></returns>
        public List<IDataSettings> GetItems()
        {
            // A new list is built on each call, so later edits in the list box do not reach it; an
            // entry that is not an IDataSettings ends up as null through the as cast.
            List<IDataSettings> items = new List<IDataSettings>();

            foreach (object obj in _lstBoxLayers.Items)
            {
                items.Add(obj as IDataSettings);
            }

            return items;
        }

        /// <summary>
        /// 使所有项目区域无效，即：重绘所有的项目
        /// </summary>
        public void RedrawItems()
        {
            // Invalidating the whole list box makes DrawItem run again for every visible item, so
            // the provider redraws each one with its current data.
            _lstBoxLayers.Invalidate();
        }


        #region Properties

        /// <summary>
        /// 获得、设置 项目提供器
        /// </summary>
        public IStyleItemsProvider DataProvider
        {
            get
            {
                return _dataProvider;
            }
            set
            {
                // The list is rebuilt from the new provider and the first item is selected; a null
                // or empty provider leaves the list empty, and TrySelectItem then selects nothing.
                _dataProvider = value;
                InitItemsFromProvider();
                TrySelectItem(0);
            }
        }

        /// <summary>
        /// 获得、设置 列表中项目的高度
        /// </summary>
        public int ItemHeight
        {
            get
            {
                return _lstBoxLayers.ItemHeight;
            }
            set
            {
                // Because DrawMode is OwnerDrawFixed, every item gets this one height, and
                // DrawItem receives bounds of that height.
                _lstBoxLayers.ItemHeight = value;
            }
        }

        /// <summary>
        /// 获得、设置 当前项目索引
        /// </summary>
        public int CurrentItemIndex
        {
            get
            {
                return _lstBoxLayers.SelectedIndex;
            }
            set
            {
                // No range check here: the value goes straight to the ListBox, whereas
                // TrySelectItem clamps it first.
                _lstBoxLayers.SelectedIndex = value;
            }
        }

        /// <summary>
        /// 获得 当前项目
        /// </summary>
        public IDataSettings CurrentItem
        {
            get
            {
                // Stays null when nothing is selected (index -1) or when the selected entry is not
                // an IDataSettings.
                IDataSettings item = null;
                int index = CurrentItemIndex;

                if (IsIndexValid(index))
                {
                    item = this[index];
                }
                return item;
            }
        }

        /// <summary>
        /// 获得 项目的数量
        /// </summary>
        public int Count
        {
            get
            {
                return _lstBoxLayers.Items.Count;
            }
        }

        public IDataSettings this[int index]
        {
            get
            {
                // The setter replaces the entry in place; the move handlers swap two items through
                // it.
                return (_lstBoxLayers.Items[index] as IDataSettings);
            }
            set
            {
                _lstBoxLayers.Items[index] = value;
            }
        }

        public Padding ItemPadding
        {
            get
            {
                return _paddingItem;
            }
            set
            {
                _paddingItem = value;
            }
        }
        #endregion


        /// <summary>
        /// 判断 指定的 索引 是否有效
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsIndexValid(int index)
        {
            return (index >= 0 && index < _lstBoxLayers.Items.Count);
        }

        /// <summary>
        /// 根据当前状态设置UI的状态
        /// </summary>
        private void SetControlStatus()
        {
            // With 3 items: index 0 enables Delete and Down but not Up; index 2 enables Delete and
            // Up only; index -1 (no selection) disables all three.
            int index = CurrentItemIndex;

            _btnDelete.Enabled = IsIndexValid(index);
            _btnMoveDown.Enabled = (index >= 0 && index < Count - 1);
            _btnMoveUp.Enabled = (index > 0);
        }

        private void InitItemsFromProvider()
        {
            // Items are cleared before layout is suspended; the finally block resumes layout even
            // if enumerating the provider throws.
            _lstBoxLayers.Items.Clear();
            _lstBoxLayers.SuspendLayout();
            try
            {
                if (_dataProvider != null && _dataProvider.Count > 0)
                {
                    // The provider is enumerated directly, and the foreach casts each element to
                    // IDataSettings.
                    foreach (IDataSettings data in _dataProvider)
                    {
                        _lstBoxLayers.Items.Add(data);
                    }
                }
            }
            finally
            {
                _lstBoxLayers.ResumeLayout();
            }

        }

        private void DeleteCurrentItem()
        {
            // Clamping in TrySelectItem keeps the selection at the same position: deleting index 1
            // of 3 selects the item that moved into slot 1, and deleting index 2 of 3 selects the
            // new last item at 1.
            int index = CurrentItemIndex;

            if (IsIndexValid(index))
            {
                _lstBoxLayers.Items.RemoveAt(index);
            }

            FireEvent_DataChanged();
            TrySelectItem(index);
        }

        private void FireEvent_CurrentItemChange()
        {
            if (this.CurrentItemChanged != null)
            {
                this.CurrentItemChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }


        #region UI event listener

        /// <summary>
        /// 新建一个项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The provider creates the item, which is appended at the end and selected, so it
                // is current before DataChanged is raised.
                IDataSettings item = _dataProvider.CreateNewItem();
                _lstBoxLayers.Items.Add(item);

                TrySelectItem(this.Count - 1);
                FireEvent_DataChanged();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 删除当前项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteCurrentItem();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// 将当前项目上移一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index = CurrentItemIndex;

                // Swaps the current item with the one above, then selects index - 1 so the
                // selection follows it: at index 2, items 1 and 2 trade places and index 1 is
                // selected.
                if (index > 0)
                {
                    IDataSettings temp = this[index] ;
                    this[index] = this[index - 1];
                    this[index - 1] = temp;
                    TrySelectItem(index - 1);
                    FireEvent_DataChanged();
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 将当前项目下移一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index = CurrentItemIndex;

                // Same swap, moving downwards; the last item (index Count - 1) and an empty
                // selection are left alone.
                if (index >= 0 && index < Count - 1)
                {
                    IDataSettings temp = this[index];
                    this[index] = this[index + 1];
                    this[index + 1] = temp;
                    TrySelectItem(index + 1);
                    FireEvent_DataChanged();
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 当前项目更改之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _lstBoxLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every selection change, including those made from code, updates the buttons
                // before listeners see CurrentItemChanged.
                SetControlStatus();
                FireEvent_CurrentItemChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _lstBoxLayers_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            try
            {
                int index = e.Index;

                // The list box can ask to draw an index outside the list, such as -1, so such
                // requests draw nothing.
                if (!IsIndexValid(index))
                {
                    return;
                }
                IDataSettings data = _lstBoxLayers.Items[index] as IDataSettings;
                if (data == null)
                {
                    return;
                }

                Graphics g = e.Graphics;
                Rectangle rcItem = e.Bounds;

                // The background, including the selection highlight, goes down first, and the
                // provider draws over it.
                e.DrawBackground();

                // The clip scope is built on the full item bounds, taken before rcItem is shrunk
                // by _paddingItem, while the provider draws in the padded rectangle; the scope
                // ends when the using block closes.
                using (new ClipRegionSetter(g, rcItem))
                {
                    UtilGraphic.AdjustRectangleWithPadding(ref rcItem, _paddingItem);
                    _dataProvider.DrawItem(g, rcItem, data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _lstBoxLayers_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys keys = e.KeyCode;

                switch (keys)
                {
                    case Keys.Delete:       //删除：删除当前项目
                        {
                            // The Delete key shares DeleteCurrentItem with the Delete button, so
                            // it also reselects and raises DataChanged.
                            DeleteCurrentItem();
                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        #endregion

    }
}
