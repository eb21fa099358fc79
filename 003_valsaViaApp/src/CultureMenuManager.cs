/*
 * Builds a language menu under a given root menu item and turns it into a single-choice list whose
 * check changes are reported as a language-change event. SetupMenu fills an internal list that
 * pairs each new menu item with its CultureItem, taking the cultures from CultureManager and then
 * the auto-detect culture. The same list is walked to map a culture code to a menu item and back.
 * Call SetupMenu first: before that the list is empty, so code lookups find nothing.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Domain;
using valsaVia.App.Properties;
using System.Windows.Forms;

namespace valsaVia.App
{
    /// <summary>
    /// 语言菜单管理器
    /// </summary>
    public class CultureMenuManager
    {
        #region 字段
        private ToolStripMenuItem _menuRoot = null;     //语言菜单的根菜单
        /// <summary>
        /// Each entry links one created menu item to its culture; both code lookups scan this list
        /// in order.
        /// </summary>
        private List<CultureMenuItem> _items;           //语言菜单子菜单列表
        private RadioMenuItemGroup _menuItemGroup;      //子菜单组（用来实现单选）
        private IDomainController _domainController;

        #endregion

        #region 事件
        public event System.EventHandler OnSelectedLanguageChanged;
        #endregion

        #region 公共方法
        /// <summary>
        /// The group's change event is routed through OnSelectedItemChanged, so any check change in
        /// the group raises OnSelectedLanguageChanged.
        /// </summary>
        public CultureMenuManager(ToolStripMenuItem menuRoot, IDomainController domainController)
        {
            _menuRoot = menuRoot;
            _domainController = domainController;
            _items = new List<CultureMenuItem>();
            _menuItemGroup = new RadioMenuItemGroup();   //子菜单组（用来实现单选）
            _menuItemGroup.CheckImage = Resources.bullet_ball_glass_blue;
            _menuItemGroup.OnSelectedItemChanged += new System.EventHandler(this.OnSelectedItemChanged);  //绑定子菜单选中时事件的响应函数
        }

        /// <summary>
        /// 安装语言菜单
        /// 将各语言显示在此菜单中，并绑定相应的响应函数
        /// </summary>
        public void SetupMenu()
        {
            // Both the list and the root's drop-down are cleared before refilling, so calling
            // SetupMenu again does not stack duplicate entries under the root.
            PopulateItemList();
            _menuRoot.DropDownItems.Clear();
            //添加菜单项
            foreach (CultureMenuItem item in _items)
            {
                // A separator goes in ahead of any item CultureManager reports as auto-detect,
                // setting it apart from the plain languages.
                if (CultureManager.IsAutoDetectCulture(item._cultureItem))
                {
                    ToolStripItem separator = new ToolStripSeparator();
                    _menuRoot.DropDownItems.Add(separator);
                }
                _menuRoot.DropDownItems.Add(item._menuItem);
                _menuItemGroup.AddItem(item._menuItem);
            }
        }
        /// <summary>
        /// 设置当前的语言为特定的菜单项
        /// </summary>
        /// <param name="strCultureCode"></param>
        public void SetCurrentCultureItem(string strCultureCode)
        {
            // A null, empty or unknown code yields null, and that null is still assigned to the
            // group's selection.
            ToolStripItem item = SearchCultureMenuItem(strCultureCode);
            _menuItemGroup.SelectedItem = item;
        }
        public string GetCurrentCultureCode()
        {
            ToolStripItem menuItem = _menuItemGroup.SelectedItem;
            if (menuItem == null)
            {
                return "";
            }
            // Items are matched by reference, so a selected item that was not created by
            // PopulateItemList gives "" just like having no selection.
            foreach (CultureMenuItem cultureMenuItem in _items)
            {
                if (cultureMenuItem._menuItem == menuItem)
                {
                    return cultureMenuItem._cultureItem.Code;
                }
            }
            return "";
        }
        #endregion

        #region 列表相关
        /// <summary>
        /// 填充语言菜单项列表（各语言及自动检测项）
        /// </summary>
        private void PopulateItemList()
        {
            CultureManager cultureManager = CultureManager.GetInstance();
            _items.Clear();
            // Every culture CultureManager enumerates gets a new menu item captioned with its
            // Name.
            foreach (CultureItem cultureItem in cultureManager)
            {
                ToolStripItem menuItem = new System.Windows.Forms.ToolStripMenuItem(cultureItem.Name);
                _items.Add(new CultureMenuItem(menuItem, cultureItem));
            }
            {
                // The auto-detect culture is added after the enumerated ones, so it is always the
                // last entry in the list.
                CultureItem cultureItem = cultureManager.AutoCulture;
                ToolStripItem menuItem = new System.Windows.Forms.ToolStripMenuItem(cultureItem.Name);
                _items.Add(new CultureMenuItem(menuItem, cultureItem));
            }


        }
        private ToolStripItem SearchCultureMenuItem(string strCultureCode)
        {
            if (string.IsNullOrEmpty(strCultureCode))
            {
                return null;
            }
            int nCount = _items.Count;
            for (int i = 0; i < nCount; i++)
            {
                // The comparison ignores case under the invariant culture, so "EN-us" finds an
                // item whose code is "en-US"; the first match wins.
                if (strCultureCode.Equals(_items[i]._cultureItem.Code, StringComparison.InvariantCultureIgnoreCase))
                {
                    return _items[i]._menuItem;
                }
            }
            return null;
        }
        #endregion

        #region 内部方法
        private void OnSelectedItemChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The sender is replaced by this manager and the event gets empty EventArgs, so
                // handlers must call GetCurrentCultureCode to learn the new language.
                if (OnSelectedLanguageChanged != null)
                    OnSelectedLanguageChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // Exceptions from subscribers are shown here and do not propagate back into the
                // group's selection handling.
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }
}
