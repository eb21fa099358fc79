/*
 * Formats distances, areas and angles as text, using the precisions held in shared settings, and
 * provides a drop-down numeric editor for property grids. UnitValueDisplayer keeps the settings in
 * static fields, so Init must run before any formatting method, and a later Init replaces them for
 * all callers. UpDownValueEditor reuses one NumericUpDown. It clamps the incoming value into the
 * control's range before showing it and converts the result back to a configured type.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UnitValueDisplayer
    {
        private static GeneralSettings s_generalSettings;
        private static UnitSettings s_unitSettings;

        public static void Init(GeneralSettings generalSettings, UnitSettings unitSettings)
        {
            s_generalSettings = generalSettings;
            s_unitSettings = unitSettings;
        }

        #region Unit Construction

        /// <summary>
        /// Looks the unit up in the settings passed in rather than in the shared ones. An unknown
        /// ID gives an empty symbol, so the text ends in a space.
        /// </summary>
        public static string ConstructDistanceText(double distanceValue, 
            LengthUnitSettings unitSettings, string unitID)
        {
            var targetUnit = unitSettings.SearchUnitByID(unitID);

            var unitSymbol = targetUnit == null ?
                             string.Empty : targetUnit.Symbol;

            // Precision comes from the shared general settings, so Init must have run or this line
            // fails.
            var newText = UtilConverter.ToString(distanceValue, s_generalSettings.DistancePrecision);

            return string.Format("{0} {1}", newText, unitSymbol);
        }
        /// <summary>
        /// Generate the distance text with the unit name appended
        /// </summary>
        public static string ConstructDistTextWithUnitName(double distanceValue, string unitName)
        {
            var newText = UtilConverter.ToString(distanceValue, s_generalSettings.DistancePrecision);
            
            return string.Format("{0} {1}", newText, unitName);
        }

        /// <summary>
        /// area value formatted with the area precision
        /// </summary>
        public static string ConstructAreaText(double areaValue)
        {
            return UtilConverter.ToString(areaValue, s_generalSettings.AreaPrecision);
        }

        /// <summary>
        /// The ID names a length unit, and that unit's AreaSymbol, not its Symbol, follows the
        /// number. An unknown ID leaves only a trailing space.
        /// </summary>
        public static string ConstructAreaTextWithUnitName(double areaValue, string unitID)
        {
            var newText = UtilConverter.ToString(areaValue, s_generalSettings.AreaPrecision);

            var lengthunit = s_unitSettings.LengthUnits.SearchUnitByID(unitID);

            var areaName = (lengthunit == null) ? string.Empty : lengthunit.AreaSymbol;

            return string.Format("{0} {1}", newText, areaName);
        }

        /// <summary>
        /// Same lookup as ConstructDistanceText, but in the shared length units.
        /// </summary>
        public static string ConstructDistTextWithUnitID(double distanceValue, string unitID)
        {
            var targetUnit = s_unitSettings.LengthUnits.SearchUnitByID(unitID);

            var unitSymbol = targetUnit == null ?
                             string.Empty : targetUnit.Symbol;

            return ConstructDistTextWithUnitName(distanceValue, unitSymbol);
        }

        public static string ConvertDistantceToString(double distanceValue)
        {
            return UtilConverter.ToString(distanceValue, s_generalSettings.DistancePrecision);
        }

        public static string ConstructAngleText(double value)
        {
            var newText = UtilConverter.ToString(value, s_generalSettings.AnglePrecision);

            // No space before the degree sign, unlike the distance and area formats.
            return string.Format("{0}{1}", newText, '°');
        }
        #endregion
    }

    #region UpDownValueEditor

    /// <summary>
    /// Each editor instance creates one NumericUpDown and shares it across every edit, so the range
    /// and decimal places set through the properties persist between edits. The default data type
    /// is int.
    /// </summary>
    public class UpDownValueEditor : UITypeEditor
    {
        private NumericUpDown _control;
        private Type _valueDataType;
       
        public UpDownValueEditor()
        {
            _control = new NumericUpDown();
            _valueDataType = typeof(int);
        }

        public decimal MinValue
        {
            get { return _control.Minimum; }
            set { _control.Minimum = value; }
        }

        public decimal MaxValue
        {
            get { return _control.Maximum; }
            set { _control.Maximum = value; }
        }

        public int DecimalPlaces
        {
            get { return _control.DecimalPlaces; }
            set { _control.DecimalPlaces = value; }
        }

        public decimal Value
        {
            get { return _control.Value; }
            // Assigning a value outside Minimum to Maximum throws ArgumentOutOfRangeException from
            // NumericUpDown.
            set { _control.Value = value; }
        }

        public Type DataType
        {
            get { return _valueDataType; }
            set { _valueDataType = value; }
        }

        /// <summary>
        /// Tells the property grid to show the control in a drop-down rather than a modal dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Without an IWindowsFormsEditorService the value is returned unchanged. Otherwise the
        /// value is first clamped, because NumericUpDown rejects out-of-range values: 150 with a
        /// maximum of 100 shows 100, and a null value converts to 0. DropDownControl blocks until
        /// the drop-down closes, and then the control's decimal is converted to DataType.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, 
            IServiceProvider provider,object value)
        {
            IWindowsFormsEditorService editor = null;

            if (provider != null)
            {
                editor = provider.GetService(
                    typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            if (editor != null)
            {                                
                _control.Value = Math.Min(Math.Max(Convert.ToDecimal(value), _control.Minimum), _control.Maximum);

                editor.DropDownControl(_control);

                // For int, Convert rounds to the nearest value with ties to even, so 2.5 becomes 2
                // and 3.5 becomes 4.
                value = Convert.ChangeType(_control.Value, _valueDataType);
            }

            return value;
        }
    }
    #endregion
}
