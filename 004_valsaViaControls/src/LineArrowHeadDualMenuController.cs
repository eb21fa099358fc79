#region Using Directives

using valsaVia.Document;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Controls.Properties;
using valsaVia.Render;
using valsaVia.Utility;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace valsaVia.Controls
{
    /// <summary>
    /// Ribbon drop-down with two submenus, one for each line end, plus a "no arrows" item. Each
    /// submenu is driven by its own LineArrowHeadMenuItemsController. This class merges their
    /// events into one stream and records in LastChangedProperty which end the latest change
    /// concerns.
    /// </summary>
    public class LineArrowHeadDualMenuController : ButtonMenuController,IDisposable
    {
        #region Private Members

        private ToolStripMenuItem _menuItemStartArrow;
        private ToolStripMenuItem _menuItemEndArrow;
        private ToolStripMenuItem _menuItemNoArrows;
        private ToolStripSeparator _menuItemSeparator;

        private LineArrowHeadMenuItemsController _startArrowMenuController;
        private LineArrowHeadMenuItemsController _endArrowMenuController;

        /// <summary>
        /// Set just before DataChanged or TransientDataChanged is raised, so handlers of those
        /// events can read which arrowheads changed. DataUnchanged leaves it as it was.
        /// </summary>
        private ShapeElementaryPropertyType _lastChangedProperty;

        //This flag will be set to True after Dispose is called.
        bool _disposed;
        #endregion

        ///////////////////////////////////////////////////////////////////
        //Constructor/Desctructor
        ///////////////////////////////////////////////////////////////////
        #region Constructor/Desctructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LineArrowHeadDualMenuController"/> class.
        /// </summary>
        /// <param name="btn">The BTN.</param>
        /// <param name="menu">The menu.</param>
        public LineArrowHeadDualMenuController(RibbonMenuButton btn,ContextMenuStrip menu):base(btn,menu)
        {
            // This must run first, because the nested controllers below are built on the
            // drop-downs of the submenu items created here.
            this.InitSubMenu();

            // Passing true shows the Edit item and its separator in each submenu.
            _startArrowMenuController = new LineArrowHeadMenuItemsController(_menuItemStartArrow.DropDown,
                LineArrowHeadType.StartType, true);
            // Both nested controllers share the same three handlers. The handlers tell them apart
            // by sender, and the nested controller always passes itself as sender.
            _startArrowMenuController.DataChanged += OnDataChanged;
            _startArrowMenuController.DataUnchanged += OnDataUnchanged;
            _startArrowMenuController.TransientDataChanged += OnTransientDataChanged;

            _endArrowMenuController = new LineArrowHeadMenuItemsController(_menuItemEndArrow.DropDown,
                LineArrowHeadType.EndType, true);
            _endArrowMenuController.DataChanged += OnDataChanged;
            _endArrowMenuController.DataUnchanged += OnDataUnchanged;
            _endArrowMenuController.TransientDataChanged += OnTransientDataChanged;

            // Tracks hover over the top-level items (start, end, separator, no arrows) for the
            // live preview. Each nested controller tracks hover inside its own submenu separately.
            _menuItemMonitor.Init(_menu);
            _menuItemMonitor.SelectedMenuItemChanged += _menuItemMonitor_SelectedMenuItemChanged;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LineArrowHeadDualMenuController"/> class.
        /// </summary>
        ~LineArrowHeadDualMenuController()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Protected Members
        ///////////////////////////////////////////////////////////////////
        #region Protected Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            //Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                //If disposing equals true, dispose all managed
                //and unmanaged resources.
                if (disposing)
                {
                    //Dispose managed resources.
                    if (_startArrowMenuController != null)
                    {
                        // Each field is set to null after release, so together with the _disposed
                        // check a second call releases nothing.
                        _startArrowMenuController.Dispose();
                        _startArrowMenuController = null;
                    }
                    if (_endArrowMenuController != null)
                    {
                        _endArrowMenuController.Dispose();
                        _endArrowMenuController = null;
                    }
                    if (_menuItemEndArrow != null)
                    {
                        _menuItemEndArrow.Dispose();
                        _menuItemEndArrow = null;
                    }
                }

                _disposed = true;
            }
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Public Methods
        ///////////////////////////////////////////////////////////////////
        #region Public Methods

        /// <summary>
        /// Inits the specified dialog factory.
        /// </summary>
        /// <param name="dialogFactory">The dialog factory.</param>
        /// <param name="picDoc">The pic doc.</param>
        /// <param name="arrows">The arrows.</param>
        public void Init(IDialogFactory dialogFactory,IPicDocument picDoc, IStyleItemCollection arrows)
        {
            // Both ends get the same arrow collection, so the two submenus list the same entries
            // in the same order. Each nested Init already rebuilds its submenu, and SetMenuItems
            // below rebuilds both again.
            _startArrowMenuController.Init(dialogFactory, picDoc, arrows);
            _endArrowMenuController.Init(dialogFactory, picDoc, arrows);

            this.SetMenuItems();
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="startArrow">The start arrow.</param>
        /// <param name="endArrow">The end arrow.</param>
        /// <param name="previewLineColor">Color of the preview line.</param>
        public void SetData(LineArrowHead startArrow,LineArrowHead endArrow,SimpleColor previewLineColor)
        {
            // The values are copied into each nested controller, which also resets its transient
            // arrow to match. Later changes to the caller's objects do not reach the menus.
            _startArrowMenuController.SetData(startArrow,previewLineColor);
            _endArrowMenuController.SetData(endArrow, previewLineColor);
        }

        /// <summary>
        /// Gets the current start arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetCurrentStartArrow(LineArrowHead data)
        {
            // Copies into the caller's object rather than handing out the internal instance, so
            // the caller cannot alter the controller's state. A null argument is ignored.
            if(data != null)
            {
                data.CopyFrom(_startArrowMenuController.CurrentData);
            }
        }

        /// <summary>
        /// Gets the current end arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetCurrentEndArrow(LineArrowHead data)
        {
            if(data != null)
            {
                data.CopyFrom(_endArrowMenuController.CurrentData);
            }
        }

        /// <summary>
        /// Gets the transient start arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetTransientStartArrow(LineArrowHead data)
        {
            // The transient arrow is the hover preview. It equals the current arrow whenever no
            // preview is active.
            if(data != null)
            {
                data.CopyFrom(_startArrowMenuController.TransientData);
            }
        }

        /// <summary>
        /// Gets the transient end arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetTransientEndArrow(LineArrowHead data)
        {
            if(data != null)
            {
                data.CopyFrom(_endArrowMenuController.TransientData);
            }
        }

        /// <summary>
        /// Updates the arrow menu.
        /// </summary>
        public void UpdateArrowMenu()
        {
            _startArrowMenuController.UpdateMenu();
            _endArrowMenuController.UpdateMenu();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Only the change marker is reset; the arrow data in both submenus is kept.
            _lastChangedProperty = ShapeElementaryPropertyType.None;
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Public Properties
        ///////////////////////////////////////////////////////////////////
        #region Public Properties

        /// <summary>
        /// Gets the last changed property.
        /// </summary>
        /// <value>The last changed property.</value>
        public ShapeElementaryPropertyType LastChangedProperty
        {
            get{return _lastChangedProperty;}
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Overrides of ButtonMenuController
        ///////////////////////////////////////////////////////////////////
        #region Overrides of ButtonMenuController

        /// <summary>
        /// Sets the menu items.
        /// </summary>
        protected override void SetMenuItems()
        {
            // Rebuilds both submenus from the collections given to Init. Without a collection each
            // submenu holds only the empty entry, the separator and Edit.
            this.UpdateArrowMenu();
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Private Methods
        ///////////////////////////////////////////////////////////////////
        #region Private Methods

        private void InitSubMenu()
        {
            // The start and end items share the Closed and Opening handlers, which tell the two
            // drop-downs apart by sender.
            _menuItemStartArrow = new ToolStripMenuItem();
            _menuItemStartArrow.Text = Resources.LineArrowHeadDualMenuController_StartArrowHead;
            _menuItemStartArrow.Image = Resources.LineArrow_Left;
            _menuItemStartArrow.DropDown.Closed +=DropDown_Closed;
            _menuItemStartArrow.DropDown.Opening +=DropDown_Opening;
            
            _menuItemEndArrow = new ToolStripMenuItem();
            _menuItemEndArrow.Text = Resources.LineArrowHeadDualMenuController_EndArrowHead;
            _menuItemEndArrow.Image = Resources.LineArrow_Right;
            _menuItemEndArrow.DropDown.Closed +=DropDown_Closed;
            _menuItemEndArrow.DropDown.Opening +=DropDown_Opening;

            _menuItemSeparator = new ToolStripSeparator();

            _menuItemNoArrows = new ToolStripMenuItem();
            _menuItemNoArrows.Text = Resources.LineArrowHeadDualMenuController_NoArrows;
            _menuItemNoArrows.Image = Resources.NoLineArrows;
            _menuItemNoArrows.Click +=_menuItemNoArrows_Click;

            // Existing items are cleared so the four items below are the menu's only content, in
            // this order: start, end, separator, no arrows. The hover handler resolves top-level
            // items by their index in this menu.
            UtilUI.ClearMenuItems(_menu.Items);
            _menu.Items.AddRange(new ToolStripItem[] {_menuItemStartArrow, _menuItemEndArrow,_menuItemSeparator,_menuItemNoArrows});

            //We must tell the drop down NOT to display the image margins.  This elminates the odd artifacts that appear
            //when we perform drawing using the graphics object.
            UtilUI.SetShowImageMarginForDropDown(_menuItemStartArrow,false);
            UtilUI.SetShowImageMarginForDropDown(_menuItemEndArrow,false);
            UtilUI.SetShowImageMarginForDropDown(_menuItemNoArrows, false);
        }

        /// <summary>
        /// Maps the object that raised a change to the marker exposed by LastChangedProperty. The
        /// no-arrows case is reached through _menuItemNoArrows_Click, which forwards the menu item
        /// as sender. Any other sender yields None.
        /// </summary>
        private void DetermineLastChangedProperty(object sender)
        {
            if(sender == _startArrowMenuController)
            {
                _lastChangedProperty = ShapeElementaryPropertyType.StartArrowHeadDataChanged;
            }
            else if(sender == _endArrowMenuController)
            {
                _lastChangedProperty = ShapeElementaryPropertyType.EndArrowHeadDataChanged;
            }
            else if(sender == _menuItemNoArrows)
            {//Unset all arrow heads
                _lastChangedProperty = ShapeElementaryPropertyType.AllArrowHeadDataChanged;
            }
            else
            {
                _lastChangedProperty = ShapeElementaryPropertyType.None;
            }
        }

        /// <summary>
        /// Handler of Event <see cref="E:TransientDataChanged"/>.
        /// </summary>
        /// <param name="sender">Class sending event</param>
        /// <param name="e">Event Parameter</param>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                // The marker is set before the event fires so handlers see the matching value.
                this.DetermineLastChangedProperty(sender);
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handler of Event <see cref="E:DataUnchanged"/>.
        /// </summary>
        /// <param name="sender">Class sending event</param>
        /// <param name="e">Event Parameter</param>
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                // The marker is not updated here, because an unchanged result says nothing about
                // which end was touched.
                FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handler of Event <see cref="E:DataChanged"/>.
        /// </summary>
        /// <param name="sender">Class sending event</param>
        /// <param name="e">Event Parameter</param>
        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                this.DetermineLastChangedProperty(sender);
                // a pick in a submenu commits the change, so closing the menu does not undo it
                _isDataChanged = true;
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only a keyboard close is handled. It drops the hover preview for that side, reports no
        /// change, and closes the whole menu, not just the submenu. Other close reasons do nothing
        /// here.
        /// </summary>
        void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                if(e.CloseReason == ToolStripDropDownCloseReason.Keyboard)
                {
                    if(sender == _menuItemStartArrow.DropDown)
                    {
                        _startArrowMenuController.SynchronizeTransientDataToCurrent();
                        FireEvent_DataUnchanged();
                        _menu.Close();
                    }
                    else if(sender == _menuItemEndArrow.DropDown)
                    {
                        _endArrowMenuController.SynchronizeTransientDataToCurrent();
                        FireEvent_DataUnchanged();
                        _menu.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Refreshes the Edit item just before the submenu shows, so it is enabled only when that
        /// end currently has an arrowhead.
        /// </summary>
        void DropDown_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if(sender == _menuItemStartArrow.DropDown)
                {
                    _startArrowMenuController.SetMenuStatus();
                }
                else if(sender == _menuItemEndArrow.DropDown)
                {
                    _endArrowMenuController.SetMenuStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Both current arrows are reset before the change is reported, so handlers that read them
        /// already see them empty. The menu item is passed as sender so the marker becomes
        /// AllArrowHeadDataChanged.
        /// </summary>
        private void _menuItemNoArrows_Click(object sender, EventArgs e)
        {
            try
            {
                _startArrowMenuController.UnsetArrow();
                _endArrowMenuController.UnsetArrow();
                OnDataChanged(sender,e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Live preview for the top-level items. Hovering "no arrows" previews both ends empty.
        /// Hovering anything else, including the start and end items themselves, puts both previews
        /// back to the current arrows. The marker is always All because both transient arrows may
        /// have changed.
        /// </summary>
        private void _menuItemMonitor_SelectedMenuItemChanged(object sender, EventArgs e)
        {
            try
            {
                int index = _menuItemMonitor.SelecteMenuItemIndex;
                ToolStripItem item = UtilUI.GetMenuItemByIndex(_menu,index);

                if(item == _menuItemNoArrows)
                {
                    _startArrowMenuController.UnsetTransientData();
                    _endArrowMenuController.UnsetTransientData();
                }
                else
                {
                    _startArrowMenuController.SynchronizeTransientDataToCurrent();
                    _endArrowMenuController.SynchronizeTransientDataToCurrent();
                }
                this._lastChangedProperty = ShapeElementaryPropertyType.AllArrowHeadDataChanged;
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //IDisposable Members
        ///////////////////////////////////////////////////////////////////
        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose of the managed and unmanaged resources.
            Dispose(true);

            //Tell the garbage collector not to call Finalize.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
