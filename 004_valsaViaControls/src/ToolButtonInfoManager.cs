/*
 * Records, for each toolbar button, the category it stands for and a sub-button count, keyed by
 * the button itself. Lookups by button use the dictionary directly; lookups by category scan every
 * entry and return the first match. A button that is not registered maps to category -1 and to 0
 * sub-buttons.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    class ToolButtonInfoManager
    {
        /// <summary>
        /// Keyed by the button instance; a second registration of the same button makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private readonly Dictionary< ToolStripButton, ButtonItemInfo > _vButtons; 

        public ToolButtonInfoManager()
        {
            _vButtons = new Dictionary< ToolStripButton, ButtonItemInfo >();
        }

        public void AddButtonInfo( ToolStripButton btn, ButtonCategoryType type )
        {
            // Every registration here records one sub-button.
            ButtonItemInfo item = new ButtonItemInfo( type, btn, 1 );
            _vButtons.Add( btn, item );
        }

        /// <summary>
        /// If several buttons share a category, the one returned follows the dictionary's
        /// enumeration order.
        /// </summary>
        public ToolStripButton SearchButton( ButtonCategoryType type)
        {
            foreach(var item in _vButtons)
            {
                if( item.Value._type == type )
                    return item.Key;
            }
            return null;
        }

        /// <summary>
        /// Same scan as SearchButton but returns the stored info; null when no button has this
        /// category.
        /// </summary>
        public ButtonItemInfo SearchButtonItem( ButtonCategoryType type)
        {
            foreach(var item in _vButtons)
            {
                if( item.Value._type == type )
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 for a button that was never registered.
        /// </summary>
        public ButtonCategoryType GetButtonCategoryType( ToolStripButton btn)
        {
            ButtonCategoryType result = (ButtonCategoryType)(-1);
            ButtonItemInfo item = null;
            if (_vButtons.ContainsKey(btn))
                item = _vButtons[ btn ];
            if (item != null)
                result = item._type;
            return result;
        }

        /// <summary>
        /// Returns 0 for an unregistered button.
        /// </summary>
        public int GetSubButtonNumbers(ToolStripButton btn)
        {
            ButtonItemInfo item = null;
            if (_vButtons.ContainsKey(btn))
                item = _vButtons[ btn ];
            if (item != null)
            {
                return item._numSubButtons;
            }
            return 0;
        }

        public bool ContainButton(ToolStripButton btn)
        {
            return _vButtons.ContainsKey(btn);
        }
    }

    /// <summary>
    /// Plain record of a button's category, the button itself and its sub-button count, with public
    /// fields read directly by the manager.
    /// </summary>
    class ButtonItemInfo
    {
        public ButtonCategoryType _type;
        public ToolStripButton    _btn;
        public int                _numSubButtons;

        public ButtonItemInfo(ButtonCategoryType type, ToolStripButton btn, int numSubButtons)
        {
            _type = type;
            _btn = btn;
            _numSubButtons = numSubButtons;
        }
    }
}
