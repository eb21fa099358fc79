/*
 * Fills the context menu handed to the base controller with nine compound arrow-head line styles.
 * Each item is image-only, and its picture is painted from _vArrowHeadItems at the same index. A
 * click commits that style and raises DataChanged. Hover changes reported by _menuItemMonitor set
 * a transient style and raise TransientDataChanged, falling back to the committed style when
 * nothing is selected. The constructor order matters: the list is built before its bitmaps are
 * measured and before ItemCount is used to create the menu items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls.Properties;
using valsaVia.Utility;
using System.Drawing;
using valsaVia.Interface;


namespace valsaVia.Controls
{
    class LineArrowController : ButtonMenuController
    {
        #region Constructor

        public LineArrowController(RibbonMenuButton btn, ContextMenuStrip menu)
            :base(btn, menu)
        {
            // InitMembers must run first: DetermineMenuItemWidth reads the list's bitmaps, and
            // SetMenuItems uses ItemCount and _itemWidth.
            InitMembers();
            DetermineMenuItemWidth();
            SetMenuItems();

            _menuItemMonitor.Init(_menu);
            _menuItemMonitor.SelectedMenuItemChanged += new EventHandler(OnSelectedMenuItem_Changed);

        }

        private void InitMembers()
        {
            // The order of this list defines the menu order and the index-to-type mapping used by
            // clicks, hover and painting.
            _vArrowHeadItems = new List<ArrowHeadItem>();
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.None, Resources.SolidLine));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.SolidArrowEnd, Resources.SolidArrowLineRight));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.SolidArrowStart, Resources.SolidArrowLineLeft));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.SolidArrowBoth, Resources.SolidArrowLineBoth));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.OpenArrowEnd, Resources.OpenArrowLineRight));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.OpenArrowStart, Resources.OpenArrowLineLeft));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.OpenArrowBoth, Resources.OpenArrowLineBoth));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.CircleSolidArrow, Resources.CircleSolidArrowLine));
            _vArrowHeadItems.Add(new ArrowHeadItem(CompoundArrowHeadType.CircleOpenArrow, Resources.CircleOpenArrowLine));

        }

        private void DetermineMenuItemWidth()
        {
            // After the loop, _itemWidth holds the widest bitmap. Example: widths 60, 80 and 70
            // give 80. If every bitmap is null, the default of 10 is replaced by 0.
            int width = 0;

            foreach (ArrowHeadItem item in _vArrowHeadItems)
            {
                if (item._bmp != null && item._bmp.Width > width)
                {
                    width = item._bmp.Width;
                }
                _itemWidth = width;
            }
        }

        #endregion

        #region Overrides

        protected override void SetMenuItems()
        {
            int count = this.ItemCount;

            // One menu item is created per list entry, which keeps menu indexes aligned with
            // _vArrowHeadItems.
            for (int i = 0; i < count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();              
                // The blank text is only a placeholder. With the Image display style and no Image
                // set, the visible picture comes entirely from OnMenuItem_Paint.
                item.Text = "                     ";
                item.Width = _itemWidth;
                item.Height = _itemHeight;

                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                item.Paint += new PaintEventHandler(OnMenuItem_Paint);

                _menu.Items.Add(item);
            }

            _menu.Width = _itemWidth + 5;
            // Each row gets 9 extra pixels on top of the item height, plus 4 overall. With
            // 13-pixel items and nine entries that is (13 + 9) * 9 + 4 = 202.
            _menu.Height = (_itemHeight  + 9) * count + 4;
        }

        protected override void SelectItemForCurrentData()
        {
            // An Unknown or unlisted current type maps to -1, and then no item is pre-selected.
            int index = FromArrowHeadToItemIndex(_currentArrowHeadType);
            if (IsItemIndexValid(index))
            {
                _menu.Items[index].Select();
            }
        }

        protected override void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                int index = GetItemIndex(e.ClickedItem as ToolStripMenuItem);
                // An item that is not found maps to Unknown, and that value is committed.
                _currentArrowHeadType = FromItemIndexToArrowHead(index);
                _isDataChanged = true;
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void OnSelectedMenuItem_Changed(object sender, EventArgs e)
        {
            try
            {
                // A negative index means no item is highlighted, so the preview falls back to the
                // committed type.
                int index = _menuItemMonitor.SelecteMenuItemIndex;
                if (index >= 0)
                {
                    _transientArrowHeadType = FromItemIndexToArrowHead(index);
                }
                else
                {
                    _transientArrowHeadType = _currentArrowHeadType;
                }

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnAskForClose(object sender, AskToCloseEventArgs e)
        {
            try
            {
                _menu.Close();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        protected override void OnMenuItem_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                int index = GetItemIndex(sender as ToolStripMenuItem);

                if (_vArrowHeadItems[index]._bmp != null)
                {
                    // The bitmap is centred in the clip rectangle handed to this paint pass.
                    // Entries with a null bitmap are left blank.
                    UtilDrawing.DrawImageAtCenter(g, _vArrowHeadItems[index]._bmp, e.ClipRectangle);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
        #endregion

        #region Properties

        public CompoundArrowHeadType CurrentArrowHead
        {
            // Setting the type resets the preview as well. It raises no event and does not touch
            // the menu selection, which SelectItemForCurrentData applies.
            set
            {
                _currentArrowHeadType = value;
                _transientArrowHeadType = value;
            }
            get
            {
                return _currentArrowHeadType;
            }
        }

        public CompoundArrowHeadType TransientArrowHead
        {
            get
            {
                return _transientArrowHeadType;
            }
        }

        public int ItemCount
        {
            get
            {
                // This count drives how many menu items SetMenuItems creates and bounds every
                // index lookup.
                return _vArrowHeadItems.Count;
            }
        }


        #endregion

        #region Methods

        private bool IsIndexValid(int index)
        {
            return 0 <= index && index < this.ItemCount;
        }

        //根据选中的菜单项，返回CompundArrowType
        private CompoundArrowHeadType FromItemIndexToArrowHead(int index)
        {
            // An index outside the list returns Unknown instead of throwing.
            if (IsIndexValid(index))
            {
                return _vArrowHeadItems[index]._type;
            }
            else
            {
                return CompoundArrowHeadType.Unknown;
            }
        }

        //根据CompundArrowType，找到所对应的菜单项
        private int FromArrowHeadToItemIndex(CompoundArrowHeadType type)
        {
            // This is a linear search returning the first entry with the type, or -1 if none
            // matches.
            int count = this.ItemCount;
            for (int i = 0; i < count; i++)
            {
                if (_vArrowHeadItems[i]._type == type)
                {
                    return i;
                }
            }
            return -1;
        }


        #endregion

        #region Member Variable

        private List<ArrowHeadItem> _vArrowHeadItems;
        private CompoundArrowHeadType _currentArrowHeadType;
        private CompoundArrowHeadType _transientArrowHeadType;

        /// <summary>
        /// _itemHeight sets each menu item's height and the menu height calculation. _itemWidth
        /// keeps its default of 10 only until DetermineMenuItemWidth overwrites it.
        /// </summary>
        private int _itemHeight = 13;
        private int _itemWidth = 10;

        #endregion
    }

    class ArrowHeadItem
    {
        /// <summary>
        /// The bitmap may be null; painting and width measurement both check for this.
        /// </summary>
        public ArrowHeadItem(CompoundArrowHeadType type, Bitmap bmp)
        {
            _type = type;
            _bmp = bmp;
        }
        public CompoundArrowHeadType _type;
        public Bitmap _bmp;
    }

}
