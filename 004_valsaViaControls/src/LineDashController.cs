/*
 * Drives a ribbon menu button and its context menu for choosing a line dash style. It keeps two
 * values: the committed dash, set by a click or the DashStyle setter and shown as the button
 * image, and a transient dash used to preview the item currently highlighted in the menu. Menu
 * items are blank placeholders painted with style images by position, so item index and the style
 * manager's order must match. The constructor builds the manager, sets the image and creates the
 * items before starting the item monitor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using valsaVia.Utility;


namespace valsaVia.Controls
{
    /// <summary>
    /// 线条虚线控制器
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    internal class LineDashController : ButtonMenuController
    {
        private LineStyleItemManager _styleManager;
        private DashStyle _currentDash;
        private DashStyle _transientDash; //菜单项移动时的临时dash

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="menu"></param>
        public LineDashController(RibbonMenuButton btn, ContextMenuStrip menu)
            : base(btn, menu)
        {
            //组装控制器实体
            _styleManager = new LineStyleItemManager();

            //更新picbutton图标
            UpdateDashImage();

            //生成菜单项
            SetMenuItems();

            // Runs after SetMenuItems, so the items are already in place when the monitor receives
            // the menu.
            _menuItemMonitor.Init(_menu);
            _menuItemMonitor.SelectedMenuItemChanged += new EventHandler(OnSelectedMenuItem_Changed);
        }

        /// <summary>
        /// 根据当前线条数据选中菜单项
        /// </summary>
        protected override void SelectItemForCurrentData()
        {
            // Only a valid index selects an item; a style the manager does not list leaves the
            // menu selection unchanged.
            int iIndex = _styleManager.SearchStyle(_currentDash);
            if (IsItemIndexValid(iIndex))
            {
                _menu.Items[iIndex].Select();
            }
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        protected override void SetMenuItems()
        {
            int count = _styleManager.Count;
            Size sizeItem = _styleManager.ItemSize;
            // Each row gets 11 pixels beyond the style image. Example: an item 20 high gives
            // 31-pixel rows, so five styles make the menu 155 high.
            int iHeight = sizeItem.Height + 11;
            for (int i = 0; i < count; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                // The visible content comes only from the Paint handler, since DisplayStyle is
                // Image and the text is blank.
                menuItem.Text = "                                  ";
                menuItem.Width = sizeItem.Width;
                menuItem.Height = iHeight;
                menuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                menuItem.Paint += new PaintEventHandler(OnMenuItem_Paint);
                _menu.Items.Add(menuItem);
            }

            _menu.Width = sizeItem.Width + 5;
            _menu.Height = iHeight * count;
        }

        /// <summary>
        /// 菜单项被选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                int index = GetItemIndex(e.ClickedItem as ToolStripMenuItem);
                // The clicked item's position doubles as the style index, which relies on the
                // items being created in the manager's order.
                _currentDash = _styleManager.GetDashStyleByIndex(index);

                // The flag and button image are updated before the event fires, so listeners see
                // the new state.
                _isDataChanged = true;
                UpdateDashImage();

                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                // Errors from a click are shown to the user, while the hover and paint handlers
                // below only log theirs.
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 当前选中菜单项发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnSelectedMenuItem_Changed(object sender, EventArgs e)
        {
            try
            {
                int index = _menuItemMonitor.SelecteMenuItemIndex;
                // A negative index means no item is highlighted, so the preview falls back to the
                // committed dash.
                if (index >= 0)
                {
                    _transientDash = _styleManager.GetDashStyleByIndex(index);
                }
                else
                {
                    _transientDash = _currentDash;//还原
                }

                //触发数据临时变化事件
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// 绘制菜单项
        /// </summary>
        protected override void OnMenuItem_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int index = GetItemIndex(sender as ToolStripMenuItem);
                Image img = _styleManager.GetItemImage(index);
                // Each placeholder item draws its style image centred in the area being painted.
                UtilDrawing.DrawImageAtCenter(e.Graphics, img, e.ClipRectangle);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
        /// <summary>
        /// 更新DashImage
        /// </summary>
        private void UpdateDashImage()
        {
            Image img = _styleManager.GetItemImage(_currentDash);
            _btn.Image = img;
        }

        /// <summary>
        /// Dash
        /// </summary>
        public DashStyle DashStyle
        {
            get { return _currentDash; }
            set
            {
                _currentDash = value;
                // Setting the committed dash also resets the preview, so TransientDashStyle
                // matches until the menu is hovered again.
                _transientDash = _currentDash;
                UpdateDashImage();
            }
        }

        /// <summary>
        /// 临时dash
        /// </summary>
        public DashStyle TransientDashStyle
        {
            get { return _transientDash; }
        }
    }
}
