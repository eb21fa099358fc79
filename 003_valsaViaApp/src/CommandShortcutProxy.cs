/*
 * Registers menu items as named commands with their default shortcut keys and keeps the menus'
 * shortcuts in step with the shortcut list held by the domain controller. SynchronizeWithSettings
 * hands the registered defaults to the domain controller, then applies the controller's current
 * shortcuts to the menu items, looking each item up by command name. The same UI update runs again
 * whenever the domain controller raises AskToUpdateControlStatus. The registered list, with
 * display texts built from each item's menu path, is exposed through CommandShortcuts.
 */
using System.Collections.Generic;
using valsaVia.Domain;
using System;
using valsaVia.Utility;
using valsaVia.Interface;
using System.Windows.Forms;
using System.Text;

namespace valsaVia.App
{
    class CommandShortcutProxy
    {
        /// <summary>
        /// Keys recorded at registration. Later changes to a menu item's ShortcutKeys do not alter
        /// these entries, which is what lets them serve as defaults.
        /// </summary>
        private List<CommandShortcut> _vCommandsDefault;
        /// <summary>
        /// Lookup by command name, used when applying stored shortcuts.
        /// </summary>
        private Dictionary<string, ToolStripMenuItem> _vDictCommands;
        private IDomainController _domainController;

        public CommandShortcutProxy(IDomainController domainController)
        {
            _domainController = domainController;
            _domainController.AskToUpdateControlStatus += _domainController_AskToUpdateControlStatus;

            _vCommandsDefault = new List<CommandShortcut>();
            _vDictCommands = new Dictionary<string, ToolStripMenuItem>();
        }

        #region public methods
        /// <summary>
        /// Display text is taken from the menu path at the moment of registration, so items should
        /// already sit in their menus. Names must be unique: a repeated name makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public void AddItem(ToolStripMenuItem menuItem, string name , Keys shortcutKey)
        {
            if (menuItem != null)
            {
                CommandShortcut item = new CommandShortcut();
                item.Name = name;
                item.Text = ConstructDisplayText(menuItem);
                item.MenuItem = menuItem;
                item.ShortcutKey = shortcutKey;

                _vCommandsDefault.Add(item);

                // save also in the dictionary.
                _vDictCommands.Add(name, menuItem);
            }
        }

        public void AddItem(ToolStripMenuItem menuItem, string name, string strShortcutKey)
        {
            // Parses the key text first; how text that cannot be parsed is handled is up to
            // ShortcutKeyHelper.
            Keys keys = ShortcutKeyHelper.ParseShortcutKey(strShortcutKey);
            AddItem(menuItem, name, keys);
        }

        /// <summary>
        /// Uses the item's ShortcutKeys at the time of the call as its default.
        /// </summary>
        public void AddItem(ToolStripMenuItem menuItem, string name)
        {
            if (menuItem != null)
            {
                AddItem(menuItem, name, menuItem.ShortcutKeys);
            }
        }

        public void SynchronizeWithSettings()
        {
            // save default keys first for restore.
            SetDefaultShortcutKeys();

            // then set with curren setting, it may change the default keys.
            UpdateUIWithShortcutKeys();
        }

        public void UpdateUIWithShortcutKeys()
        {
            // A null list means there is nothing to apply, and the menus keep their keys.
            List<CommandShortcutDef> vShortcuts = _domainController.GetShortcuts();
            if (vShortcuts == null)
            {
                return;
            }

            foreach (CommandShortcutDef def in vShortcuts)
            {
                try
                {
                    string name = def.CommandName;

                    // A name with no registered item gives null, which SetShortcutForMenuItem
                    // ignores.
                    ToolStripMenuItem menuItem = GetMenuItem(name);
                    SetShortcutForMenuItem(menuItem, def.ShortcutKey);
                }
                catch (Exception ex)
                {
                    // to avoid that a wrong shortcut key breaks the whole process.
                    string strKey = ShortcutKeyHelper.GetShortcutKeyString(def.ShortcutKey);
                    string strMsg = string.Format(Properties.Resources.CommandShortcutProxy_ErrKey, strKey);
                    LogHelper.GetLogger().ShowError(strMsg, ex);                     
                }
                
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<CommandShortcut> CommandShortcuts
        {
            get
            {
                return _vCommandsDefault;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Walks up the OwnerItem chain and joins the texts from the top down with dots. For
        /// example, an item Copy under Edit yields Edit.Copy. The walk stops at the first owner
        /// that is not a ToolStripMenuItem, such as the menu strip itself.
        /// </summary>
        private string ConstructDisplayText(ToolStripMenuItem menuItem)
        {
            string str;
            List<string> vItems = new List<string>();

            while (menuItem != null)
            {
                str = menuItem.Text;
                vItems.Add(str);

                menuItem = menuItem.OwnerItem as ToolStripMenuItem;
            }

            StringBuilder buf = new StringBuilder();
            for (int i = vItems.Count - 1; i >= 0; i--)
            {
                buf.Append(vItems[i]);
                if (i > 0)
                {
                    buf.Append(".");
                }
            }

            return buf.ToString();
        }

        private void SetDefaultShortcutKeys()
        {
            List<CommandShortcutDef> vDefaults = GetDefaultShortcuts();
            _domainController.SetDefaultShortcuts(vDefaults);            
        }

        /// <summary>
        /// Builds new definitions from the registered defaults, in registration order.
        /// </summary>
        private List<CommandShortcutDef> GetDefaultShortcuts()
        {
            List<CommandShortcutDef> vItems = new List<CommandShortcutDef>();

            foreach (CommandShortcut shortcut in _vCommandsDefault)
            {
                CommandShortcutDef item = new CommandShortcutDef();
                item.CommandName = shortcut.Name;
                item.CommandText = shortcut.Text;
                item.ShortcutKey = shortcut.ShortcutKey;
                vItems.Add(item);
            }

            return vItems;
        }

        private ToolStripMenuItem GetMenuItem(string name)
        {
            ToolStripMenuItem menuItem = null;
            if (_vDictCommands.ContainsKey(name))
            {
                menuItem = _vDictCommands[name];
            }

            return menuItem;
        }

        private void SetShortcutForMenuItem(ToolStripMenuItem menuItem, Keys keys)
        {
            if (menuItem == null)
            {
                return;
            }

            // Unchanged keys are left alone, so the display string is not rewritten. The WinForms
            // ShortcutKeys setter throws for a key combination it rejects;
            // UpdateUIWithShortcutKeys catches that for each entry.
            if (menuItem.ShortcutKeys != keys)
            {
                menuItem.ShortcutKeys = keys;

                //set it explicitly as the property above doesn't really change the UI status.
                menuItem.ShortcutKeyDisplayString = ShortcutKeyHelper.GetShortcutKeyString(keys);
            }
        }
  
        #endregion

        #region event handlers
        private void _domainController_AskToUpdateControlStatus(object sender, EventArgs e)
        {
            try
            {
                UpdateUIWithShortcutKeys();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }
}
