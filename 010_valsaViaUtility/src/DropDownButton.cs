using System;
using System.Windows.Forms;
using System.ComponentModel;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// DropDownButton is a user control derived from RibbonMenuButton which can show a drop down panel
    /// This class handles the DataChanged event from the drop down panel
    /// </summary>
    public class DropDownButton : RibbonMenuButton
    {
        //the drop down menu - the permetner of the drop down control which will show the control we want to show
        private ContextMenuStrip _menu = null;

        //the host for the drop down control
        private ToolStripControlHost _contentHost = null;

        //is the data inside the drop down control changed
        private bool _bDataChanged;

        private IDropDownContent _contentControl;

        /// <summary>
        /// Event of Transient data changed
        /// </summary>
        public event EventHandler TransientDataChanged;

        /// <summary>
        /// Event of Current data changed
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Event of closing the drop down without data change
        /// </summary>
        public event EventHandler DataUnchanged;

        private Padding _menuPadding;

        public DropDownButton()
        {
            _menu = new ContextMenuStrip();
            // AutoSize is off so the size set by UpdateMenuSize is kept. The margins are hidden so
            // the hosted control alone fills the menu.
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;

            // The padding is also kept in a field because UpdateMenuSize adds it to the content
            // size.
            _menuPadding = new Padding(Constants.DefaultPadding);
            _menu.Padding = _menuPadding;
        }

        /// <summary>
        /// The handler for OnDropDownControlOpening event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDropDownControlOpening(object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// The handler for OnDropDownControlClosed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDropDownControlClosed(object sender,
            ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                // The base handler runs first. After it, exactly one of DataChanged or
                // DataUnchanged fires for each close.
                base.OnDropDownControlClosed(sender, e);

                if (_bDataChanged)
                {
                    FireEvent_DataChanged();
                }
                else
                {   //even we didn't change the data, maybe some other buttons has called this handler.
                    //so we can't guarantee the originally data becomes invalid
                    FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // The flag is reset after every close, even if a handler threw, so the next opening
            // starts unchanged.
            _bDataChanged = false;
        }

        /// <summary>
        /// Set the drop down content - this method will create the drop down menu with
        /// the content user want to show in the drop down panel
        /// </summary>
        /// <param name="content"></param>
        public void SetContentControl(IDropDownContent content)
        {
            if (content == null)
            {
                return;
            }

            _contentControl = content;
            _contentControl.DataChanged += new EventHandler(OnDataChanged);
            _contentControl.AskForClose += new AskToCloseEventHandler(OnAskForClose);
            // The menu is filled with the content before it is handed over as DropDownControl.
            SetMenuItems();

            DropDownControl = _menu;
        }

        /// <summary>
        /// the padding around the control we want to show in the 
        /// drop down panel
        /// </summary>
        public Padding MenuPadding
        {
            get
            {
                return _menu.Padding;
            }
            set
            {
                // The menu size is not recalculated here. New padding affects the size only when
                // SetContentControl runs again.
                _menuPadding = value;
                _menu.Padding = _menuPadding;
            }
        }

        /// <summary>
        /// Get the temp data inside the drop down control, maybe not confirmed by user yet
        /// </summary>
        public virtual object TransientData
        {
            get
            {
                // Returns null when no content has been set.
                object data = null;
                if (_contentControl != null)
                {
                    data = _contentControl.TransientData;
                }

                return data;
            }
        }

        /// <summary>
        /// Get the confirmed data inside the drop down control
        /// </summary>
        public virtual object CurrentData
        {
            get
            {
                object data = null;
                if (_contentControl != null)
                {
                    data = _contentControl.CurrentData;
                }
                return data;
            }
            set
            {
                // Setting this with no content does nothing.
                if (_contentControl != null)
                {
                    _contentControl.CurrentData = value;
                }
            }
        }
        
        /// <summary>
        /// Set the drop down panel content - in this case, we use the content user passed in
        /// </summary>
        private void SetMenuItems()
        {
            Control control = _contentControl as Control;
            // Content that is not a Control cannot be hosted, and the menu then keeps its previous
            // items.
            if (control == null)
            {
                return;
            }

            // The menu is cleared first so it holds a single host.
            _menu.Items.Clear();
            _contentHost = new ToolStripControlHost(control);
            _menu.Items.Add(_contentHost);
            _contentHost.BackColor = control.BackColor;
            _menu.BackColor = control.BackColor;

            UpdateMenuSize();
        }

        /// <summary>
        /// Update the menu size - consider the padding
        /// </summary>
        private void UpdateMenuSize()
        {
            // For example, 200 by 100 content with a padding of 4 on every side gives a 208 by 108
            // menu.
            _menu.Width = _contentHost.Width + _menuPadding.Left + _menuPadding.Right;
            _menu.Height = _contentHost.Height + _menuPadding.Top + _menuPadding.Bottom;
        }

        #region Event Handlers

        //data changed handler from drop down control
        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                //make sure we're not calling this handler
                //before the control is initialized
                if (!this.IsHandleCreated)
                {
                    // Changes raised before the handle exists, such as while the content
                    // initialises, do not mark the data as changed.
                    return;
                }

                //Mark the data has changed
                _bDataChanged = true;

                //Fire event - transient data changed
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        //ask to close event handler from drop down control
        private void OnAskForClose(object sender, AskToCloseEventArgs e)
        {
            try
            {
                //Close the drop down button
                _menu.Close();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region fire events

        /// <summary>
        /// Fire TransientDataChanged event
        /// </summary>
        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fire DataChanged event
        /// </summary>
        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fire DataUnchanged event
        /// </summary>
        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }

        #endregion
    }
}
