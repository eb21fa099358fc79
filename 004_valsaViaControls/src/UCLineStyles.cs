/*
 * Presents LineStyleGalleryItem objects in a read-only, single-selection DataGridView, where the
 * first column shows each item's line style drawn as a sample and the second shows its name. The
 * grid is bound through _bindingSource to the BindingList _lines, so adding, swapping or removing
 * entries in _lines shows up as rows. SetData fills _lines with copies of the caller's items and
 * sizes the rows to the thickest line; GetData copies them back out. Enter, Delete and
 * double-click do not change the data themselves; they raise AskToEditCurrentItem or
 * AskToDeleteCurrentItem for the host. Column widths are recomputed on Load and Resize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
	public class UCLineStyles : System.Windows.Forms.UserControl
	{
	    /// <summary>
	    /// Indices of the two columns, in the order InitGrid adds them; ColumnItem is the column
	    /// painted by hand in _gridItems_CellPainting.
	    /// </summary>
	    private const int ColumnItem = 0;
	    private const int ColumnName = 1;

        /// <summary>
        /// Added above and below the thickest line when DetermineItemHeight works out the row
        /// height.
        /// </summary>
        private const int ItemVerticalPadding = 4;

        /// <summary>
        /// Taken off both the left and the right of the cell before the sample line is drawn.
        /// </summary>
        private const int ItemHorizontalPadding = 5;

        /// <summary>
        /// Floor for the row height, so rows of thin lines still get 32 pixels.
        /// </summary>
        private const int ItemMinHeight = 32;

		public event System.EventHandler CurrentItemChanged;
        /// <summary>
        /// Raised by the Delete key; the control removes nothing itself, and RemoveCurrentItem is
        /// the public way to drop the current row.
        /// </summary>
        public event System.EventHandler AskToDeleteCurrentItem;
        /// <summary>
        /// Raised by Enter or by a double-click on a data row.
        /// </summary>
        public event System.EventHandler AskToEditCurrentItem;

        private bool _showName = true;
        private bool _showHeader = true;

        public bool ShowName
        {
            get
            {
                return _showName;
            }
            set
            {
                // Only stored here; the name column is shown or hidden the next time
                // SetColumnWidth runs, on Load or Resize.
                _showName = value;

            }
        }

        public bool ShowHeader
        {
            get
            {
                return _showHeader;
            }
            set
            {
                _showHeader = value;
                // Unlike ShowName, header visibility is applied to the grid at once.
                _gridItems.ColumnHeadersVisible = _showHeader;
            }
        }

        public int ItemCount
        {
            get
            {
                if (_lines != null)
                {
                    return _lines.Count;
                }
                return 0;
            }
        }


		/// <summary>
		/// Working list owned by the control; SetData and GetData copy items through CopyFrom, so
		/// callers never hold these objects.
		/// </summary>
		private BindingList<LineStyleGalleryItem> _lines;
		private BindingSource _bindingSource;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.DataGridView _gridItems;
        private BindingSource bindingSource;

		public UCLineStyles()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // The list and the binding source have to exist before InitGrid binds the grid to
            // _bindingSource.
            _lines = new BindingList<LineStyleGalleryItem>();
            _bindingSource = new BindingSource();
            _bindingSource.DataSource = _lines;
			InitGrid();
		}

        private void InitGrid()
		{
			// With automatic columns off, the grid has only the two columns added below, in the
			// order ColumnItem and ColumnName expect.
			_gridItems.AutoGenerateColumns = false;

			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.HeaderText = Resources.UCLineStyles_ColLine;
				// Bound to the item's Data property, but _gridItems_CellPainting draws this column
				// itself and marks the paint as handled.
				column.DataPropertyName = "Data";
				_gridItems.Columns.Add(column);
			}

			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = Resources.UCLineStyles_ColName;
                column.DataPropertyName = "Name";
				_gridItems.Columns.Add(column);
			}

			_gridItems.DataSource = _bindingSource;
		}

        private void InitDataSource()
        {
        }

        private BindingList<LineStyleGalleryItem> Data
        {
            get
            {
                return _lines;
            }
            set
            {
                // Replacing the list re-points both the binding source and the grid at the new
                // one.
                _lines = value;
                _bindingSource.DataSource = _lines;
				_gridItems.DataSource = _bindingSource;
            }
        }
		
		public void SetData(List<LineStyleGalleryItem> vItems)
		{
            // The row height comes from the incoming items and is set on RowTemplate before
            // copying, so the rows created for the copied items take that height.
            DetermineRowHeight(vItems);
			CopyData(vItems, _lines);
		}
		
		public void GetData(List<LineStyleGalleryItem> vItems)
		{
			// The caller's list is cleared and receives fresh copies, so changing them later
			// leaves the grid's items untouched.
			CopyData(_lines, vItems);
		}
		
		public int CurrentItemIndex
		{
            get
            {
                // -1 means the grid has no current row, for example when it is empty.
                if (_gridItems.CurrentRow != null)
                {
                    return _gridItems.CurrentRow.Index;
                }
                return -1;
            }
            set
            {
                if (IsIndexValid(value))
                {
                    // Selecting the row and making its first cell current moves the grid's current
                    // row; out-of-range values are ignored.
                    _gridItems.Rows[value].Selected = true;
                    _gridItems.CurrentCell = _gridItems.Rows[value].Cells[ColumnItem];
                }
            }
		}

		public LineStyleGalleryItem CurrentItem
		{
            get
            {
                // The binding source's position follows the grid's current row; with an empty list
                // Current is null, and so is the result.
                return (LineStyleGalleryItem)_bindingSource.Current;
            }
		}
		
		public void RemoveCurrentItem()
		{
            // Removes the item at the binding source's position from _lines, which also removes
            // its row.
            _bindingSource.RemoveCurrent();
		}
		
		public void MoveUp()
		{
            // Index 0 and no selection (-1) fail the check below, and nothing moves.
            int index = this.CurrentItemIndex;

            if (index >= 1 )
            {
                // Swaps with the previous item; the current row follows the moved item.
                SwitchItem(index, index -1);
                this.CurrentItemIndex = index - 1;
            }
		}
		
		public void MoveDown()
		{
			int index = this.CurrentItemIndex;

            // Example with 4 items: index 1 swaps with 2 and row 2 becomes current; index 3, the
            // last one, and -1 are left alone.
            if (index >= 0 && index < this.ItemCount - 1)
            {
                SwitchItem(index, index + 1);
                this.CurrentItemIndex = index + 1;
            }
		}
		
		public void AddItem(LineStyleGalleryItem item)
		{
			// Null items are dropped; any other item is appended to _lines and appears as a new
			// last row.
			if (item == null)
			{
				return;
			}
            _lines.Add(item);
		}


        public LineStyleGalleryItem GetItem(int index)
        {
            LineStyleGalleryItem item = null;

            // Out-of-range indices give null instead of throwing, and DrawItem relies on that.
            if (IsIndexValid(index))
            {
                item = _lines[index];
            }

            return item;
        }

        public bool IsIndexValid(int index)
        {
            return index >= 0 && index < this.ItemCount;
        }

        public bool TrySetCurrentItem(int index)
        {
            bool bRet = false;

            // Clamps into range first: with 5 items, -3 becomes 0 and 9 becomes 4, and the method
            // returns true. With no items the upper clamp gives -1, which is invalid, so nothing
            // changes and it returns false.
            if (index < 0)
            {
                index = 0;
            }
            if (index >= this.ItemCount)
            {
                index = this.ItemCount - 1;
            }

            if (IsIndexValid(index))
            {
                this.CurrentItemIndex = index;
                bRet = true;
            }
            return bRet;
        }

        private void SwitchItem(int indexFrom, int indexTo)
        {
            // Both indices are checked, so a swap never happens halfway; the writes go through the
            // BindingList indexer, which notifies the bound grid of each replaced item.
            if (IsIndexValid(indexFrom) && IsIndexValid(indexTo))
            {
                LineStyleGalleryItem temp = _lines[indexFrom];
                _lines[indexFrom] = _lines[indexTo];
                _lines[indexTo] = temp;
            }
        }

		private void DrawItem(Graphics g, int index, Rectangle r)
		{
			LineStyleGalleryItem item = GetItem(index);
            // Nothing is drawn for a missing item or an item with no line style, which leaves only
            // the painted background.
            LineStyle data = (item == null) ? null : item.Data;

            if (data == null)
            {
                return;
            }

            // Shrinks the cell by 5 pixels on each side but keeps its full height: a 150-wide cell
            // at x = 0 draws its sample from x = 5, 140 wide.
            r.Inflate(-ItemHorizontalPadding, 0);

            LineStyleHelper.DrawSampleLineInRect(data, g, r);
		}


        // 将源列表项目内容拷贝到目的列表中
        private void CopyData( List<LineStyleGalleryItem> srcItems, BindingList<LineStyleGalleryItem> destItems)
        {
            // A null list on either side returns at once, without clearing the destination.
            if (srcItems == null || destItems == null)
            {
                return;
            }

            destItems.Clear();

            foreach (LineStyleGalleryItem srcItem in srcItems)
            {
                if (srcItem == null)
                {
                    continue;
                }

                // Each entry is a new object filled by CopyFrom, so source and destination never
                // share items; null entries are skipped.
                LineStyleGalleryItem destItem = new LineStyleGalleryItem();
                destItem.CopyFrom(srcItem);
                destItems.Add(destItem);
            }
        }

        // 将源列表项目内容拷贝到目的列表中
        private void CopyData(BindingList<LineStyleGalleryItem> srcItems, List<LineStyleGalleryItem> destItems)
        {
            if (srcItems == null || destItems == null)
            {
                return;
            }

            destItems.Clear();

            foreach (LineStyleGalleryItem srcItem in srcItems)
            {
                if (srcItem == null)
                {
                    continue;
                }

                // Copying out mirrors copying in, so the caller also gets independent objects.
                LineStyleGalleryItem destItem = new LineStyleGalleryItem();
                destItem.CopyFrom(srcItem);
                destItems.Add(destItem);
            }
        }


        /// <summary>
        /// 设置列的宽度
        /// </summary>
        private void SetColumnWidth()
        {
            // The vertical scroll bar's width is subtracted whether or not the bar is showing.
            int nScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            DataGridViewColumn column0 = _gridItems.Columns[ColumnItem];
            DataGridViewColumn column1 = _gridItems.Columns[ColumnName];
            int nAccumulationWidth;

            nAccumulationWidth = _gridItems.Width - nScrollBarWidth;

            column1.Visible = _showName;
            if (_showName)
            {
                // With the name column shown, the line column gets 60% and the name column the
                // rest: a grid 260 wide with a 17-pixel scroll bar leaves 243, split into
                // (int)145.8 = 145 and 98.
                int width0 = (int)(nAccumulationWidth * 0.6);
                int width1 = nAccumulationWidth - width0;
                column0.Width = width0;
                column1.Width = width1;
            }
            else
            {
                // With the name column hidden, the line column takes the whole width.
                column0.Width = nAccumulationWidth;
            }
        }

        private void DetermineRowHeight(List<LineStyleGalleryItem> vItems)
        {
            int nRowHeight = DetermineItemHeight(vItems);
            // RowTemplate affects rows created afterwards, which is why SetData calls this before
            // filling _lines.
            _gridItems.RowTemplate.Height = nRowHeight;
        }

        private int DetermineItemHeight(List<LineStyleGalleryItem> vItems)
        {
            // Starts at 0, so a null or empty list falls through to ItemMinHeight.
            double nItemHeight = 0;

            if (vItems != null)
            {
                int nCount = vItems.Count;

                for (int i = 0; i < nCount; i++)
                {
                    // The largest line thickness among all items sets the single height used for
                    // every row.
                    double nLineThickness = LineStyleHelper.GetMaxLineThickness(vItems[i].Data);
                    if (nLineThickness > nItemHeight)
                    {
                        nItemHeight = nLineThickness;
                    }
                }
            }

            // Adds 4 pixels above and below, plus 0.5 so the int cast rounds to nearest: thickness
            // 30 gives 38.5, returned as 38; thickness 10 gives 18.5, which is raised to the 32
            // minimum.
            nItemHeight = nItemHeight + ItemVerticalPadding * 2 + 0.5;

            if (nItemHeight < ItemMinHeight)
            {
                nItemHeight = ItemMinHeight;
            }

            return (int)nItemHeight;
        }


        private void FireEvent_CurrentItemChanged()
        {
            if (this.CurrentItemChanged != null)
            {
                this.CurrentItemChanged(this, new System.EventArgs());
            }
        }
        private void FireEvent_AskToDeleteCurrentItem()
        {
            if (this.AskToDeleteCurrentItem != null)
            {
                this.AskToDeleteCurrentItem(this, new EventArgs());
            }
        }
        private void FireEvent_AskToEditCurrentItem()
        {
            if (this.AskToEditCurrentItem != null)
            {
                this.AskToEditCurrentItem(this, new EventArgs());
            }
            // The host's editor is owned by the main window, which keeps the keyboard when it
            // closes; the grid takes it back, so Enter and Delete reach it again.
            _gridItems.Focus();
        }

        private void _gridItems_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Row -1 is the header row; it and any cell outside ColumnItem keep the grid's
                // default painting.
                int nRowIndex = e.RowIndex;
                if (nRowIndex < 0 || nRowIndex >= _gridItems.RowCount)
                {
                    return;
                }

                if (e.ColumnIndex != ColumnItem)
                {
                    return;
                }

                // The background is painted with selection colours, then the sample line goes over
                // it; setting Handled stops the grid from drawing the bound Data value as text.
                e.PaintBackground(e.CellBounds, true);
                Graphics g = e.Graphics;

                // Both scopes, the AutoRestoreGraphics and the ClipRegionSetter on the clip
                // bounds, are disposed once DrawItem has drawn the cell.
                using (AutoRestoreGraphics restore = new AutoRestoreGraphics(g, GraphicsQuality.Current))
                {
                    using (ClipRegionSetter clipSetter = new ClipRegionSetter(g, e.ClipBounds))
                    {
                        DrawItem(g, e.RowIndex, e.CellBounds);
                    }

                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }




        private void _gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys do nothing while there is no current row.
                if (CurrentItemIndex < 0)
                {
                    return;
                }

                Keys keys = e.KeyCode;
                switch (keys)
                {
                    case Keys.Enter:
                        {
                            // The index is read before the event is raised, so the BeginInvoke
                            // below restores the row that was current when Enter was pressed.
                            int index = CurrentItemIndex;
                            FireEvent_AskToEditCurrentItem();
                            // Mono's grid still moves to the next row after this handler (it
                            // ignores Handled), so the edited row is made current again: Delete
                            // then removes the row that was edited, not the one below it.
                            BeginInvoke(new MethodInvoker(() => CurrentItemIndex = index));
                            break;
                        }
                    case Keys.Delete:
                        {
                            // Only raises the event; removing the row is up to the host.
                            FireEvent_AskToDeleteCurrentItem();
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }

        private void _gridItems_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Double-clicks on the header row (-1) are ignored.
                if (e.RowIndex >= 0)
                {
                    FireEvent_AskToEditCurrentItem();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }

        /// <summary>
        /// Under Mono a click does not focus the grid while it is already this control's active
        /// control (after a dialog or the host's buttons took the keyboard), so the click does it
        /// and Enter and Delete reach _gridItems_KeyDown.
        /// </summary>
        private void _gridItems_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                _gridItems.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }

        private void _gridItems_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Every grid selection change, whether made by the user or through
                // CurrentItemIndex, reaches listeners as CurrentItemChanged.
                FireEvent_CurrentItemChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }


        private void UCLineStyles_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Widths are set once the control is loaded and sized, and focus goes to the grid
                // so that Enter and Delete reach _gridItems_KeyDown.
                SetColumnWidth();
                _gridItems.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }

        private void UCLineStyles_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // Before the handle exists the widths are left to UCLineStyles_Load, which sets
                // them on first show.
                if (this.IsHandleCreated)
                {
                    SetColumnWidth();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex.ToString());
            }
        }
		


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this._gridItems = new System.Windows.Forms.DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // _gridItems
            // 
            this._gridItems.AllowUserToAddRows = false;
            this._gridItems.AllowUserToDeleteRows = false;
            this._gridItems.AllowUserToOrderColumns = true;
            this._gridItems.AllowUserToResizeColumns = false;
            this._gridItems.AllowUserToResizeRows = false;
            this._gridItems.BackgroundColor = System.Drawing.Color.White;
            this._gridItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridItems.GridColor = System.Drawing.SystemColors.Control;
            this._gridItems.Location = new System.Drawing.Point(3, 3);
            this._gridItems.MultiSelect = false;
            this._gridItems.Name = "_gridItems";
            this._gridItems.ReadOnly = true;
            this._gridItems.RowHeadersVisible = false;
            this._gridItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._gridItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridItems.Size = new System.Drawing.Size(260, 268);
            this._gridItems.TabIndex = 0;
            this._gridItems.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._gridItems_CellMouseDoubleClick);
            this._gridItems.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this._gridItems_CellPainting);
            this._gridItems.SelectionChanged += new System.EventHandler(this._gridItems_SelectionChanged);
            this._gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this._gridItems_KeyDown);
            this._gridItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this._gridItems_MouseDown);
            // 
            // UCMultiLayerLines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridItems);
            this.Name = "UCMultiLayerLines";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(266, 274);
            this.Load += new System.EventHandler(this.UCLineStyles_Load);
            this.Resize += new System.EventHandler(this.UCLineStyles_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion	
	}
}
