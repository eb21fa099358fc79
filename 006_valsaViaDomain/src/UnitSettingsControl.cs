/*
 * Edits two lists of length units, one metric and one imperial, and lets the user pick which unit
 * type is the default. SetData copies the host's UnitSettings into a private copy and turns each
 * LengthUnits collection into a BindingList of LengthUnitItem. The grid is bound to whichever list
 * matches DefaultUnitType, and the detail text boxes read from and write to the grid's current
 * row. GetData turns both lists back into LengthUnits and copies the result into the host object.
 * While code writes to the controls, the _changedByCode flag makes the change handlers ignore the
 * events it raises, and user edits raise DataChanged for the host form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Document;
using valsaVia.Editor;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Native;
using valsaVia.Utility;


namespace valsaVia.Domain
{
    /// <summary>
    /// The control for editing the settings of the default units.
    /// </summary>
    internal class UnitSettingsControl : UserControl, IInputValidator
    {
        /// <summary>
        /// Wraps _cboxUnitType. Its integer item keys are LengthUnitType values cast to int, so
        /// OnDataChanged can cast CurrentItemInt straight back to the enum.
        /// </summary>
        private CustomComboDropList _dropListUnitType;

        /// <summary>
        /// Editable copy of the metric units. Edits here reach _data only when GetData calls
        /// CopyUnitItemsTo, so nothing is written back until the host asks for it.
        /// </summary>
        private BindingList<LengthUnitItem> _metricUnitItems = null;
        /// <summary>
        /// Editable copy of the imperial units. Both lists stay alive when the unit type changes,
        /// so switching back and forth keeps the edits made in the other list.
        /// </summary>
        private BindingList<LengthUnitItem> _imperialUnitItems = null;

        /// <summary>
        /// Private working copy of the settings. SetData copies into it rather than keeping the
        /// caller's object, and its DefaultUnitType decides which list CurrentLengthUnits returns.
        /// </summary>
        private UnitSettings _data = null;
        /// <summary>
        /// Host document set by Init. It is read only by the Delete handler, which asks
        /// PicDocumentHelper whether a unit is in use.
        /// </summary>
        private IPicDocument _picDoc = null;

        /// <summary>
        /// True while code writes to the combo box, text boxes or grid, so that OnDataChanged and
        /// OnSelectedItemChanged ignore the events those writes raise. Callers save and restore it
        /// rather than resetting it to false, so a nested block keeps the outer value.
        /// </summary>
        private bool _changedByCode = false;

        //grid column index
        const int ColSystemUnit = 0;
        /// <summary>
        /// Column of the default mark. Clicks and hand-cursor hover are tied to this column. It has
        /// the same value as ColSystemUnit, so the column 0 branch of CellFormatting sets both the
        /// row colour and the check image.
        /// </summary>
        private const int ColIndexIsDefault = 0;
        /// <summary>
        /// Position of the ID text column, second in the grid's column list.
        /// </summary>
        private const int ColIndexID = 1;
        
    
        /// <summary>
        /// Performs an event if the data are changed by user.
        /// The host form should process this event.
        /// </summary>
        public event EventHandler DataChanged;

        #region init code

        /// <summary>
        /// Ctor
        /// </summary>
        public UnitSettingsControl()
        {
            // InitializeComponent must run first, because InitMembers uses the toolstrip, combo
            // box, grid and binding source it creates.
            InitializeComponent();
            InitMembers();
        }


        /// <summary>
        /// Inits data members and UI, such as ToolStrip
        /// </summary>
        private void InitMembers()
        {
            _toolStrip.Renderer = new CustomToolStripSystemRenderer();

            //UnitType
            _dropListUnitType = new CustomComboDropList();
            // The drop list is bound to the combo box before the two unit-type items are added.
            _dropListUnitType.Init(_cboxUnitType);

            _dropListUnitType.AddItem((int)LengthUnitType.Metric,Properties.Resources.UnitSettingsControl_MetricUnits);
            _dropListUnitType.AddItem((int)LengthUnitType.Imperial,Properties.Resources.UnitSettingsControl_ImperialUnits);

            //data
            _data = new UnitSettings();
            // Both lists start empty so the grid has a valid data source before SetData supplies
            // real units.
            _metricUnitItems = new BindingList<LengthUnitItem>();
            _imperialUnitItems = new BindingList<LengthUnitItem>();

            // Binds the grid to the list that matches the fresh UnitSettings' DefaultUnitType, so
            // the grid has a source even if SetData is never called.
            UpdateLengthUnitsDataBindings();
        }

        /// <summary>
        /// Initializes the unit settings control which may use the host doc.
        /// </summary>
        /// <param name="picDoc"></param>
        public void Init(IPicDocument picDoc)
        {
            // Only stored here. Nothing reads it until the Delete button is used, so it may be set
            // before or after SetData.
            _picDoc = picDoc;

        }

        /// <summary>
        /// Sets the data from the host form to control.
        /// </summary>
        /// <param name="data"></param>
        public void SetData(UnitSettings data)
        {
            // Copies into the existing _data instead of replacing it, so later edits never touch
            // the host's object.
            _data.CopyFrom(data);

            //copy
            CopyUnitsTo(_data.LengthUnits.MetricUnits,_metricUnitItems);
            // Both lists are rebuilt in place, not only the one on show, so switching type later
            // shows the host's data.
            CopyUnitsTo(_data.LengthUnits.ImperialUnits,_imperialUnitItems);

            //update Ui
            UpdateLengthUnitsDataBindings();
            // Order matters. Rebinding first makes CurrentRow refer to the new list before
            // UpdateUI fills the detail boxes, and SetControlStatus then enables buttons for that
            // row.
            UpdateUI();
            SetControlStatus();
        }

        /// <summary>
        /// Gets the data from control to host form.
        /// </summary>
        /// <param name="data"></param>
        public void GetData(UnitSettings data)
        {
            //collect the data
            CopyUnitItemsTo(_metricUnitItems,_data.LengthUnits.MetricUnits);
            // CopyUnitItemsTo clears and refills both collections in _data. A null data argument
            // still refreshes _data but copies nothing out.
            CopyUnitItemsTo(_imperialUnitItems,_data.LengthUnits.ImperialUnits);

            //get data
            data?.CopyFrom(_data);
        }

        #endregion

        #region Property

        /// <summary>
        /// Returns the metric or imperial list depending on DefaultUnitType, or null for any other
        /// value. LengthUnitCount and CheckDefaultUnit treat null as an empty list.
        /// </summary>
        private BindingList<LengthUnitItem> CurrentLengthUnits
        {
            get
            {
                BindingList<LengthUnitItem> lstLengthUnits = null;
                switch (_data.LengthUnits.DefaultUnitType)
                {
                    case LengthUnitType.Metric:
                        lstLengthUnits = _metricUnitItems;
                        break;
                    case LengthUnitType.Imperial:
                        lstLengthUnits = _imperialUnitItems;
                        break;
                }
                return lstLengthUnits;
            }
        }

        /// <summary>
        /// Gets the current length unit item
        /// </summary>
        private LengthUnitItem CurrentLengthUnit
        {
            get
            {
                LengthUnitItem item = null;
                // The grid row index doubles as the list index, because the grid is bound to this
                // same list and its rows follow the list order.
                int index = CurrentIndex;
                if(IsIndexValid(index))
                {
                    item = CurrentLengthUnits[index];
                }
                return item;
            }
        }
       

        /// <summary>
        /// Gets the current selected index.
        /// </summary>
        private int CurrentIndex
        {
            get
            {
                // Yields -1 when the grid has no current row, for example when the list is empty,
                // and IsIndexValid rejects -1.
                if (_gridUnits.CurrentRow != null)
                {
                    return _gridUnits.CurrentRow.Index;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets the count of length units in the grid.
        /// </summary>
        private int LengthUnitCount
        {
            get
            {
                if(this.CurrentLengthUnits!=null)
                {
                    return CurrentLengthUnits.Count;
                }
                return 0;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Fires data changed event.
        /// </summary>
        private void FireEvent_DataChanged()
        {
            // Hosts subscribe to learn about edits. Handlers here call this after each user
            // change, such as an add, delete, move, reset or text edit.
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        #endregion

        #region UI logic

        /// <summary>
        /// Updates the UI from the data.
        /// </summary>
        private void UpdateUI()
        {
            // Setting CurrentItemInt raises the combo box's SelectedIndexChanged, which would
            // re-enter OnDataChanged and rebind the grid if the flag were not set.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;

            try
            {
                _dropListUnitType.CurrentItemInt = (int) _data.LengthUnits.DefaultUnitType;
                ShowDetailForCurrentUnit();
            }
            finally
            {
                // The finally block restores the flag even if filling the controls throws, so
                // later user events are not silently ignored.
                _changedByCode = oldChangedByCode;
            }
        }


        /// <summary>
        /// Collects data from textboxs in detail panel.
        /// </summary>
        private void CollectDataFromUI()
        {
            // Writes into whichever item is current in the grid, so it must run before the
            // selection moves. With no current row it does nothing.
            LengthUnitItem item = this.CurrentLengthUnit;
            if (item!=null)
            {
                // Text values are stored trimmed. For example, " cm " is stored as "cm".
                item.FullName = _txtFullName.Text.Trim();
                item.PluraName = _txtPlura.Text.Trim();
                item.Symbol = _txtSymbol.Text.Trim();
                item.AreaSymbol = _txtAreaSymbol.Text.Trim();

                // The multiplier changes only when the text is a positive number. Input such as
                // "0", "-1" or "abc" keeps the previous value, while _txtMultiplier_Validating
                // shows the error.
                if (_txtMultiplier.Text.IsValidPositiveNumber())
                {
                    item.Multiplier = _txtMultiplier.Text.ToDouble();
                }
            }
        }

        /// <summary>
        /// Sets the status of control. They should be enabled or disabled.
        /// </summary>
        private void SetControlStatus(bool clearError = true)
        {
            //handle the buttons
            LengthUnitItem item = this.CurrentLengthUnit;
            int index = this.CurrentIndex;
            int count = this.LengthUnitCount;

            // Example with 3 items: at index 0, Move Up is off (index > 0 fails) and Move Down is
            // on (0 < 2). At index 2, Move Down is off.
            _btnMoveDown.Enabled = item != null && index < count - 1;
            _btnMoveUp.Enabled = item != null && index > 0;
            // Delete also requires a non-system unit, so predefined units can be reordered but
            // never removed here.
            _btnDelete.Enabled = item != null && item.IsSystemUnit == false && index >= 0 && index < count;

            // Every call in this class uses the default, so each status refresh also removes any
            // error icon, including the multiplier one.
            if (clearError)
            {
                _errorProvider.Clear();
            }
        }

        /// <summary>
        /// Copies the units to control.
        /// </summary>
        /// <param name="units"></param>
        /// <param name="items"></param>
        private void CopyUnitsTo(LengthUnits units, BindingList<LengthUnitItem> items)
        {
            // A null list on either side leaves the target unchanged.
            if(units == null || items==null)
            {
                return;
            }

            // Clearing and refilling keeps the same BindingList instance, so the binding source
            // stays attached to it.
            items.Clear();
            foreach(LengthUnit unit in units)
            {
                LengthUnitItem item = new LengthUnitItem();
                item.CopyFrom(unit);
                // The default mark comes from a case-insensitive match of the ID with
                // units.DefaultUnit, so "CM" matches "cm". If no ID matches, no item is marked.
                item.IsDefault = string.Equals(units.DefaultUnit, unit.ID, StringComparison.InvariantCultureIgnoreCase);
                items.Add(item);
            }
        }

        /// <summary>
        /// Copies the unit items of control to the units.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="units"></param>
        private void CopyUnitItemsTo(BindingList<LengthUnitItem> items, LengthUnits units)
        {
            if (units == null || items == null)
            {
                return;
            }

            // The target is emptied first, so the list order and contents become exactly those of
            // the items.
            units.Clear();
            foreach (LengthUnitItem item in items)
            {
                LengthUnit unit = new LengthUnit();
                unit.CopyFrom(item);
                if (item.IsDefault)
                {
                    // If several items are marked, the last one wins. If none is marked,
                    // DefaultUnit is not assigned here.
                    units.DefaultUnit = item.ID;
                }
                units.AddItem(unit);
            }
        }


        /// <summary>
        /// Updates data bindings.
        /// </summary>
        private void UpdateLengthUnitsDataBindings()
        {
            
            // Layout is suspended while the data source changes, and the finally block resumes it
            // even if binding throws.
            _gridUnits.SuspendLayout();
            try
            {
                // Pointing the binding source at the other list replaces every grid row and
                // changes CurrentRow, so callers refresh the detail boxes afterwards.
                _lengthUnitItemBindingSource.DataSource = CurrentLengthUnits;
                _gridUnits.DataSource = _lengthUnitItemBindingSource;
            }
            finally
            {
                _gridUnits.ResumeLayout();
            }
        }

        /// <summary>
        /// Sets the selected unit to default.
        /// </summary>
        /// <param name="index"></param>
        private void SetDefaultUnit(int index)
        {
            // An index outside the current list is ignored and nothing changes.
            if (index >= 0 && index < CurrentLengthUnits.Count)
            {
                int count = CurrentLengthUnits.Count;
                for (int i = 0; i < count; i++)
                {
                    // Clears every other mark, so exactly one item is default afterwards. For
                    // example, index 2 of 4 items gives false, false, true, false.
                    CurrentLengthUnits[i].IsDefault = (i == index);
                }

                // Repaints the default column so that CellFormatting runs again and draws the
                // check image on the new row.
                _gridUnits.InvalidateColumn(ColIndexIsDefault);
            }
        }
        /// <summary>
        /// Show the detail for current length unit.
        /// </summary>
        private void ShowDetailForCurrentUnit()
        {
            // With no current item the boxes keep their previous text.
            LengthUnitItem item = this.CurrentLengthUnit;
            if (item != null)
            {
                bool oldChangedByCode = _changedByCode;

                // Setting Text raises TextChanged on each box, and the flag stops OnDataChanged
                // from writing those values back into the item.
                _changedByCode = true;
                try
                {
                    _txtFullName.Text = item.FullName;
                    _txtPlura.Text = item.PluraName;
                    _txtSymbol.Text = item.Symbol;
                    _txtAreaSymbol.Text = item.AreaSymbol;

                    // The multiplier is formatted by UtilConverter, and _txtMultiplier_Validating
                    // reads it back in the same textual form.
                    _txtMultiplier.Text = UtilConverter.ToString(item.Multiplier);
                }
                finally
                {
                    _changedByCode = oldChangedByCode;
                }
            }
        }


        /// <summary>
        /// Try to select an item in the length unit grid.
        /// No any change if the item is current.
        /// </summary>
        /// <param name="index"></param>
        private void TrySelectItem(int index)
        {
            // An empty list selects nothing.
            var count = this.LengthUnitCount;
            if (count<=0)
            {
                return;
            }

            // The index is clamped into range. For example, with 3 items an index of 5 becomes 2
            // and -1 becomes 0. After deleting the last row, the old index equals the count and
            // selects the new last row.
            if (index >= count)
            {
                index = count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }

            // Moving the binding source position moves the grid's current row, which CurrentIndex
            // and CurrentLengthUnit read.
            _lengthUnitItemBindingSource.Position = index;

            //select grid
            if(!_gridUnits.Rows[index].Selected)
            {
                _gridUnits.ClearSelection();
                _gridUnits.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// Determines whether the index in range of length unit.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsIndexValid(int index)
        {
            // Checks against the current list's count, not the grid's rows.
            return (index >= 0) && (index < LengthUnitCount);
        }

        /// <summary>
        /// Determines whether the row index in range of grid.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsRowIndexValid(int row)
        {
            // Checks against the grid's rows and is used where a grid event supplies the row.
            // Header rows report -1 and are rejected.
            return row >= 0 && row < _gridUnits.Rows.Count;
        }

        /// <summary>
        /// Asks user for a new unit ID.
        /// </summary>
        /// <returns></returns>
        private string AskForNewUnitID()
        {
            // Stays empty when the dialog is cancelled, and the Add handler treats an empty or
            // whitespace ID as no action.
            var id = string.Empty;

            // The control passes itself to the dialog, and it implements IInputValidator through
            // IsDataValid.
            using (var dlg = new FormInputSimpleText(this))
            {
                dlg.TextTitle = Properties.Resources.UnitSettingsControl_EnterUnitID;
                if (dlg.ShowDialog(this)== DialogResult.OK)
                {
                    id = dlg.TextInput;
                }
            }


            return id;
        }

        /// <summary>
        /// Determines whether the unit id exists.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool UnitIDExists(BindingList<LengthUnitItem> lst,string id)
        {
            if(lst == null)
            {
                return false;
            }

            foreach(LengthUnitItem item in lst)
            {
                // IDs are compared without regard to case, so "Inch" and "inch" count as the same
                // ID.
                if (string.Equals(item.ID, id, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new length unit with specified ID.
        /// </summary>
        /// <param name="id"></param>
        private LengthUnitItem CreateNewLengthUnit(string id)
        {
            // New items are neither default nor system units, so the Delete button stays enabled
            // for them.
            LengthUnitItem item = new LengthUnitItem();
            item.ID = id;
            item.IsDefault=false;
            item.IsSystemUnit = false;

            return item;
        }


        /// <summary>
        /// Check whether one unit unit selected at least.
        /// </summary>
        private void CheckDefaultUnit()
        {
            // After a delete removes the default unit, the first remaining item takes the mark.
            // For example, deleting the marked "cm" from [cm*, m, km] leaves [m*, km]. An empty or
            // null list is left alone.
            if (CurrentLengthUnits != null && CurrentLengthUnits.Count > 0)
            {
                bool hasDefault = false;

                foreach (LengthUnitItem unit in CurrentLengthUnits)
                {
                    if (unit.IsDefault)
                    {
                        hasDefault = true;
                        break;
                    }
                }

                if (!hasDefault)
                {
                    var item = CurrentLengthUnits[0];
                    item.IsDefault = true;
                }
            }
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Handles Add button click event.
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the dialog returns a non-blank ID.
                string itemID = AskForNewUnitID();
                if (!string.IsNullOrWhiteSpace(itemID))
                {
                    LengthUnitItem item = CreateNewLengthUnit(itemID);
                
  
                    // The item is added only to the list of the unit type shown now.
                    CurrentLengthUnits.Add(item);

                    //set selection
                    int index = LengthUnitCount - 1;
                    TrySelectItem(index);

                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles Delete button click event.
        /// </summary>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion acts on the grid's current row, whose index equals the list index.
                int index = CurrentIndex;
                if (IsIndexValid(index))
                {
                    //determine whether used
                    if(PicDocumentHelper.IsUnitInUse(_picDoc,CurrentLengthUnits[index].ID))
                    {
                        UtilMsgBox.ShowErrorMsg(Properties.Resources.UnitSettingsControl_ErrUnitInUse);
                        return;
                    }
                    //delete
                    CurrentLengthUnits.RemoveAt(index);
                    // Runs after the removal, so a deleted default passes its mark to the first
                    // item.
                    CheckDefaultUnit();

                    //set selection
                    TrySelectItem(index);

                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handle Move Up button click event.
        /// </summary>
        private void _btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index = CurrentIndex;
                int preIndex = index - 1;
                // Both indices must be valid, so the first row does nothing.
                if (IsIndexValid(index) && IsIndexValid(preIndex))
                {
                    // Swaps the two entries in place, then selection follows the moved item to
                    // preIndex.
                    LengthUnitItem item = CurrentLengthUnits[index];
                    CurrentLengthUnits[index] = CurrentLengthUnits[preIndex];
                    CurrentLengthUnits[preIndex] = item;

                    TrySelectItem(preIndex);
                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// Handles Move Down button click event.
        /// </summary>
        private void _btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index = CurrentIndex;
                int nextIndex = index + 1;

                // Both indices must be valid, so the last row does nothing.
                if (IsIndexValid(index) && IsIndexValid(nextIndex))
                {
                    // Swaps the two entries in place, then selection follows the moved item to
                    // nextIndex.
                    LengthUnitItem item = CurrentLengthUnits[index];
                    CurrentLengthUnits[index] = CurrentLengthUnits[nextIndex];
                    CurrentLengthUnits[nextIndex] = item;

                    TrySelectItem(nextIndex);
                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles  "Reset" button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset affects only the unit type shown. The other list keeps its edits.
                switch( _data.LengthUnits.DefaultUnitType)
                {
                    case LengthUnitType.Metric:
                        // Refills _data's units from UnitHelper and rebuilds the bound list in
                        // place. This drops added units and unsaved edits of that type.
                        UnitHelper.InitWithSystemMetricUnits(_data.LengthUnits.MetricUnits);
                        CopyUnitsTo(_data.LengthUnits.MetricUnits, _metricUnitItems);
                        break;
                    case LengthUnitType.Imperial:
                         UnitHelper.InitWithSystemImperialUnits(_data.LengthUnits.ImperialUnits);
                        CopyUnitsTo(_data.LengthUnits.ImperialUnits, _imperialUnitItems);
                        break;
                }
               
                // Refreshes the buttons for the rebuilt list and tells the host the data changed.
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handle load event.
        /// </summary>
        private void UnitSettingsControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Repeats SetData's refresh steps, so the control shows a consistent state once it
                // loads.
                UpdateLengthUnitsDataBindings();
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

        }

        /// <summary>
        /// Handles the data changed event.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
           
            try
            {
                // Events caused by code writes are ignored, which also prevents re-entry from
                // UpdateUI.
                if (_changedByCode)
                {
                    return;

                }

                //handle the unit name change by user
                if (sender is TextBox)
                {
                    // Commits the typed text to the current item. The handler returns before
                    // UpdateUI, which would write the trimmed stored values back into the box
                    // being typed in.
                    CollectDataFromUI();
                    // Removes every error icon, including the multiplier error set during
                    // validation.
                    _errorProvider.Clear();
                    FireEvent_DataChanged();
                    return;
                }
                else if (sender == _cboxUnitType)//unit type change
                {
                   
                    // Stores the new type and rebinds the grid to its list. The shared steps below
                    // then show the details of that list's current row.
                    _data.LengthUnits.DefaultUnitType = (LengthUnitType)_dropListUnitType.CurrentItemInt;
                    UpdateLengthUnitsDataBindings();
                }
                else//handle other changes
                {
                    // Any other sender also commits the detail boxes before the shared refresh.
                    CollectDataFromUI();
                }

                // These shared steps refresh the controls and buttons, then notify the host.
                UpdateUI();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// Handles default icon clicked event in length unit grid.
        /// </summary>
        private void _gridUnits_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                int col = e.ColumnIndex;
                int row = e.RowIndex;

                // Header clicks report row -1 and are ignored.
                if (IsRowIndexValid(row) )
                {
                    if(col==ColIndexIsDefault)
                    {
                        // Only the default column reacts. Clicking the ID column just changes
                        // selection.
                        SetDefaultUnit(row);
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
        /// Handles cell formatting event for _gridUnits.
        /// </summary>
        private void _gridUnits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                int col = e.ColumnIndex;
                int row = e.RowIndex;

                // Header and out-of-range rows are skipped before the list is indexed by row.
                if (!IsRowIndexValid(row))
                {
                    return;
                }


                //handle default - set the background color 
                if (col == ColSystemUnit)
                {
                    if (CurrentLengthUnits[row].IsSystemUnit)
                    {
                        _gridUnits.Rows[row].DefaultCellStyle.BackColor = Constants.PredefinedItemBGColor;
                    }
                    else
                    {
                        _gridUnits.Rows[row].DefaultCellStyle.BackColor = Constants.DefaultItemBGColor;
                    }

                    if (CurrentLengthUnits[row].IsDefault)
                    {
                        // The bound IsDefault value is replaced by the check image. A null value
                        // shows an empty cell because the column's NullValue is null.
                        e.Value = Properties.Resources.check;
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        /// <summary>
        /// Handles MouseMove event for _gridUnits to set a proper cursor.
        /// </summary>
        private void _gridUnits_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Reads the cursor position and converts it to grid coordinates, giving the same
                // point as the event's own location.
                Point point = _gridUnits.PointToClient(Cursor.Position);
                DataGridView.HitTestInfo info = _gridUnits.HitTest(point.X, point.Y);
                int col = info.ColumnIndex;
                int row = info.RowIndex;

                //apply a proper Cursor for default cell
                if (info.Type == DataGridViewHitTestType.Cell
                    && col == ColIndexIsDefault
                    && IsRowIndexValid(row))
                {
                    _gridUnits.Cursor = Cursors.Hand;
    
                }
                else
                {
                    _gridUnits.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles MouseLeave event for _gridUnits to set a proper cursor.
        /// </summary>
        private void _gridUnits_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Restores the normal cursor, which MouseMove may have left as a hand.
                _gridUnits.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles cell selection changed event.
        /// </summary>
        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes from rebinding or TrySelectItem are ignored while the flag is
                // set.
                if (_changedByCode)
                {
                    return;
                }

                // Shows the newly selected unit in the detail boxes and refreshes which buttons
                // apply to it.
                ShowDetailForCurrentUnit();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Checks in two steps. For example, "abc" gets the invalid-number message, "-2" gets the
        /// positive-number message, and "1.5" clears the errors. e.Cancel is never set, so focus
        /// can still leave the box.
        /// </summary>
        private void _txtMultiplier_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                var strErr = string.Empty;
                var strInput = _txtMultiplier.Text;
                var itemName = Properties.Resources.UnitSettingsControl_Multiplier;

                if (!strInput.IsValidNumber())
                {
                    strErr = MessageResources.GetErrorText_InvalidNumber(itemName);
                    _errorProvider.SetError(_txtMultiplier, strErr);
                }
                else if (!strInput.IsValidPositiveNumber())
                {
                    strErr = MessageResources.GetErrorText_InvalidPositiveNumber(itemName);
                    _errorProvider.SetError(_txtMultiplier, strErr);
                }
                else
                {
                    _errorProvider.Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        /// <summary>
        /// Handles control leave event.
        /// </summary>
        private void OnTextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                // Commits the detail boxes to the current item when focus leaves a box.
                // OnDataChanged also does this as the text is edited.
                CollectDataFromUI();
                // Button states follow the current item, and this call also clears any error icon.
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region Implementation of IInputValidator

        /// <summary>
        /// Validates the id of a new unit.
        /// </summary>
        /// <param name="strInput">"inch", "cm", "mile", "meter" and so on</param>
        /// <param name="strErr"></param>
        /// <returns></returns>
        public bool IsDataValid(string strInput, out string strErr)
        {
            // Blank input is rejected first. Otherwise the ID must not already exist in either
            // list, in any case, so "CM" is rejected when "cm" exists.
            strErr = string.Empty;

            if (string.IsNullOrWhiteSpace(strInput))
            {
                strErr = Properties.Resources.UnitSettingsControl_ErrEmptyID;
                return false;
            }
            else if (UnitIDExists(_metricUnitItems,strInput) ||
                UnitIDExists(_imperialUnitItems,strInput)
                )
            {
                // The rejected input is placed into the error text.
                strErr = string.Format(Properties.Resources.UnitSettingsControl_ErrIDExists, strInput);
                return false;
            }

            return true;
        }


        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for components created with it, such as the binding source and error provider.
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView _gridUnits;
        private System.Windows.Forms.Label _lblDefaultUnitType;
        private System.Windows.Forms.ComboBox _cboxUnitType;
        private System.Windows.Forms.Panel _pnlButtons;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _btnAdd;
        private System.Windows.Forms.ToolStripButton _btnDelete;
        private System.Windows.Forms.ToolStripButton _btnMoveUp;
        private System.Windows.Forms.ToolStripButton _btnMoveDown;
        private System.Windows.Forms.Panel _pnlChoose;
        private System.Windows.Forms.Panel _pnlUnits;
        private System.Windows.Forms.Panel _pnlControl;
        private System.Windows.Forms.TextBox _txtMultiplier;
        private System.Windows.Forms.TextBox _txtAreaSymbol;
        private System.Windows.Forms.TextBox _txtSymbol;
        private System.Windows.Forms.TextBox _txtPlura;
        private System.Windows.Forms.TextBox _txtFullName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _btnReset;
        /// <summary>
        /// Sits between the grid and the current BindingList. TrySelectItem moves its Position to
        /// select rows.
        /// </summary>
        private System.Windows.Forms.BindingSource _lengthUnitItemBindingSource;
        private System.Windows.Forms.Label _lblSystemUnit;
        private System.Windows.Forms.Panel _pnlColor;
        private System.Windows.Forms.Panel _pnlLegend;
        /// <summary>
        /// Shows the multiplier error icon. SetControlStatus and text edits clear it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider _errorProvider;
        /// <summary>
        /// Image column bound to IsDefault. CellFormatting replaces its value with the check image.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn isDefaultDataGridViewCheckBoxColumn;
        /// <summary>
        /// Read-only ID column that cannot be sorted, so grid rows keep the list order.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitSettingsControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._gridUnits = new System.Windows.Forms.DataGridView();
            this._lengthUnitItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._lblDefaultUnitType = new System.Windows.Forms.Label();
            this._cboxUnitType = new System.Windows.Forms.ComboBox();
            this._pnlButtons = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnAdd = new System.Windows.Forms.ToolStripButton();
            this._btnDelete = new System.Windows.Forms.ToolStripButton();
            this._btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this._btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this._pnlChoose = new System.Windows.Forms.Panel();
            this._pnlUnits = new System.Windows.Forms.Panel();
            this._pnlLegend = new System.Windows.Forms.Panel();
            this._lblSystemUnit = new System.Windows.Forms.Label();
            this._pnlColor = new System.Windows.Forms.Panel();
            this._txtMultiplier = new System.Windows.Forms.TextBox();
            this._txtAreaSymbol = new System.Windows.Forms.TextBox();
            this._txtSymbol = new System.Windows.Forms.TextBox();
            this._txtPlura = new System.Windows.Forms.TextBox();
            this._txtFullName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._pnlControl = new System.Windows.Forms.Panel();
            this._btnReset = new System.Windows.Forms.Button();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.isDefaultDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._gridUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lengthUnitItemBindingSource)).BeginInit();
            this._pnlButtons.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._pnlChoose.SuspendLayout();
            this._pnlUnits.SuspendLayout();
            this._pnlLegend.SuspendLayout();
            this._pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _gridUnits
            // 
            resources.ApplyResources(this._gridUnits, "_gridUnits");
            this._gridUnits.AllowUserToAddRows = false;
            this._gridUnits.AllowUserToDeleteRows = false;
            this._gridUnits.AllowUserToResizeColumns = false;
            this._gridUnits.AllowUserToResizeRows = false;
            this._gridUnits.AutoGenerateColumns = false;
            this._gridUnits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridUnits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isDefaultDataGridViewCheckBoxColumn,
            this.ID});
            this._gridUnits.DataSource = this._lengthUnitItemBindingSource;
            this._errorProvider.SetError(this._gridUnits, resources.GetString("_gridUnits.Error"));
            this._errorProvider.SetIconAlignment(this._gridUnits, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_gridUnits.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._gridUnits, ((int)(resources.GetObject("_gridUnits.IconPadding"))));
            this._gridUnits.MultiSelect = false;
            this._gridUnits.Name = "_gridUnits";
            this._gridUnits.ReadOnly = true;
            this._gridUnits.RowHeadersVisible = false;
            this._gridUnits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridUnits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this._gridUnits_CellFormatting);
            this._gridUnits.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._gridUnits_CellMouseClick);
            this._gridUnits.SelectionChanged += new System.EventHandler(this.OnSelectedItemChanged);
            this._gridUnits.MouseLeave += new System.EventHandler(this._gridUnits_MouseLeave);
            this._gridUnits.MouseMove += new System.Windows.Forms.MouseEventHandler(this._gridUnits_MouseMove);
            // 
            // _lengthUnitItemBindingSource
            // 
            this._lengthUnitItemBindingSource.DataSource = typeof(LengthUnitItem);
            // 
            // _lblDefaultUnitType
            // 
            resources.ApplyResources(this._lblDefaultUnitType, "_lblDefaultUnitType");
            this._errorProvider.SetError(this._lblDefaultUnitType, resources.GetString("_lblDefaultUnitType.Error"));
            this._errorProvider.SetIconAlignment(this._lblDefaultUnitType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_lblDefaultUnitType.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._lblDefaultUnitType, ((int)(resources.GetObject("_lblDefaultUnitType.IconPadding"))));
            this._lblDefaultUnitType.Name = "_lblDefaultUnitType";
            // 
            // _cboxUnitType
            // 
            resources.ApplyResources(this._cboxUnitType, "_cboxUnitType");
            this._cboxUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._errorProvider.SetError(this._cboxUnitType, resources.GetString("_cboxUnitType.Error"));
            this._cboxUnitType.FormattingEnabled = true;
            this._errorProvider.SetIconAlignment(this._cboxUnitType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_cboxUnitType.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._cboxUnitType, ((int)(resources.GetObject("_cboxUnitType.IconPadding"))));
            this._cboxUnitType.Name = "_cboxUnitType";
            this._cboxUnitType.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _pnlButtons
            // 
            resources.ApplyResources(this._pnlButtons, "_pnlButtons");
            this._pnlButtons.Controls.Add(this._toolStrip);
            this._errorProvider.SetError(this._pnlButtons, resources.GetString("_pnlButtons.Error"));
            this._errorProvider.SetIconAlignment(this._pnlButtons, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlButtons.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlButtons, ((int)(resources.GetObject("_pnlButtons.IconPadding"))));
            this._pnlButtons.Name = "_pnlButtons";
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.BackColor = System.Drawing.Color.Transparent;
            this._errorProvider.SetError(this._toolStrip, resources.GetString("_toolStrip.Error"));
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._errorProvider.SetIconAlignment(this._toolStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_toolStrip.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._toolStrip, ((int)(resources.GetObject("_toolStrip.IconPadding"))));
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnDelete,
            this._btnMoveUp,
            this._btnMoveDown});
            this._toolStrip.Name = "_toolStrip";
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAdd.Image = global::valsaVia.Domain.Properties.Resources.add;
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnDelete
            // 
            resources.ApplyResources(this._btnDelete, "_btnDelete");
            this._btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnDelete.Image = global::valsaVia.Domain.Properties.Resources.delete;
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnMoveUp
            // 
            resources.ApplyResources(this._btnMoveUp, "_btnMoveUp");
            this._btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMoveUp.Image = global::valsaVia.Domain.Properties.Resources.arrow_up_green;
            this._btnMoveUp.Name = "_btnMoveUp";
            this._btnMoveUp.Click += new System.EventHandler(this._btnMoveUp_Click);
            // 
            // _btnMoveDown
            // 
            resources.ApplyResources(this._btnMoveDown, "_btnMoveDown");
            this._btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMoveDown.Image = global::valsaVia.Domain.Properties.Resources.arrow_down_green;
            this._btnMoveDown.Name = "_btnMoveDown";
            this._btnMoveDown.Click += new System.EventHandler(this._btnMoveDown_Click);
            // 
            // _pnlChoose
            // 
            resources.ApplyResources(this._pnlChoose, "_pnlChoose");
            this._pnlChoose.Controls.Add(this._cboxUnitType);
            this._pnlChoose.Controls.Add(this._lblDefaultUnitType);
            this._errorProvider.SetError(this._pnlChoose, resources.GetString("_pnlChoose.Error"));
            this._errorProvider.SetIconAlignment(this._pnlChoose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlChoose.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlChoose, ((int)(resources.GetObject("_pnlChoose.IconPadding"))));
            this._pnlChoose.Name = "_pnlChoose";
            // 
            // _pnlUnits
            // 
            resources.ApplyResources(this._pnlUnits, "_pnlUnits");
            this._pnlUnits.Controls.Add(this._pnlLegend);
            this._pnlUnits.Controls.Add(this._txtMultiplier);
            this._pnlUnits.Controls.Add(this._txtAreaSymbol);
            this._pnlUnits.Controls.Add(this._txtSymbol);
            this._pnlUnits.Controls.Add(this._txtPlura);
            this._pnlUnits.Controls.Add(this._txtFullName);
            this._pnlUnits.Controls.Add(this.label6);
            this._pnlUnits.Controls.Add(this.label5);
            this._pnlUnits.Controls.Add(this.label4);
            this._pnlUnits.Controls.Add(this.label3);
            this._pnlUnits.Controls.Add(this.label2);
            this._pnlUnits.Controls.Add(this._gridUnits);
            this._errorProvider.SetError(this._pnlUnits, resources.GetString("_pnlUnits.Error"));
            this._errorProvider.SetIconAlignment(this._pnlUnits, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlUnits.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlUnits, ((int)(resources.GetObject("_pnlUnits.IconPadding"))));
            this._pnlUnits.Name = "_pnlUnits";
            // 
            // _pnlLegend
            // 
            resources.ApplyResources(this._pnlLegend, "_pnlLegend");
            this._pnlLegend.Controls.Add(this._lblSystemUnit);
            this._pnlLegend.Controls.Add(this._pnlColor);
            this._errorProvider.SetError(this._pnlLegend, resources.GetString("_pnlLegend.Error"));
            this._errorProvider.SetIconAlignment(this._pnlLegend, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlLegend.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlLegend, ((int)(resources.GetObject("_pnlLegend.IconPadding"))));
            this._pnlLegend.Name = "_pnlLegend";
            // 
            // _lblSystemUnit
            // 
            resources.ApplyResources(this._lblSystemUnit, "_lblSystemUnit");
            this._errorProvider.SetError(this._lblSystemUnit, resources.GetString("_lblSystemUnit.Error"));
            this._errorProvider.SetIconAlignment(this._lblSystemUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_lblSystemUnit.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._lblSystemUnit, ((int)(resources.GetObject("_lblSystemUnit.IconPadding"))));
            this._lblSystemUnit.Name = "_lblSystemUnit";
            // 
            // _pnlColor
            // 
            resources.ApplyResources(this._pnlColor, "_pnlColor");
            this._pnlColor.BackColor = System.Drawing.Color.LightYellow;
            this._pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._errorProvider.SetError(this._pnlColor, resources.GetString("_pnlColor.Error"));
            this._errorProvider.SetIconAlignment(this._pnlColor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlColor.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlColor, ((int)(resources.GetObject("_pnlColor.IconPadding"))));
            this._pnlColor.Name = "_pnlColor";
            // 
            // _txtMultiplier
            // 
            resources.ApplyResources(this._txtMultiplier, "_txtMultiplier");
            this._errorProvider.SetError(this._txtMultiplier, resources.GetString("_txtMultiplier.Error"));
            this._errorProvider.SetIconAlignment(this._txtMultiplier, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_txtMultiplier.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._txtMultiplier, ((int)(resources.GetObject("_txtMultiplier.IconPadding"))));
            this._txtMultiplier.Name = "_txtMultiplier";
            this._txtMultiplier.TextChanged += new System.EventHandler(this.OnDataChanged);
            this._txtMultiplier.Leave += new System.EventHandler(this.OnTextBoxLeave);
            this._txtMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this._txtMultiplier_Validating);
            // 
            // _txtAreaSymbol
            // 
            resources.ApplyResources(this._txtAreaSymbol, "_txtAreaSymbol");
            this._errorProvider.SetError(this._txtAreaSymbol, resources.GetString("_txtAreaSymbol.Error"));
            this._errorProvider.SetIconAlignment(this._txtAreaSymbol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_txtAreaSymbol.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._txtAreaSymbol, ((int)(resources.GetObject("_txtAreaSymbol.IconPadding"))));
            this._txtAreaSymbol.Name = "_txtAreaSymbol";
            this._txtAreaSymbol.TextChanged += new System.EventHandler(this.OnDataChanged);
            this._txtAreaSymbol.Leave += new System.EventHandler(this.OnTextBoxLeave);
            // 
            // _txtSymbol
            // 
            resources.ApplyResources(this._txtSymbol, "_txtSymbol");
            this._errorProvider.SetError(this._txtSymbol, resources.GetString("_txtSymbol.Error"));
            this._errorProvider.SetIconAlignment(this._txtSymbol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_txtSymbol.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._txtSymbol, ((int)(resources.GetObject("_txtSymbol.IconPadding"))));
            this._txtSymbol.Name = "_txtSymbol";
            this._txtSymbol.TextChanged += new System.EventHandler(this.OnDataChanged);
            this._txtSymbol.Leave += new System.EventHandler(this.OnTextBoxLeave);
            // 
            // _txtPlura
            // 
            resources.ApplyResources(this._txtPlura, "_txtPlura");
            this._errorProvider.SetError(this._txtPlura, resources.GetString("_txtPlura.Error"));
            this._errorProvider.SetIconAlignment(this._txtPlura, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_txtPlura.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._txtPlura, ((int)(resources.GetObject("_txtPlura.IconPadding"))));
            this._txtPlura.Name = "_txtPlura";
            this._txtPlura.TextChanged += new System.EventHandler(this.OnDataChanged);
            this._txtPlura.Leave += new System.EventHandler(this.OnTextBoxLeave);
            // 
            // _txtFullName
            // 
            resources.ApplyResources(this._txtFullName, "_txtFullName");
            this._errorProvider.SetError(this._txtFullName, resources.GetString("_txtFullName.Error"));
            this._errorProvider.SetIconAlignment(this._txtFullName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_txtFullName.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._txtFullName, ((int)(resources.GetObject("_txtFullName.IconPadding"))));
            this._txtFullName.Name = "_txtFullName";
            this._txtFullName.TextChanged += new System.EventHandler(this.OnDataChanged);
            this._txtFullName.Leave += new System.EventHandler(this.OnTextBoxLeave);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this._errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this._errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this._errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this._errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this._errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this._errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this._errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this._errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this._errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this._errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this._errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this._errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this._errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this._errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this._errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // _pnlControl
            // 
            resources.ApplyResources(this._pnlControl, "_pnlControl");
            this._pnlControl.Controls.Add(this._btnReset);
            this._pnlControl.Controls.Add(this._pnlButtons);
            this._errorProvider.SetError(this._pnlControl, resources.GetString("_pnlControl.Error"));
            this._errorProvider.SetIconAlignment(this._pnlControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_pnlControl.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._pnlControl, ((int)(resources.GetObject("_pnlControl.IconPadding"))));
            this._pnlControl.Name = "_pnlControl";
            // 
            // _btnReset
            // 
            resources.ApplyResources(this._btnReset, "_btnReset");
            this._errorProvider.SetError(this._btnReset, resources.GetString("_btnReset.Error"));
            this._errorProvider.SetIconAlignment(this._btnReset, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_btnReset.IconAlignment"))));
            this._errorProvider.SetIconPadding(this._btnReset, ((int)(resources.GetObject("_btnReset.IconPadding"))));
            this._btnReset.Name = "_btnReset";
            this._btnReset.UseVisualStyleBackColor = true;
            this._btnReset.Click += new System.EventHandler(this._btnReset_Click);
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            resources.ApplyResources(this._errorProvider, "_errorProvider");
            // 
            // isDefaultDataGridViewCheckBoxColumn
            // 
            this.isDefaultDataGridViewCheckBoxColumn.DataPropertyName = "IsDefault";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.isDefaultDataGridViewCheckBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.isDefaultDataGridViewCheckBoxColumn, "isDefaultDataGridViewCheckBoxColumn");
            this.isDefaultDataGridViewCheckBoxColumn.Name = "isDefaultDataGridViewCheckBoxColumn";
            this.isDefaultDataGridViewCheckBoxColumn.ReadOnly = true;
            this.isDefaultDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlUnits);
            this.Controls.Add(this._pnlControl);
            this.Controls.Add(this._pnlChoose);
            this._errorProvider.SetError(this, resources.GetString("$this.Error"));
            this._errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this._errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UnitSettingsControl";
            this.Load += new System.EventHandler(this.UnitSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this._gridUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lengthUnitItemBindingSource)).EndInit();
            this._pnlButtons.ResumeLayout(false);
            this._pnlButtons.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._pnlChoose.ResumeLayout(false);
            this._pnlChoose.PerformLayout();
            this._pnlUnits.ResumeLayout(false);
            this._pnlUnits.PerformLayout();
            this._pnlLegend.ResumeLayout(false);
            this._pnlLegend.PerformLayout();
            this._pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
