/*
 * Gives a ribbon menu button a drop-down that holds a single hosted control. The constructor
 * builds a context menu with no image or check margin and sets it as the button's DropDownControl.
 * A derived class then passes its control to SetupHost, which wraps the control and sizes the menu
 * around it, and calls the protected Fire helpers to raise the change events.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    internal class ButtonDropDownController
    {
        protected RibbonMenuButton _btn;
        protected ContextMenuStrip _menu;
        protected ToolStripControlHost _itemHost;
        protected bool _isDataChanged;
        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        protected int _menuSpacingH = 4;
        protected int _menuSpachingV = 5;

        public ButtonDropDownController(RibbonMenuButton btn)
        {
            _btn = btn;
            _menu = new ContextMenuStrip();
            // Auto-sizing is off because UpdateMenuSize sets the menu's size from the hosted
            // control.
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;
            _btn.DropDownControl = _menu;
        }

        protected void SetupHost(System.Windows.Forms.Control control)
        {
            _menu.Items.Clear();
            _itemHost = new ToolStripControlHost(control);
            _itemHost.Margin = new Padding(-7, 0, 2, 0);
            _menu.Items.Add(_itemHost);
            UpdateMenuSize();
        }

        /// <summary>
        /// Needs SetupHost to have run first, since _itemHost is null before then. A 200 by 100
        /// host gives a 204 by 105 menu.
        /// </summary>
        protected void UpdateMenuSize()
        {
            _menu.Width = _itemHost.Width + _menuSpacingH;
            _menu.Height = _itemHost.Height + _menuSpachingV;
        }

        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }
    }
}
