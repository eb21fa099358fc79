/*
 * Lets the user edit a list of display sizes in a grid and raises DataChanged after each change
 * they make. SetData fills new DisplaySizeItem objects from the caller's list, the grid edits
 * these, and the caller's list changes only when GetData copies them back. The grid is bound to
 * the designer's item type until Load, when UpdateLengthUnitsDataBindings binds it to _data. Each
 * toolbar or grid action changes _data, moves the selection with TrySelectItem, then runs
 * SetControlStatus to enable or disable the buttons.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Resources = valsaVia.Domain.Properties.Resources;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    public partial class DisplaySizesControl : UserControl
    {
        // Event
        public event EventHandler DataChanged;

        /// <summary>
        /// The grid's column order; ValidateSizeCell relies on the name being in column 0.
        /// </summary>
        private const int ColIndex_Name = 0;
        private const int ColIndex_Width = 1;
        private const int ColIndex_Height = 2;

        private BindingList<DisplaySizeItem> _data;
        /// <summary>
        /// Starts true so grid events raised while InitializeComponent builds the grid are ignored;
        /// the constructor clears it once setup is done.
        /// </summary>
        private bool _changedByCode = true;

        public DisplaySizesControl()
        {
            InitializeComponent();
            InitMembers();
            _changedByCode = false;
        }

        private void InitMembers()
        {
            _data = new BindingList<DisplaySizeItem>();
            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
        }

        /// <summary>
        /// A null argument is ignored and the current rows stay. Otherwise the list is cleared and
        /// refilled in the same BindingList, so a grid that is already bound sees the change.
        /// </summary>
        public void SetData(DisplaySizes data)
        {
            if (data != null)
            {
                _data.Clear();
                foreach (DisplaySize item in data)
                {
                    DisplaySizeItem itemData = new DisplaySizeItem();
                    itemData.CopyFrom(item);
                    _data.Add(itemData);
                }
            }
        }

        /// <summary>
        /// Clears the target list before copying back, so rows deleted in the grid disappear from
        /// it too.
        /// </summary>
        public void GetData(DisplaySizes data)
        {
            if (data != null)
            {
                data.Clear();
                foreach (DisplaySizeItem item in _data)
                {
                    DisplaySize newItem = new DisplaySize();
                    newItem.CopyFrom(item);
                    data.AddItem(newItem);
                }
            }
        }

        /// <summary>
        /// -1 when the grid has no current row, for example when it is empty.
        /// </summary>
        int CurrentIndex
        {
            get
            {
                if (_gridSizes.CurrentRow != null)
                {
                    return _gridSizes.CurrentRow.Index;
                }
                return -1;
            }
        }

        int Count
        {
            get
            {
                return _data.Count;
            }
        }

        /// <summary>
        /// The designer binds to the type only, which gives the columns; this binds the real list,
        /// so rows added by SetData before Load show up here.
        /// </summary>
        void UpdateLengthUnitsDataBindings()
        {
            _gridSizes.SuspendLayout();
            try
            {
                _bindingSource.DataSource = _data;
                _gridSizes.DataSource = _bindingSource;
            }
            finally
            {
                _gridSizes.ResumeLayout();
            }
        }

        /// <summary>
        /// Example: with 3 rows and row 0 current, Down and Delete are enabled and Up is not; with
        /// row 2 current, Down is disabled.
        /// </summary>
        void SetControlStatus()
        {
            int index = CurrentIndex;
            int count = Count;
            _btnMoveDown.Enabled = (index < count - 1);
            _btnMoveUp.Enabled = (index > 0);
            _btnDelete.Enabled = (index >= 0 && index < count);
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        bool IsIndexValid(int index)
        {
            return (index >= 0 && index < Count);
        }

        /// <summary>
        /// Clamps the index into range, so after deleting the last of 3 rows at index 2 it selects
        /// index 1; does nothing when the list is empty.
        /// </summary>
        private void TrySelectItem(int index)
        {
            int count = Count;
            if (count <= 0)
            {
                return;
            }

            if (index >= count)
            {
                index = count - 1;
            }

            if (index < 0)
            {
                index = 0;
            }

            // Moving Position changes the current row. The selection is reset only when that row
            // is not already selected.
            _bindingSource.Position = index;            
            if (!_gridSizes.Rows[index].Selected)
            {
                this._gridSizes.ClearSelection();
                this._gridSizes.Rows[index].Selected = true;
            }
        }

        #region Events

        /// <summary>
        /// Throws away all edits and loads the system display sizes in their place.
        /// </summary>
        private void _btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                DisplaySizes displaySizes = new DisplaySizes();
                DisplaySizeHelper.InitWithSystemDisplaySizes(displaySizes);
                this.SetData(displaySizes);
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        private void DisplaySizesControl_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateLengthUnitsDataBindings();
                SetControlStatus();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Adds through the binding source, which is bound to _data after Load. The new row is
        /// last, at Count - 1. Its name cell is then put into edit mode so the user can type a name
        /// at once.
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                DisplaySizeItem item = new DisplaySizeItem();
                item.Name = Resources.DisplaySizesControl_NewItemName;
                item.Width = 1200;
                item.Height = 800;

                _bindingSource.Add(item);

                int newIndex = Count - 1;
                _gridSizes.ClearSelection();
                _bindingSource.Position = newIndex;
                _gridSizes[0, newIndex].Selected = true;
                _gridSizes.BeginEdit(true);

                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// The row that moves into the deleted index, or the new last row, becomes selected.
        /// </summary>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int index = CurrentIndex;
                if (IsIndexValid(index))
                {
                    _data.RemoveAt(index);
                    TrySelectItem(index);

                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Swaps the current row with the one above, then selects index2 so the moved item stays
        /// selected; from row 2 it swaps with row 1 and selects 1. On the first row
        /// IsIndexValid(-1) fails and nothing happens.
        /// </summary>
        private void _btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index1 = CurrentIndex;
                int index2 = index1 - 1;
                if (IsIndexValid(index1) && IsIndexValid(index2))
                {
                    DisplaySizeItem temp = _data[index1];
                    _data[index1] = _data[index2];
                    _data[index2] = temp;

                    TrySelectItem(index2);

                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Mirror of move up; on the last row index2 equals Count, so nothing happens.
        /// </summary>
        private void _btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index1 = CurrentIndex;
                int index2 = index1 + 1;
                if (IsIndexValid(index1) && IsIndexValid(index2))
                {
                    DisplaySizeItem temp = _data[index1];
                    _data[index1] = _data[index2];
                    _data[index2] = temp;

                    TrySelectItem(index2);

                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Only refreshes the buttons; a selection change alone is not a data change.
        /// </summary>
        private void _gridSizes_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (_changedByCode)
                {
                    return;
                }

                SetControlStatus();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// A committed cell edit both refreshes the buttons and reports the change to listeners.
        /// </summary>
        private void _gridSizes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_changedByCode)
                {
                    return;
                }

                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        private void _gridSizes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ValidateSizeCell(_gridSizes, e);
        }

        /// <summary>
        /// Checks a cell of a sizes grid (name in the first column, numbers after it); the paper
        /// sizes grid checks its cells the same way.
        /// </summary>
        internal static void ValidateSizeCell(DataGridView grid, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;
                int colIndex = e.ColumnIndex;
                // Negative indexes mean a header cell, which holds no data to check.
                if (rowIndex < 0 || colIndex < 0)
                {
                    return;
                }

                string text = Convert.ToString(e.FormattedValue);
                // The header text is passed so the validation message can name the column.
                string colName = grid.Columns[colIndex].HeaderText;
                if (colIndex == ColIndex_Name)
                {
                    if (!UtilValidation.ValidateNonEmptyTextInput(text, colName))
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Every column after the name must hold a number greater than 0.
                    if (!UtilValidation.ValidateNumericFieldGreaterThan(text, 0, colName))
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
                // If the check itself throws, the edit is still refused, so no unchecked value is
                // committed.
                e.Cancel = true;
            }
        }

        #endregion
    }
}
