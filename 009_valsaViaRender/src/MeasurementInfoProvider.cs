/*
 * Static access point for the current length unit. Init stores a picture document and unit
 * settings in static fields, and each property reads through them on every call, so the unit ID
 * always comes from the document's current ScaleInfo, and its name, symbol and multiplier are
 * looked up in the settings by that ID. Init must run first: before it, LengthUnitSettings returns
 * null and every other property throws on the null field.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
    public static class MeasurementInfoProvider
    {
        #region Properties

        private static IPicDocument s_picDoc;

        private static LengthUnitSettings s_unitSettings;

        #endregion

        #region Constructor

        public static void Init(IPicDocument picDoc, LengthUnitSettings unitSettings)
        {
            s_picDoc = picDoc;
            s_unitSettings = unitSettings;
        }

        #endregion

        #region Public Data & Methods

        public static ImageLengthScaleInfo ImageLengthScaleInfo
        {
            get { return s_picDoc.ScaleInfo; }
        }

        public static LengthUnitSettings LengthUnitSettings
        {
            get { return s_unitSettings; }
        }

        public static string CurrentUnitID
        {
            get
            {
                return s_picDoc.ScaleInfo.UnitID;
            }
        }

        public static string CurrentUnitName
        {
            get
            {
                string unitID = CurrentUnitID;
                return s_unitSettings.GetUnitNameByID(unitID);
            }
        }

        public static string CurrentUnitSymbol
        {
            get
            {
                string unitID = CurrentUnitID;
                return s_unitSettings.GetUnitSymbolByID(unitID);
            }
        }

        public static double CurrentUnitMultiplier
        {
            get
            {
                // Falls back to 1 when the current ID matches no unit; a found unit is cast to
                // MeasurementUnit, which throws if it is another kind of LengthUnit.
                double mult = 1;
                LengthUnit unit = s_unitSettings.SearchUnitByID(CurrentUnitID);
                if (unit != null)
                {
                    mult = ((MeasurementUnit)unit).Multiplier;
                }
                return mult;
            }
        }

        #endregion
    }
}
