/*
 * Keeps a pair of combo boxes in step: one picks metric or imperial, and the other lists the units
 * of that system taken from LengthUnitSettings. Each unit list entry uses its position as its item
 * number, and _unitDictionary maps that number back to the unit ID that CurrentUnitID reads and
 * writes. Every change made from code runs with _changedByCode set, so the SelectedIndexChanged
 * handlers ignore it and DataChanged is raised only for user selections. The unit list stays empty
 * until CurrentUnitID is set or the user picks a system.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    public class UnitSelectController
    {
        private ComboDropList _cbListUnit;
        private ComboDropList _cbListUnitType;
        private LengthUnitSettings _settings;
        private Dictionary<int, string> _unitDictionary;
        /// <summary>
        /// Set while code changes the combo boxes. Helpers save and restore the previous value
        /// instead of clearing it, so a nested call does not end the outer call's suppression.
        /// </summary>
        private bool _changedByCode;

        public event EventHandler DataChanged;

        public UnitSelectController(ComboBox cboxUnitType, ComboBox cboxUnit, LengthUnitSettings settings)
        {
            _settings = settings;

            // Handlers are attached inside this block, so the flag stays set while setup runs;
            // finally clears it even if setup throws.
            _changedByCode = true;

            try
            {
                _cbListUnitType = new ComboDropList();
                _cbListUnitType.Init(cboxUnitType);
                _cbListUnitType.AddItem((int)LengthUnitType.Metric, Resources.UnitSelectController_Metric);
                _cbListUnitType.AddItem((int)LengthUnitType.Imperial, Resources.UnitSelectController_Imperial);

                _cbListUnit = new ComboDropList();
                _cbListUnit.Init(cboxUnit);

                cboxUnitType.SelectedIndexChanged += new EventHandler(cboxUnitType_SelectedIndexChanged);
                cboxUnit.SelectedIndexChanged += new EventHandler(cboxUnit_SelectedIndexChanged);

                _unitDictionary = new Dictionary<int, string>();
            }
            finally
            {
                _changedByCode = false;
            }
        }

        public string CurrentUnitID
        {
            get
            {
                int itemInt = _cbListUnit.CurrentItemInt;

                // With no mapped selection, such as an empty list, the getter returns an empty
                // string rather than throwing.
                if (!_unitDictionary.ContainsKey(itemInt))
                {
                    return string.Empty;
                }

                return _unitDictionary[itemInt];
            }
            set
            {
                // Setting the ID selects its system first, which rebuilds the unit list when the
                // system changes, and only then selects the unit; DataChanged is not raised.
                string unitID = value;

                LengthUnitType unitType = _settings.FindUnitType(unitID);
                UpdateUIForUnitType(unitType);

                UpdateUIForUnit(unitID);
            }
        }

        private void UpdateUIForUnitType(LengthUnitType unitType)
        {
            // If the system is already selected, the list is left as it is, keeping its current
            // entries and item numbers.
            if (_cbListUnitType.CurrentItemInt == (int)unitType)
            {
                return;
            }

            bool originalValue = _changedByCode;
            _changedByCode = true;

            try
            {
                _cbListUnitType.CurrentItemInt = (int)unitType;

                PopulateUnitList(unitType);
            }
            finally
            {
                _changedByCode = originalValue;
            }
        }

        private void UpdateUIForUnit(string unitID)
        {
            bool originalValue = _changedByCode;
            _changedByCode = true;

            try
            {
                int item = -1;
                // Matching ignores case and the first entry found wins; -1 is passed on when no
                // entry has this ID.
                foreach (KeyValuePair<int, string> kvp in _unitDictionary)
                {
                    if (string.Equals(kvp.Value, unitID, StringComparison.InvariantCultureIgnoreCase))
                    {
                        item = kvp.Key;
                        break;
                    }
                }

                _cbListUnit.CurrentItemInt = item;
            }
            finally
            {
                _changedByCode = originalValue;
            }
        }

        private void PopulateUnitList(LengthUnitType unitType)
        {
            int i, count;
            // Units are fetched before suppression starts. The dictionary and the combo box are
            // cleared together so item numbers and IDs stay paired.
            LengthUnits units = _settings.GetUnitsForType(unitType);

            count = units.Count;

            bool originalValue = _changedByCode;
            _changedByCode = true;

            try
            {

                _unitDictionary.Clear();
                _cbListUnit.Clear();

                for (i = 0; i < count; i++)
                {
                    // Key i is both the dictionary key and the combo item number, so a unit's
                    // number is its position in the list. Each entry must be a MeasurementUnit or
                    // the cast throws.
                    _unitDictionary.Add(i, ((MeasurementUnit)units[i]).ID);
                    _cbListUnit.AddItem(i, ((MeasurementUnit)units[i]).FullName);
                }
            }
            finally
            {
                _changedByCode = originalValue;
            }

        }

        private void FireEvent_DataChanged()
        {
            // With no subscribers nothing happens.
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void cboxUnitType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // For a user change, the handler rebuilds the list for the new system, selects
                // that system's default unit, then raises DataChanged once. UpdateUIForUnit sets
                // the flag, so the unit box's handler does not raise a second event.
                if (!_changedByCode)
                {
                    LengthUnitType unitType = (LengthUnitType)_cbListUnitType.CurrentItemInt;
                    PopulateUnitList(unitType);

                    string defaultUnitID = _settings.GetDefaultUnitForType(unitType);
                    UpdateUIForUnit(defaultUnitID);

                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown through LogHelper.ShowError instead of escaping the event
                // handler.
                LogHelper.ShowError(ex);
            }
        }

        private void cboxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_changedByCode)
                {
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
