/*
 * Keeps a map from command IDs to menu items. Clicks are routed to the domain controller by ID,
 * and the items' enabled and checked states follow the controller's command definitions. Each
 * item's Tag holds its ID, which the click handler reads back. Status is refreshed whenever the
 * domain controller raises AskToUpdateControlStatus, or when UpdateCommandStatus is called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Utility;


namespace valsaVia.App
{
    class AppMenuItemController
    {
        private Dictionary<UICommandID, ToolStripMenuItem> _vMenuItems;
         private IDomainController _domainController;

         public AppMenuItemController(IDomainController domainController)
        {
            _vMenuItems = new Dictionary<UICommandID, ToolStripMenuItem>();

            _domainController = domainController;
            _domainController.AskToUpdateControlStatus += _domainController_AskToUpdateControlStatus;
        }

        #region public methods
        /// <summary>
        /// Null items are ignored. Registering an ID again replaces the mapped item used for status
        /// updates.
        /// </summary>
        public void AddItem(UICommandID id, ToolStripMenuItem menuItem)
        {
            if (menuItem == null)
            {
                return;
            }

            if (_vMenuItems.ContainsKey(id))
            {
                _vMenuItems[id] = menuItem;
            }
            else
            {
                _vMenuItems.Add(id, menuItem);
            }

            // also register the event handler and pass the id for later's use.
            menuItem.Click += new EventHandler(menuItem_Click);
            // menuItem_Click casts this Tag back to UICommandID, so the Tag must not hold anything
            // else.
            menuItem.Tag = id;
        }

        public void UpdateCommandStatus()
        {
            var vCommands = _domainController.GetCommands();

            // Commands with no registered menu item are skipped, and registered items with no
            // matching command keep their current state.
            foreach (var item in vCommands)
            {
                UICommandID id = item.Key;
                CommandDef cmd = item.Value;

                if (_vMenuItems.ContainsKey(id))
                {
                    ToolStripMenuItem menu = _vMenuItems[id];
                    SetMenuItemStatus(menu, cmd);
                }
            }
        }

        #endregion

        #region event handlers
        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UICommandID id = (UICommandID)(sender as ToolStripMenuItem).Tag;
                _domainController.DoAction(id);
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        private void _domainController_AskToUpdateControlStatus(object sender, EventArgs e)
        {

            try
            {
                UpdateCommandStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
        #region private methods
        private void SetMenuItemStatus(ToolStripMenuItem menu, CommandDef cmd)
        {
            if (menu == null || cmd == null)
            {
                return;
            }

            menu.Enabled = cmd.IsEnabled;
            // Checked is written only for checkable commands, so a plain command never clears a
            // check set elsewhere.
            if (cmd.IsCheckable)
            {
                menu.Checked = cmd.IsChecked;
            }
        }
        #endregion
    }


}
