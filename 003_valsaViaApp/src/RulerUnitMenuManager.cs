/*
 * Builds the ruler-unit submenu as a radio group with one entry per display unit and translates
 * between the selected entry and a DisplayUnit. SetupMenu must run before the unit can be set or
 * read, because the item list it fills is the only mapping between menu items and units. When the
 * radio group reports a new selection, the manager raises OnRulerDisplayUnitChanged, which
 * AppLayout uses to store the unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Domain;

namespace valsaVia.App
{
    class RulerUnitMenuManager
    {
        private ToolStripMenuItem _menuRoot;
        /// <summary>
        /// Handles the single selection and the check image; selection changes come back through
        /// OnSelectedItemChanged.
        /// </summary>
        private RadioMenuItemGroup _menuItemGroup;
        private IDomainController _domainController;
        /// <summary>
        /// Pairs each menu item with its unit; both search methods scan it from the start.
        /// </summary>
        List<UnitMenuItem> _items;

        public event EventHandler OnRulerDisplayUnitChanged;

        public RulerUnitMenuManager(ToolStripMenuItem menuRoot, IDomainController domainController)
        {
            _menuRoot = menuRoot;
            _domainController = domainController;
            _items = new List<UnitMenuItem>();
           
            _menuItemGroup = new RadioMenuItemGroup();
            _menuItemGroup.CheckImage = Properties.Resources.bullet_ball_glass_blue;
            _menuItemGroup.OnSelectedItemChanged += OnSelectedItemChanged;
        }

        /// <summary>
        /// Rebuilds the item list and the drop-down in the fixed order Pixel, Millimeter,
        /// Centimeter, Inch, Meter, Foot.
        /// </summary>
        public void SetupMenu()
        {
            PopulateItemList();
            _menuRoot.DropDownItems.Clear();

            foreach (UnitMenuItem item in _items)
            {
                _menuRoot.DropDownItems.Add(item.MenuItem);
                _menuItemGroup.AddItem(item.MenuItem);
            }
        }

        /// <summary>
        /// A unit not in the list, or a call before SetupMenu, passes null as the selection.
        /// </summary>
        public void SetCurrentUnitItem(DisplayUnit unit)
        {          
            ToolStripItem item = SearchMenuItemForUnit(unit);
            _menuItemGroup.SelectedItem = item;
        }

        public DisplayUnit CurrentDisplayUnit
        {
            get
            {
                // A null selection, or one that matches no entry, reads as Pixel.
                ToolStripItem item = _menuItemGroup.SelectedItem;
                return SearchUnitForMenuItem(item);
            }
        }
    #region private methods
        private void PopulateItemList()
        {
            _items.Clear();
            AddItem(_items, DisplayUnit.Pixel);
            AddItem(_items, DisplayUnit.Millimeter);
            AddItem(_items, DisplayUnit.Centimeter);
            AddItem(_items, DisplayUnit.Inch);
            AddItem(_items, DisplayUnit.Meter);
            AddItem(_items, DisplayUnit.Foot);
        }

        private void AddItem(List<UnitMenuItem> items, DisplayUnit unit)
        {
            // The menu text is the unit's full name from UnitHelper.
            ToolStripItem item = new ToolStripMenuItem(UnitHelper.GetPageUnitFullName(unit));
            items.Add(new UnitMenuItem(item, unit));
        }

        private ToolStripItem SearchMenuItemForUnit(DisplayUnit unit)
        {
            ToolStripItem item = null;
            foreach (UnitMenuItem p in _items)
            {
                if (p.Unit == unit)
                {
                    item = p.MenuItem;
                    break;
                } 
            }


            return item;
        }

        private DisplayUnit SearchUnitForMenuItem(ToolStripItem menuItem)
        {          
            DisplayUnit unit = DisplayUnit.Pixel;
            foreach (UnitMenuItem p in _items)
            {
                if (p.MenuItem == menuItem)
                {
                    unit = p.Unit;
                    break;
                }
            }


            return unit;
        }

    #endregion
        #region private event handlers
        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-raised with this manager as sender; nothing happens without a subscriber.
                if (OnRulerDisplayUnitChanged != null)
                {
                    OnRulerDisplayUnitChanged(this, new EventArgs());
                }                
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }

    /// <summary>
    /// Pairs a menu item with the unit it stands for.
    /// </summary>
    class UnitMenuItem
    {
        public ToolStripItem MenuItem{get;set;}
        public DisplayUnit Unit{get;set;}

        public UnitMenuItem(ToolStripItem menuItem, DisplayUnit unit)
        {
            this.MenuItem = menuItem;
            this.Unit = unit;
        }
    }
}
