/*
 * Drives a ribbon button's drop-down menu for picking a line style. A fixed No Style item and an
 * Edit item frame one owner-drawn row per gallery style, and each row paints a sample line. Three
 * LineStyle copies are kept: _currentData holds the committed choice, _transientData the preview
 * shown while the pointer moves over rows, and _originalData the value last passed to SetData.
 * Hovering changes only the preview and calls FireEvent_TransientDataChanged. Clicking changes the
 * committed value and then copies it into the preview. Init must supply the style collection
 * before UpdateMenu can fill the gallery rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    /// <summary>
    /// Implements ILineStyleEventSubscriber so that EditLineStyle can pass this controller to the
    /// configure service and receive live edits through LineStyleDataChanged.
    /// </summary>
    class LineStyleItemsController : ButtonMenuController, IDisposable, ILineStyleEventSubscriber
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="menu"></param>
        public LineStyleItemsController(RibbonMenuButton btn, ContextMenuStrip menu)
            : base(btn, menu)
        {
            _localStyles = new List<LineStyleGalleryItem>();
            // One font is shared by every style row; its 15-point size sets the row height through
            // the placeholder text, and only Dispose(true) releases it.
            _fntItem = new Font("Microsoft Sans Serif", 15f, FontStyle.Regular);
            _lineStyleMenuItems = new List<ToolStripItem>();

            // InitMenu must run before SetMenuItems, because style rows are inserted after
            // _separator1, which InitMenu creates; _localStyles is still empty here, so no style
            // rows are added yet.
            InitMenu();
            SetMenuItems();

            // The monitor is hooked to the menu so that pointer moves over items reach
            // OnSelectedMenuItem_Changed as preview updates.
            _menuItemMonitor.Init(_menu);
            _menuItemMonitor.SelectedMenuItemChanged += new EventHandler(OnSelectedMenuItem_Changed);
        }

        /// <summary>
        /// 必要的外部服务
        /// </summary>
        /// <param name="dialogFactory"></param>
        /// <param name="lineStyles"></param>
        public void Init(IDialogFactory dialogFactory, ILineStyleCollection lineStyles)
        {
            // Neither argument is checked; with a null collection UpdateMenu does nothing, and
            // EditLineStyle hands the factory on as given.
            _dialogFactory = dialogFactory;
            this._originalStyles = lineStyles;
        }

        #region dispose方法

        ~LineStyleItemsController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Standard dispose pattern: when called from the finalizer, disposing is false and the
        /// managed Font is left alone; _disposed makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (_fntItem != null)
                {
                    _fntItem.Dispose();
                    _fntItem = null;
                }
            }
            _disposed = true;
        }

        #endregion

        #endregion

        #region 数据获取设置

        /// <summary>
        /// Sets the committed value, the preview and the baseline all to the same style; the
        /// baseline is what the preview shows when the Edit item is hovered.
        /// </summary>
        public void SetData(LineStyle data)
        {
            _currentData.CopyFrom(data);
            _transientData.CopyFrom(data);
            _originalData.CopyFrom(data);
        }

        /// <summary>
        /// Copies out the committed choice; a null target is ignored.
        /// </summary>
        public void GetData(LineStyle data)
        {
            if (data != null)
                data.CopyFrom(_currentData);
        }

        /// <summary>
        /// Copies out the preview, which can differ from the GetData result while the menu is open
        /// or a live edit is running.
        /// </summary>
        public void GetTransientData(LineStyle data)
        {
            if (data != null)
                data.CopyFrom(_transientData);
        }

        #endregion

        /// <summary>
        /// Reloads the local snapshot from the collection given to Init and rebuilds the style
        /// rows; until Init has supplied a collection, this does nothing.
        /// </summary>
        public void UpdateMenu()
        {
            if (this._originalStyles != null)
            {
                _originalStyles.CopyTo(_localStyles);
                SetMenuItems();
            }
        }

        #region ButtonMenuController成员

        /// <summary>
        /// A click on No Style clears the committed value. Edit commits only if the configure
        /// service reports a change. A style row copies that row's style. Separators find no style
        /// and change nothing.
        /// </summary>
        protected override void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ToolStripItem item = e.ClickedItem;
                if (item == _menuItemNoStyle)
                {
                    _currentData.Clear();
                    _isDataChanged = true;
                }
                else if (item == _menuItemEdit)
                {
                    if (EditLineStyle())
                        _isDataChanged = true;
                }
                else
                {
                    LineStyleGalleryItem lineStyle = GetLineStyleForMenuItem(item as ToolStripMenuItem);
                    if (lineStyle != null)
                    {
                        _currentData.CopyFrom(lineStyle.Data);
                        _isDataChanged = true;
                    }
                }

                // The preview is reset to the committed value whatever was clicked, so a style
                // that was only hovered does not linger; listeners then get exactly one of the two
                // events.
                SynchronizeData();
                if (_isDataChanged)
                    FireEvent_DataChanged();
                else
                    FireEvent_DataUnchanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Old rows are removed and disposed, then one row is created per _localStyles entry in the
        /// same order, so row i and style i share an index, which GetLineStyleForMenuItem depends
        /// on; for example, three styles give three rows between _separator1 and _separator2.
        /// </summary>
        protected override void SetMenuItems()
        {
            DisposeLineStyleMenuItems();
            int count = _localStyles.Count;
            for (int i = 0; i < count; ++i)
            {
                ToolStripMenuItem item = CreateLineStyleMenuItem();
                // The tooltip carries the style name because the row itself shows only the drawn
                // sample.
                item.ToolTipText = _localStyles[i].Name;
                item.Paint +=new PaintEventHandler(OnMenuItem_Paint);
                _lineStyleMenuItems.Add(item);
            }

            UtilUI.InsertMenuItemsAfter(_menu, _separator1, _lineStyleMenuItems);
            // The monitor's item list is refreshed so its selection indexes keep matching
            // _menu.Items after the insert.
            _menuItemMonitor.UpdateMenuItems(_menu.Items);
        }

        protected override void OnSelectedMenuItem_Changed(object sender, EventArgs e)
        {
            try
            {
                bool bFireEvent = false;
                int selMenuItemIndex = _menuItemMonitor.SelecteMenuItemIndex;
                // An index of -1 yields null, which, like a separator, finds no style and fires no
                // event.
                ToolStripItem item = selMenuItemIndex >= 0 ? _menu.Items[selMenuItemIndex] : null;
                if (item == _menuItemNoStyle)
                {
                    _transientData.Clear();
                    bFireEvent = true;
                }
                else if (item == _menuItemEdit)
                {
                    // Hovering Edit previews the baseline from SetData, not the committed value.
                    _transientData.CopyFrom(_originalData);
                    bFireEvent = true;
                }
                else
                {
                    LineStyleGalleryItem lineStyle = GetLineStyleForMenuItem(item as ToolStripMenuItem);
                    if (lineStyle != null)
                    {
                        _transientData.CopyFrom(lineStyle.Data);
                        bFireEvent = true;
                    }
                }

                if (bFireEvent)
                    FireEvent_TransientDataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// 菜单子项的绘制方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItem_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            try
            {               
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                LineStyleGalleryItem item = GetLineStyleForMenuItem(menuItem);
                // The using block disposes the AutoRestoreGraphics object even if drawing throws.
                using (new AutoRestoreGraphics(g, GraphicsQuality.HighQuality))
                {
                    if (item != null)
                    {
                        // the item's own bounds: the clip rectangle is only the part being repainted
                        Rectangle rc = new Rectangle(Point.Empty, menuItem.Size);
                        // Leaves a 5-pixel margin on each side: a row 120 pixels wide gets a
                        // sample rectangle starting at x 5 and 110 pixels wide.
                        rc.Inflate(-_contentPaddingX, 0);
                        LineStyleHelper.DrawSampleLineInRect(item.Data, g, rc);
                    }
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// 菜单打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // After the base handler runs, Edit is enabled only when a committed style exists,
                // which matches the HasData check in EditLineStyle.
                base.OnMenu_Opening(sender, e);
                int count = _localStyles.Count;

                _menuItemEdit.Enabled = _currentData.HasData;
                // With no gallery rows the second separator is hidden so two separators don't
                // stack; the menu then reads No Style, separator, Edit.
                _separator2.Visible = (count > 0);
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
        #endregion
        #region 菜单相关方法
        ToolStripMenuItem _menuItemNoStyle;
        ToolStripMenuItem _menuItemEdit;
        ToolStripSeparator _separator1;
        ToolStripSeparator _separator2;

        List<ToolStripItem> _lineStyleMenuItems;

        /// <summary>
        /// 初始化菜单结构
        /// </summary>
        private void InitMenu()
        {
            // Clearing first drops any items already in the menu; the fixed order is No Style,
            // _separator1, _separator2, Edit, and style rows later go between the two separators.
            _menu.Items.Clear();

            _menuItemNoStyle = new ToolStripMenuItem(Resources.LineStyleItemsController_NoStyles);
            _menu.Items.Add(_menuItemNoStyle);

            _separator1 = new ToolStripSeparator();
            _menu.Items.Add(_separator1);

            _separator2 = new ToolStripSeparator();
            _menu.Items.Add(_separator2);

            _menuItemEdit = new ToolStripMenuItem(Resources.LineStyleItemsController_Edit);
            _menu.Items.Add(_menuItemEdit);
        }

        /// <summary>
        /// 清除菜单中线型相关的菜单项
        /// </summary>
        private void DisposeLineStyleMenuItems()
        {
            // Each row is detached from the menu, unhooked and disposed; only the shared font
            // outlives it.
            foreach(ToolStripItem item in _lineStyleMenuItems)
            {
                _menu.Items.Remove(item);
                item.Paint -= new PaintEventHandler(OnMenuItem_Paint);
                item.Dispose();
            }

            _lineStyleMenuItems.Clear();
        }

        Font _fntItem;
        string _fakeMenuText = "************"; // 用于线像菜单项，在自绘时不会显示


        /// <summary>
        /// 创建线型菜单项
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem CreateLineStyleMenuItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            // The large shared font makes the placeholder text tall, which leaves the row room for
            // the drawn sample.
            item.Font = _fntItem;
            item.Text = _fakeMenuText;

            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // the text only sizes the row; a renderer that draws it anyway draws it unseen
            item.ForeColor = Color.Transparent;
            item.Paint += new PaintEventHandler(OnMenuItem_Paint);

            return item;
        }

        /// <summary>
        /// 根根菜单项获取对应的样式
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private LineStyleGalleryItem GetLineStyleForMenuItem(ToolStripMenuItem item)
        {
            // Linear search by reference; it returns null for a null item, a fixed item, or any
            // row not in the current list.
            LineStyleGalleryItem data = null;
            int dataCount = _lineStyleMenuItems.Count;
            for (int i = 0; i < dataCount; ++i)
            {
                if (_lineStyleMenuItems[i] == item)
                {
                    data = _localStyles[i];
                    break;
                }
            }

            return data;
        }

        #endregion

        #region 配置样式

        #region 变量

        bool _disposed;

        /// <summary>
        /// Committed style; only SetData, clicks and the Edit service change it.
        /// </summary>
        valsaVia.Interface.LineStyle _currentData = new LineStyle();// 记录菜单各项所代表的数据。
        List<LineStyleGalleryItem> _localStyles;

        /// <summary>
        /// Preview style; hover, SynchronizeData after each click, and live edits in
        /// LineStyleDataChanged all overwrite it.
        /// </summary>
        valsaVia.Interface.LineStyle _transientData = new LineStyle(); // 记录菜单项选中的项对应的数据
        ILineStyleCollection _originalStyles;

        /// <summary>
        /// Baseline from the last SetData call.
        /// </summary>
        LineStyle _originalData = new LineStyle();
        IDialogFactory _dialogFactory;

        // 文本格式
        int _contentPaddingX = 5;

        #endregion



        #region 私有方法

        /// <summary>
        /// 同步数据
        /// </summary>
        private void SynchronizeData()
        {
            // Called after every click so that the preview equals the committed style.
            _transientData.CopyFrom(_currentData);
        }
        #endregion
        /// <summary>
        /// 编辑线型
        /// </summary>
        /// <returns>是否修改了默认值</returns>
        private bool EditLineStyle()
        {
            bool updated = false;
            // Without a committed style there is nothing to edit, so false is returned and the
            // service is not called.
            if (_currentData.HasData)
                updated = SystemEnv.GetInstance().ConfigureSettingsService.ConfigLineStyle(this._dialogFactory, _currentData,this);
            return updated;
        }

        #region ILineStyleEventSubscriber Members

        /// <summary>
        /// 实现ILineStyleEventSubscriber接口
        /// </summary>
        /// <param name="data"></param>
        public void LineStyleDataChanged(valsaVia.Interface.LineStyle data)
        {
            // Edits reported through this callback go only to the preview, and the preview event
            // lets listeners show them at once.
            _transientData.CopyFrom(data);
            FireEvent_TransientDataChanged();
        }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // Explicit disposal releases the font, and the finalizer is then skipped.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion       
    }

    #endregion
}
