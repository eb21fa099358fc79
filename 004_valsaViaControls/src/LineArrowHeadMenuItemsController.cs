#region Using Directives

using valsaVia.Interface;
using valsaVia.Controls.Properties;
using valsaVia.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace valsaVia.Controls
{
    /// <summary>
    /// Fills one drop-down with arrowhead preview items, followed by an optional separator and Edit
    /// item. It keeps two arrows. The current arrow is committed by a click or by the Edit dialog.
    /// The transient arrow follows hover and dialog previews, and whenever no preview is active it
    /// is a copy of the current one.
    /// </summary>
    internal class LineArrowHeadMenuItemsController : IDisposable, IDataEventListener
    {
        ///////////////////////////////////////////////////////////////////
        //Private Members
        ///////////////////////////////////////////////////////////////////
        #region Private Members

        private LineArrowHeadType _arrowType = LineArrowHeadType.None;

        #region Member Variables -- containt menu item

        /// <summary>
        /// Kept across rebuilds: UpdateMenu removes these from the drop-down and adds them back
        /// after the arrow items, so they always sit at the end.
        /// </summary>
        private ToolStripMenuItem _menuItemEditArrow;
        private ToolStripSeparator _separator;
        #endregion


        #region Member Variables -- arrow item
        /// <summary>
        /// Parallel to _arrows: item i shows _arrows[i], and clicks and hover are resolved through
        /// that index.
        /// </summary>
        private List<ToolStripMenuItem> _arrowMenuItems;

        private LineArrowHeadPreviewer _previewer;
        #endregion

        ///////////////////////////////////////////////////////
        //Background Data
        #region Background Data

        private StyleItemCollection _arrows;

        /// <summary>
        /// Entries are copied into _arrows on each rebuild, so changes to this collection appear
        /// only after the next UpdateMenu.
        /// </summary>
        private IStyleItemCollection _sysArrows;

        private SelectedMenuItemMonitor _menuItemMonitor;

        private IPicDocument _picDoc;

        private IDialogFactory _dialogFactory;

        private SimpleColor _previewLineColor;

        private Font _fntItem;

        private bool _showEditOption;
        #endregion

        /// <summary>
        /// Both objects are created once and only updated through CopyFrom or Reset, so the
        /// references returned by CurrentData and TransientData stay the same.
        /// </summary>
        private LineArrowHead _currentArrow;

        private LineArrowHead _transientArrow;

        private ToolStripDropDown _menuParent;

        //This flag will be set to True after Dispose is called.
        bool _disposed;

        #endregion

        #region ++Const Data

        /// <summary>
        /// Inset of the preview inside each item. A 200 by 30 paint rectangle at the origin becomes
        /// 160 by 24, starting 20 right and 3 down.
        /// </summary>
        private int _contentPaddingX = 20;
        private int _contentPaddingY = 3;

        /// <summary>
        /// Never drawn, since the arrow items use DisplayStyle.Image and paint their own preview.
        /// </summary>
        private string _fakeMenuText = "*********";

        #endregion

       
        /// <summary>
        /// Initializes a new instance of the <see cref="LineArrowHeadMenuItemsController"/> class.
        /// </summary>
        /// <param name="menuParent">The menu parent.</param>
        /// <param name="arrowType">Type of the arrow.</param>
        /// <param name="showEditOption">if set to <c>true</c> [show edit option].</param>
        public LineArrowHeadMenuItemsController(ToolStripDropDown menuParent,LineArrowHeadType arrowType,bool showEditOption)
        {
            _menuParent = menuParent;
            _arrowType = arrowType;
            _showEditOption = showEditOption;
            // Clicks are taken from the drop-down rather than from each item, so items rebuilt by
            // UpdateMenu need no click wiring.
            _menuParent.ItemClicked +=OnMenuItem_Clicked;

            _arrows = new StyleItemCollection();
            _fntItem = new Font("Microsoft Sans Serif", 15f, FontStyle.Regular);

            _currentArrow = new LineArrowHead();
            _transientArrow = new LineArrowHead();

            // The monitor follows hover in this drop-down. It is given the arrow items on each
            // rebuild, so its index matches _arrows.
            _menuItemMonitor = new SelectedMenuItemMonitor();
            _menuItemMonitor.Init(_menuParent);
            _menuItemMonitor.SelectedMenuItemChanged +=OnSelectedArrow_Changed;

            _menuItemEditArrow = new ToolStripMenuItem(Resources.LineArrowHeadMenuItemsController_Edit);
            _menuItemEditArrow.Font = AppResources.GetInstance().MenuFont;
            _menuItemEditArrow.Visible = showEditOption;
            _separator = new ToolStripSeparator();
            _separator.Visible = showEditOption;
            _arrowMenuItems = new List<ToolStripMenuItem>();

            _previewer = new LineArrowHeadPreviewer();
            _previewLineColor = SimpleColor.Black;
        }

        /// <summary>
        /// Inits the specified dialog factory.
        /// </summary>
        /// <param name="dialogFactory">The dialog factory.</param>
        /// <param name="picDoc">The pic doc.</param>
        /// <param name="arrows">The arrows.</param>
        public void Init(IDialogFactory dialogFactory, IPicDocument picDoc, IStyleItemCollection arrows)
        {
            _dialogFactory = dialogFactory;
            _picDoc = picDoc;
            _sysArrows = arrows;
            this.UpdateMenu();
        }


        /// <summary>
        /// Finalizes an instance of the <see cref="LineArrowHeadMenuItemsController"/> class.
        /// </summary>
        ~LineArrowHeadMenuItemsController()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #region IDisposable Members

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
                    if(_previewer != null)
                    {
                        _previewer.Dispose();
                        _previewer = null;
                    }
                    if(_fntItem != null)
                    {
                        _fntItem.Dispose();
                        _fntItem = null;
                    }
                }

                _disposed = true;
            }
        }

        #region Event: TransientDataChanged
        public event EventHandler TransientDataChanged;
        #endregion

        #region Event: DataChanged
        public event EventHandler DataChanged;
        #endregion

        #region Event: DataUnchanged
        public event EventHandler DataUnchanged;

        #endregion

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public void UpdateMenu()
        {
            // Order matters here. The collection is rebuilt first because the item count comes
            // from it, then the old items are released, and the monitor is updated last with the
            // new list. Example: with three arrows from Init, the drop-down holds four arrow items
            // (the first is the empty entry), then the separator and Edit.
            this.SynchronizeArrowCollection();
            this.DisposeArrowMenuItems();
            _menuParent.Items.Clear();
            this.CreateNewArrowMenuItems();
            _menuParent.Items.AddRange(_arrowMenuItems.ToArray());
            _menuParent.Items.Add(_separator);
            _menuParent.Items.Add(_menuItemEditArrow);
            _menuItemMonitor.UpdateMenuItems(_arrowMenuItems);
        }

        /// <summary>
        /// Sets the transient data.
        /// </summary>
        /// <param name="currentData">The current data.</param>
        /// <param name="previewLineColor">Color of the preview line.</param>
        public void SetData(LineArrowHead currentData,SimpleColor previewLineColor)
        {
            // The caller's objects are copied, not kept, and the transient arrow is reset to
            // match.
            _currentArrow.CopyFrom(currentData);
            _previewLineColor.CopyFrom(previewLineColor);
            this.SynchronizeData();
        }


        /// <summary>
        /// Resets the transient data.
        /// </summary>
        public void SynchronizeTransientDataToCurrent()
        {
            this.SynchronizeData();
        }

        /// <summary>
        /// Unsets the transient data.
        /// </summary>
        public void UnsetTransientData()
        {
            // Affects the preview only. The current arrow is kept, so a later
            // SynchronizeTransientDataToCurrent restores it.
            _transientArrow.Reset();
        }

        /// <summary>
        /// Unsets the arrow.
        /// </summary>
        public void UnsetArrow()
        {
            // Resets the committed arrow and the preview together. No event is raised here; the
            // caller reports the change.
            _currentArrow.Reset();
            this.SynchronizeData();
        }

        /// <summary>
        /// Sets the status of the menu.
        /// </summary>
        public void SetMenuStatus()
        {
            _menuItemEditArrow.Enabled = _currentArrow.HasData;
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the arrow menu items.
        /// </summary>
        /// <value>The arrow menu items.</value>
        public List<ToolStripMenuItem> ArrowMenuItems
        {
            get{return _arrowMenuItems;}
        }

        /// <summary>
        /// Gets the arrow items count.
        /// </summary>
        /// <value>The arrow items count.</value>
        public int ArrowItemsCount
        {
            get{return _arrows.Count;}
        }

        /// <summary>
        /// Gets the current data.
        /// </summary>
        /// <value>The current data.</value>
        public LineArrowHead CurrentData
        {
            get{return _currentArrow;}
        }

        /// <summary>
        /// Gets the transient data.
        /// </summary>
        /// <value>The transient data.</value>
        public LineArrowHead TransientData
        {
            get{return _transientArrow;}
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Synchronizes the arrow collection.
        /// </summary>
        private void SynchronizeArrowCollection()
        {
            _arrows.Clear();

            // Entry 0 is always an empty arrowhead, so the first item previews a plain line and
            // clicking it removes the arrow on this end. Without a collection from Init it is the
            // only entry.
            StyleItem item0 = new StyleItem();
            item0.Name = "";
            item0.Data = new LineArrowHead();
            _arrows.AddItem(item0);

            if (_sysArrows != null)
            {
                foreach (StyleItem sysItem in _sysArrows)
                {
                    StyleItem nItem = new StyleItem();
                    // Copies are stored so the menu does not share entries with the collection
                    // passed to Init.
                    nItem.CopyFrom(sysItem);
                    _arrows.AddItem(nItem);
                }
            }
        }
        /// <summary>
        /// Disposes the arrow menu items.
        /// </summary>
        private void DisposeArrowMenuItems()
        {
            // The paint handler is detached before each item is released. The separator and Edit
            // item are not in this list, so they survive.
            foreach(ToolStripMenuItem item in _arrowMenuItems)
            {
                item.Paint -= OnMenuItem_Paint;
                item.Dispose();
            }
            _arrowMenuItems.Clear();
        }

        private ToolStripMenuItem CreateArrowMenuItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            // All arrow items share _fntItem, which is released by Dispose, not per item.
            item.Font = this._fntItem;
            item.Text = _fakeMenuText;
            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // the text only sizes the row; a renderer that draws it anyway draws it unseen
            item.ForeColor = Color.Transparent;
            item.Paint += OnMenuItem_Paint;
            return item;
        }

        /// <summary>
        /// Creates the new arrow menu items.
        /// </summary>
        private void CreateNewArrowMenuItems()
        {
            int count = this.ArrowItemsCount;
            for(int i=0;i<count;i++)
            {
                ToolStripMenuItem item = this.CreateArrowMenuItem();
                _arrowMenuItems.Add(item);
            }
        }

        private LineArrowHead SearchLineArrowByMenuItem(ToolStripMenuItem menuItem)
        {
            int index = this._arrowMenuItems.IndexOf(menuItem);
            return GetLineArrowFromMenuIndex(index);
        }

        /// <summary>
        /// Any index outside the collection, such as -1 for an item that is not in the list, gives
        /// null. An entry whose Data is not a LineArrowHead also gives null. Callers treat null as
        /// "not an arrow item".
        /// </summary>
        private LineArrowHead GetLineArrowFromMenuIndex(int index)
        {
            LineArrowHead arrow = null;
            if (index >= 0 && index < this._arrows.Count)
            {
                arrow = this._arrows[index].Data as LineArrowHead;
            }
            return arrow;
        }

        /// <summary>
        /// Synchronizes the data.
        /// </summary>
        private void SynchronizeData()
        {
            _transientArrow.CopyFrom(_currentArrow);
        }

        /// <summary>
        /// Edits the current arrow.
        /// </summary>
        private void EditCurrentArrow()
        {
            // The dialog receives this instance, which implements IDataEventListener. Data
            // arriving through OnDataChanged updates only the transient arrow.
            using (FormEditLineArrowHead dlg = new FormEditLineArrowHead(this))
            {
                dlg.Init(_dialogFactory, _picDoc);
                dlg.SetData(_currentArrow, this._arrowType, _previewLineColor);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // OK commits the dialog's arrow as the current one and reports a change.
                    dlg.GetData(_currentArrow);
                    this.SynchronizeData();
                    FireEvent_DataChanged();
                }
                else
                {
                    // Cancel discards any preview by copying the current arrow back. It raises
                    // TransientDataChanged so listeners redraw from the restored value.
                    this.SynchronizeData();
                    FireEvent_TransientDataChanged();
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when [menu item paint].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected void OnMenuItem_Paint(object sender, PaintEventArgs e)
        {
            // Errors while painting are only logged, whereas the click handler shows them.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                LineArrowHead arrow = this.SearchLineArrowByMenuItem(item);
                if (arrow != null)
                {
                    Graphics g = e.Graphics;
                    // the item's own bounds: the clip rectangle is only the part being repainted
                    Rectangle r = new Rectangle(Point.Empty, item.Size);
                    r.Inflate(-this._contentPaddingX, -this._contentPaddingY);
                    _previewer.DrawArrowHeadWithLine(g,r,arrow,this._arrowType);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Called when [menu item clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ToolStripItemClickedEventArgs"/> instance containing the event data.</param>
        private void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A separator yields null here, which the search below turns into "no arrow" and
                // reports as unchanged.
                ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
                if(item == _menuItemEditArrow)
                {
                    // Mono raises ItemClicked before the click that closes the menus, and that click
                    // is lost once the modal editor has taken the mouse, so the whole chain closes here.
                    ToolStripDropDown menu = _menuParent;
                    while (menu.OwnerItem != null && menu.OwnerItem.Owner is ToolStripDropDown)
                    {
                        menu = (ToolStripDropDown)menu.OwnerItem.Owner;
                    }
                    menu.Close(ToolStripDropDownCloseReason.ItemClicked);
                    this.EditCurrentArrow();
                }
                else
                {
                    LineArrowHead arrow = this.SearchLineArrowByMenuItem(item);
                    if (arrow == null)
                    {//This instance is menu parent.
                        this.SynchronizeData();
                        FireEvent_DataUnchanged();
                    }
                    else
                    {
                        // The chosen entry is copied, so later edits of the current arrow leave
                        // the menu entry as it was.
                        _currentArrow.CopyFrom(arrow);
                        this.SynchronizeData();
                        FireEvent_DataChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Hovering an arrow item previews it. A hover that resolves to no arrow item, such as the
        /// separator or Edit, restores the preview to the current arrow. Listeners are told in both
        /// cases.
        /// </summary>
        private void OnSelectedArrow_Changed(object sender, EventArgs e)
        {
            try
            {
                int index = _menuItemMonitor.SelecteMenuItemIndex;
                LineArrowHead arrow = this.GetLineArrowFromMenuIndex(index);
                if (arrow == null)
                {//This instance is menu parent.
                    this.SynchronizeData();
                }
                else
                {
                    _transientArrow.CopyFrom(arrow);
                }
                this.FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
        #endregion

        #region Event Triggers

        /// <summary>
        /// Fires the event_ data changed.
        /// </summary>
        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                this.TransientDataChanged(this,new EventArgs());
            }
        }


        /// <summary>
        /// Fires the event_ data changed.
        /// </summary>
        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                this.DataChanged(this,new EventArgs());
            }
        }

        /// <summary>
        /// Fires the event_ data unchanged.
        /// </summary>
        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                this.DataUnchanged(this, new EventArgs());
            }
        }

        #endregion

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

        #region Interface IDataEventListener

        /// <summary>
        /// Only LineArrowHeadData is handled; anything else is ignored. It changes the preview,
        /// never the current arrow.
        /// </summary>
        public void OnDataChanged(object data)
        {
            LineArrowHeadData arrowData = data as LineArrowHeadData;
            if (arrowData != null)
            {
                _transientArrow.CopyFrom(arrowData.LineArrowHead);
                FireEvent_TransientDataChanged();
            }
        }

        #endregion
    }
}
