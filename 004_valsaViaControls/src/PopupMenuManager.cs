/*
 * Builds and shows the context menu of sub-buttons for a toolbar button that groups alternatives.
 * Buttons known to ToolButtonInfoManager are local and take their entries from
 * ToolButtonCategories. Any other button is treated as extended, and its Tag info and the provider
 * supply the entries. The menu opens only when there is more than one choice and is rebuilt from
 * scratch each time. SetButtonCategories and SetExtendedButtonsProvider should be called before
 * the menu is shown.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    /// <summary>
    /// 弹出菜单管理器
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    internal class PopupMenuManager
    {
        private ContextMenuStrip _menu = null;
        private ToolButtonInfoManager _btnInfoManager = null;
        private ToolButtonCategories _categories = null;
        private IExtenedButtonsProvider _extendedButtons = null;
        private ExtendedButtonsController _extendedButtonsController = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PopupMenuManager(ContextMenuStrip menu, ToolButtonInfoManager btnInfoManager, ExtendedButtonsController extendedButtonsController)
        {
            _menu = menu;
            _btnInfoManager = btnInfoManager;
            _extendedButtonsController = extendedButtonsController;
        }

        /// <summary>
        /// 设置按钮类别集
        /// </summary>
        public void SetButtonCategories(ToolButtonCategories categories)
        {
            _categories = categories;
        }

        /// <summary>
        /// 显示弹出菜单
        /// </summary>
        public void ShowPopupMenu(ToolStripButton btn)
        {
            int iNum = GetSubButtonNumForCategory(btn);
            // With zero or one sub-button there is nothing to choose from, so no menu appears.
            if(iNum <= 1) return;

            //获取当前鼠标所在位置
            int x, y;
            // Cursor.Position is in screen coordinates, which matches what
            // ContextMenuStrip.Show(x, y) expects.
            x = Cursor.Position.X;
            y = Cursor.Position.Y;

            //显示弹出菜单
            BuildPopupMenu(btn);
            _menu.Show(x, y);
        }

        /// <summary>
        /// 获取Action项
        /// </summary>
        public ImageActionType GetActionItem(ToolButtonCategory category, ToolStripItem item)
        {
            // Menu items are added in category enumeration order, so the item's position is the
            // action index. An item not in the menu gives -1.
            int iIndex = GetMenuItemIndex(item);
            return category.GetActionByIndex(iIndex);
        }

        /// <summary>
        /// 设置扩展按钮
        /// </summary>
        /// <param name="extendedButtons"></param>
        public void SetExtendedButtonsProvider(IExtenedButtonsProvider extendedButtons)
        {
            _extendedButtons = extendedButtons;
        }

        /// <summary>
        /// 获取菜单项索引
        /// </summary>
        private int GetMenuItemIndex(ToolStripItem toolStripItem)
        {
            int index = 0;
            foreach (ToolStripItem item in _menu.Items)
            {
                if(item == toolStripItem)
                {
                    return index;
                }

                index ++;
            }

            return -1;
        }

        /// <summary>
        /// 创建弹出菜单
        /// </summary>
        private void BuildPopupMenu(ToolStripButton btn)
        {
            //清除已有的菜单项
            _menu.Items.Clear();

            //是否本地Button
            if (_btnInfoManager.ContainButton(btn))
            {
                // Local buttons resolve to a category through their ButtonCategoryType and the
                // categories set via SetButtonCategories.
                ButtonCategoryType type = _btnInfoManager.GetButtonCategoryType(btn);
                ToolButtonCategory category = _categories.SearchCategory(type);
                BuildPopupMenu(category);
            }
            else
            {
                // Without a provider the menu stays empty after the earlier Clear.
                if (_extendedButtons != null)
                {
                    ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
                    BuildPopupMenu(info);
                }
            }
        }

        /// <summary>
        /// 弹出菜单
        /// </summary>
        private void BuildPopupMenu(ToolButtonCategory category)
        {
            foreach (ToolButtonItem child in category)
            {
                ToolStripItem toolStripItem = _menu.Items.Add(child.DisplayName, child.Image);
                // Reference comparison; the category's default entry is pre-selected in the menu.
                if (category.DefaultItem == child)
                {
                    toolStripItem.Select();
                }
            }
        }

        /// <summary>
        /// 创建扩展按钮菜单
        /// </summary>
        private void BuildPopupMenu(ExtendedButtonCategoryInfo info)
        {
            if (info == null)
            {
                return;
            }

            //获取默认按钮
            var defaultBtn = _extendedButtons.GetDefaultButton(info.ID);

            foreach (ExtendedButtonInfo child in _extendedButtons.GetButtonsForCategory(info.ID))
            {
                var image = _extendedButtons.GetImageForButton(child.ID);
                var toolStripItem = _menu.Items.Add(child.Name, image);
                // The Tag carries the ExtendedButtonInfo, so the chosen sub-button can be
                // recovered from the clicked item.
                toolStripItem.Tag = child;
                // The default is matched by Guid, and the matching entry is pre-selected.
                if (defaultBtn.Equals(child.ID))
                {
                    toolStripItem.Select();
                }
            }
        }

        /// <summary>
        /// 获取子菜单个数
        /// </summary>
        private int GetSubButtonNumForCategory(ToolStripButton btn)
        {
            int iNum = 0;

            if (btn == null) return 0;

            //是否本地Button
            if (_btnInfoManager.ContainButton(btn))
            {
                // This follows the same local-versus-extended split as BuildPopupMenu, so the
                // count and the menu contents come from the same source.
                iNum = _btnInfoManager.GetSubButtonNumbers(btn);
            }
            else
            {
                iNum = _extendedButtonsController.GetButtonNumForCategory(btn);
            }

            return iNum;
        }
    }
}
