#region Using Directives

using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Windows.Forms;

#endregion

namespace valsaVia.Controls
{
    /// <summary>
    /// Drop-down whose whole menu is one list of arrowheads for a single line end. Unlike the dual
    /// controller it has no Edit item, no "no arrows" item and no change marker. Events from the
    /// inner controller are passed straight on.
    /// </summary>
    internal class LineArrowHeadSingleMenuController : ButtonMenuController,IDisposable
    {
        #region Private Members

        private LineArrowHeadMenuItemsController _arrowMenuController;

        private LineArrowHeadType _arrowType;

        //This flag will be set to True after Dispose is called.
        bool _disposed;
        #endregion

        ///////////////////////////////////////////////////////////////////
        //Constructor/Desctructor
        ///////////////////////////////////////////////////////////////////
        #region Constructor/Desctructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LineArrowHeadSingleMenuController"/> class.
        /// </summary>
        /// <param name="btn">The BTN.</param>
        /// <param name="menu">The menu.</param>
        /// <param name="arrowType">Type of the arrow.</param>
        public LineArrowHeadSingleMenuController(RibbonMenuButton btn, ContextMenuStrip menu,LineArrowHeadType arrowType):base(btn,menu)
        {
            // The type decides which end of the preview line the arrowheads are drawn on.
            _arrowType = arrowType;
            // The ContextMenuStrip itself is the parent, so the arrow items fill the top level of
            // the menu. Passing false hides the Edit item and its separator.
            _arrowMenuController = new LineArrowHeadMenuItemsController(menu, arrowType,false);
            _arrowMenuController.DataChanged += OnDataChanged;
            _arrowMenuController.DataUnchanged += OnDataUnchanged;
            _arrowMenuController.TransientDataChanged += OnTransientDataChanged;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LineArrowHeadSingleMenuController"/> class.
        /// </summary>
        ~LineArrowHeadSingleMenuController()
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
                    if(_arrowMenuController != null)
                    {
                        // The inner controller holds the previewer and the preview font. The field
                        // is set to null so a repeated call releases nothing.
                        _arrowMenuController.Dispose();
                        _arrowMenuController = null;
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
            // Init already rebuilds the menu once, and SetMenuItems rebuilds it again from the
            // same collection.
            _arrowMenuController.Init(dialogFactory,picDoc, arrows);
            this.SetMenuItems();
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="arrow">The arrow.</param>
        /// <param name="previewLineColor">Color of the preview line.</param>
        public void SetData(LineArrowHead arrow, SimpleColor previewLineColor)
        {
            // The values are copied into the inner controller, and its hover preview is reset to
            // the new current arrow.
            _arrowMenuController.SetData(arrow,previewLineColor);
        }

        /// <summary>
        /// Gets the current arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetCurrentArrow(LineArrowHead data)
        {
            // Copies into the caller's object; a null argument is ignored.
            if(data != null)
            {
                data.CopyFrom(_arrowMenuController.CurrentData);
            }
        }

        /// <summary>
        /// Gets the transient arrow.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetTransientArrow(LineArrowHead data)
        {
            if(data != null)
            {
                // Returns the hover preview, which matches the current arrow while nothing is
                // previewed.
                data.CopyFrom(_arrowMenuController.TransientData);
            }
        }

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public void UpdateMenu()
        {
            _arrowMenuController.UpdateMenu();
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
            this.UpdateMenu();
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //Private Methods
        ///////////////////////////////////////////////////////////////////
        #region Private Methods


        /// <summary>
        /// Handler of Event <see cref="E:TransientDataChanged"/>.
        /// </summary>
        /// <param name="sender">Class sending event</param>
        /// <param name="e">Event Parameter</param>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                // Forwarded unchanged so the owner can redraw its live preview. Exceptions from
                // the owner's handlers are shown here instead of passing back into the menu event.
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
                FireEvent_DataChanged();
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
