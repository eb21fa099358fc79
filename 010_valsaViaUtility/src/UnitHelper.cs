/*
 * Fills and repairs the metric and imperial length-unit tables of a UnitSettings object. It also
 * maps DisplayUnit values to short and localized full names. Each unit is registered with an
 * invariant id, resource-based names and a factor in meters per unit. The Init methods clear each
 * table and rebuild it with the system units. CheckSystemUnits only adds missing system units and
 * replaces a missing default, leaving user changes in place.
 */
using System;
using valsaVia.Interface;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
	/// <summary>
	/// 为 UnitSettings 提供初始化功能。
	/// </summary>
	public class UnitHelper
	{
		#region constant

		// "in" 为公英制通用单位
		public const string UnitInvariantShortName_Inch = "in";

		/// <summary>
		/// Invariant short name for feet, returned by GetPageUnitShortName for DisplayUnit.Foot.
		/// </summary>
		public const string UnitInvariantShortName_Foot = "ft";

		// "cm", "mm", "m", "km" 为内部标准。

		public const string UnitInvariantShortName_Centimeter = "cm";

		public const string UnitInvariantShortName_Millimeter = "mm";

		public const string UnitInvariantShortName_Meter = "m";

		/// <summary>
		/// Used only for DisplayUnit.Pixel. No pixel unit is registered in the length tables.
		/// </summary>
		public const string UnitInvariantShortName_Pixel = "px";
		#endregion

		#region InitWithSystemUnits

		/// <summary>
		/// Only the length units are initialized. A null argument does nothing.
		/// </summary>
		public static void InitWithSystemUnits(UnitSettings data)
		{
			if (data.IsNotNull())
			{
				InitWithSystemLengthUnits(data.LengthUnits);
			}
		}

		/// <summary>
		/// Both tables are rebuilt before the default unit type is set to Metric, so a null
		/// argument or null sub-table is simply skipped.
		/// </summary>
		public static void InitWithSystemLengthUnits(LengthUnitSettings data)
		{
			if (data.IsNotNull())
			{
				InitWithSystemMetricUnits(data.MetricUnits);
				InitWithSystemImperialUnits(data.ImperialUnits);
				data.DefaultUnitType = LengthUnitType.Metric;
			}
		}

		public static void InitWithSystemMetricUnits(LengthUnits data)
		{
			if (data.IsNotNull())
			{
				// The table is cleared first, so these entries replace its contents rather than
				// being appended to them.
				data.Clear();
				// The first argument is the invariant id that UnitExists, DefaultUnit and SameUnit
				// work with. The number is the size of one unit in meters, so 3 Kilometer is 3 ×
				// 1000 = 3000 m.
				data.AddUnit("Meter",
					Resources.UnitHelper_ShortNameMeter,
					Resources.UnitHelper_FullNameMeter,
					Resources.UnitHelper_PluraNameMeter,
					Resources.UnitHelper_AreaNameMeter, 
					1, true);
				data.AddUnit("Kilometer",
					Resources.UnitHelper_ShortNameKiloMeter,
					Resources.UnitHelper_FullNameKiloMeter,
					Resources.UnitHelper_PluraNameKiloMeter,
					Resources.UnitHelper_AreaNameKiloMeter,
					1000, true);
				data.AddUnit("Decimeter",
					Resources.UnitHelper_ShortNameDeciMeter,
					Resources.UnitHelper_FullNameDeciMeter,
					Resources.UnitHelper_PluraNameDeciMeter,
					Resources.UnitHelper_AreaNameDeciMeter,
					0.1, true);
				data.AddUnit("Centimeter",
					Resources.UnitHelper_ShortNameCentiMeter,
					Resources.UnitHelper_FullNameCentiMeter,
					Resources.UnitHelper_PluraNameCentiMeter,
					Resources.UnitHelper_AreaNameCentiMeter,
					0.01, true);
				data.AddUnit("Millimeter",
					Resources.UnitHelper_ShortNameMilliMeter,
					Resources.UnitHelper_FullNameMilliMeter,
					Resources.UnitHelper_PluraNameMilliMeter,
					Resources.UnitHelper_AreaNameMilliMeter,
					0.001, true);
				data.AddUnit("Micrometer",
					Resources.UnitHelper_ShortNameMicroMeter,
					Resources.UnitHelper_FullNameMicroMeter,
					Resources.UnitHelper_PluraNameMicroMeter,
					Resources.UnitHelper_AreaNameMicroMeter,
					0.000001, true);
				data.AddUnit("Nanometer",
					Resources.UnitHelper_ShortNameNanoMeter,
					Resources.UnitHelper_FullNameNanoMeter,
					Resources.UnitHelper_PluraNameNanoMeter,
					Resources.UnitHelper_AreaNameNanoMeter,
					0.000000001, true);
				data.AddUnit("Picometer",
					Resources.UnitHelper_ShortNamePicoMeter,
					Resources.UnitHelper_FullNamePicoMeter,
					Resources.UnitHelper_PluraNamePicoMeter,
					Resources.UnitHelper_AreaNamePicoMeter,
					0.000000000001, true);
				data.AddUnit("Femtometer",
					Resources.UnitHelper_ShortNameFemtoMeter,
					Resources.UnitHelper_FullNameFemtoMeter,
					Resources.UnitHelper_PluraNameFemtoMeter,
					Resources.UnitHelper_AreaNameFemtoMeter,
					0.000000000000001, true);
				// The default is set after the units are added, so the id refers to an entry this
				// method just created.
				data.DefaultUnit = "Meter";
			}
		}

		public static void InitWithSystemImperialUnits(LengthUnits data)
		{
			if (data.IsNotNull())
			{
				data.Clear();
				// The imperial factors are exact meter values. Mile is 5280 × 0.3048 = 1609.344
				// and Yard is 3 × 0.3048 = 0.9144, so converting through meters gives whole-number
				// ratios.
				data.AddUnit("Foot",
					Resources.UnitHelper_ShortNameFoot,
					Resources.UnitHelper_FullNameFoot,
					Resources.UnitHelper_PluraNameFoot,
					Resources.UnitHelper_AreaNameFoot,
					0.3048, true);
				data.AddUnit("Mile",
					Resources.UnitHelper_ShortNameMile,
					Resources.UnitHelper_FullNameMile,
					Resources.UnitHelper_PluraNameMile,
					Resources.UnitHelper_AreaNameMile,
					1609.344, true);
				data.AddUnit("Inch",
					Resources.UnitHelper_ShortNameInch,
					Resources.UnitHelper_FullNameInch,
					Resources.UnitHelper_PluraNameInch,
					Resources.UnitHelper_AreaNameInch,
					0.0254, true);
				data.AddUnit("Yard",
					Resources.UnitHelper_ShortNameYard,
					Resources.UnitHelper_FullNameYard,
					Resources.UnitHelper_PluraNameYard,
					Resources.UnitHelper_AreaNameYard,
					0.9144, true);
				// Foot is the default for the imperial table, just as Meter is for the metric
				// table.
				data.DefaultUnit = "Foot";
			}
		}
		#endregion

		#region CheckSystemUnits
		/// <summary>
		/// 检查系统标准单位是否完整。
		/// </summary>
		public static void CheckSystemUnits(UnitSettings data)
		{
			// Missing units are added before defaults are checked, so the fallback defaults
			// "Meter" and "Foot" name units that exist by then. Unlike InitWithSystemLengthUnits,
			// DefaultUnitType is not touched.
			if (data.IsNotNull())
			{
				CheckSystemLengthUnits(data.LengthUnits);
				CheckDefaultUnits(data.LengthUnits);				
			}
		}

		#endregion

		/// <summary>
		/// Returns invariant, non-localized abbreviations. Any DisplayUnit outside the six cases
		/// yields string.Empty.
		/// </summary>
		public static string GetPageUnitShortName(DisplayUnit unit)
		{
			string strRValue = string.Empty;

			switch (unit)
			{
				case DisplayUnit.Pixel:
					strRValue = UnitInvariantShortName_Pixel;
					break;
				case DisplayUnit.Inch:
					strRValue = UnitInvariantShortName_Inch;
					break;
				case DisplayUnit.Foot:
					strRValue = UnitInvariantShortName_Foot;
					break;
				case DisplayUnit.Millimeter:
					strRValue = UnitInvariantShortName_Millimeter;
					break;
				case DisplayUnit.Centimeter:
					strRValue = UnitInvariantShortName_Centimeter;
					break;
				case DisplayUnit.Meter:
					strRValue = UnitInvariantShortName_Meter;
					break;
			}
			return strRValue;
		}

		/// <summary>
		/// Full names come from the resource strings, so they follow the UI language. Unmapped
		/// values yield string.Empty.
		/// </summary>
		public static string GetPageUnitFullName(DisplayUnit unit)
		{
			string strRValue = string.Empty;

			switch (unit)
			{
				case DisplayUnit.Pixel:
					strRValue = Resources.UnitHelper_FullNamePixel;
					break;
				case DisplayUnit.Inch:
					strRValue = Resources.UnitHelper_FullNameInch;
					break;
				case DisplayUnit.Foot:
					strRValue = Resources.UnitHelper_FullNameFoot;
					break;
				case DisplayUnit.Millimeter:
					strRValue = Resources.UnitHelper_FullNameMilliMeter;
					break;
				case DisplayUnit.Centimeter:
					strRValue = Resources.UnitHelper_FullNameCentiMeter;
					break;
				case DisplayUnit.Meter:
					strRValue = Resources.UnitHelper_FullNameMeter;
					break;
			}
			return strRValue;
		}

		/// <summary>
		/// string.Equals(string, string) is an ordinal, case-sensitive comparison, so "Meter" and
		/// "meter" differ, while two nulls count as the same unit.
		/// </summary>
		public static bool SameUnit(string idUnit1, string idUnit2)
		{
			return string.Equals(idUnit1, idUnit2);
		}

		#region private method
		/// <summary>
		/// 检查系统标准单位是否完整。
		/// </summary>
		private static void CheckSystemLengthUnits(LengthUnitSettings data)
		{
			// Each system id is added only when UnitExists reports it missing. Existing entries
			// keep their names and factors, and user-added units stay.
			if (data.IsNull())
			{
				return;
			}

			LengthUnits clsUnits = data.MetricUnits;
			// The factors below repeat those in InitWithSystemMetricUnits. Changing one set
			// without the other makes repaired tables differ from freshly initialized ones.
			if (clsUnits.UnitExists("Meter") == false)
			{
				clsUnits.AddUnit("Meter",
					Resources.UnitHelper_ShortNameMeter,
					Resources.UnitHelper_FullNameMeter,
					Resources.UnitHelper_PluraNameMeter,
					Resources.UnitHelper_AreaNameMeter, 
					1, true);
			}
			if (clsUnits.UnitExists("Kilometer") == false)
			{
				clsUnits.AddUnit("Kilometer",
					Resources.UnitHelper_ShortNameKiloMeter,
					Resources.UnitHelper_FullNameKiloMeter,
					Resources.UnitHelper_PluraNameKiloMeter,
					Resources.UnitHelper_AreaNameKiloMeter,
					1000, true);
			}
			if (clsUnits.UnitExists("Decimeter") == false)
			{
				clsUnits.AddUnit("Decimeter",
					Resources.UnitHelper_ShortNameDeciMeter,
					Resources.UnitHelper_FullNameDeciMeter,
					Resources.UnitHelper_PluraNameDeciMeter,
					Resources.UnitHelper_AreaNameDeciMeter,
					0.1, true);
			}

			if (clsUnits.UnitExists("Centimeter") == false)
			{
				clsUnits.AddUnit("Centimeter",
					Resources.UnitHelper_ShortNameCentiMeter,
					Resources.UnitHelper_FullNameCentiMeter,
					Resources.UnitHelper_PluraNameCentiMeter,
					Resources.UnitHelper_AreaNameCentiMeter,
					0.01, true);
			}
			if (clsUnits.UnitExists("Millimeter") == false)
			{
				clsUnits.AddUnit("Millimeter",
					Resources.UnitHelper_ShortNameMilliMeter,
					Resources.UnitHelper_FullNameMilliMeter,
					Resources.UnitHelper_PluraNameMilliMeter,
					Resources.UnitHelper_AreaNameMilliMeter,
					0.001, true);
			}
			if (clsUnits.UnitExists("Micrometer") == false)
			{
				clsUnits.AddUnit("Micrometer",
					Resources.UnitHelper_ShortNameMicroMeter,
					Resources.UnitHelper_FullNameMicroMeter,
					Resources.UnitHelper_PluraNameMicroMeter,
					Resources.UnitHelper_AreaNameMicroMeter,
					0.000001, true);
			}
			if (clsUnits.UnitExists("Nanometer") == false)
			{
				clsUnits.AddUnit("Nanometer",
					Resources.UnitHelper_ShortNameNanoMeter,
					Resources.UnitHelper_FullNameNanoMeter,
					Resources.UnitHelper_PluraNameNanoMeter,
					Resources.UnitHelper_AreaNameNanoMeter,
					0.000000001, true);
			}
			if (clsUnits.UnitExists("Picometer") == false)
			{
				clsUnits.AddUnit("Picometer",
					Resources.UnitHelper_ShortNamePicoMeter,
					Resources.UnitHelper_FullNamePicoMeter,
					Resources.UnitHelper_PluraNamePicoMeter,
					Resources.UnitHelper_AreaNamePicoMeter,
					0.000000000001, true);
			}
			if (clsUnits.UnitExists("Femtometer") == false)
			{
				clsUnits.AddUnit("Femtometer",
					Resources.UnitHelper_ShortNameFemtoMeter,
					Resources.UnitHelper_FullNameFemtoMeter,
					Resources.UnitHelper_PluraNameFemtoMeter,
					Resources.UnitHelper_AreaNameFemtoMeter,
					0.000000000000001, true);
			}

			// The same check for the imperial table, with the factors used in
			// InitWithSystemImperialUnits.
			clsUnits = data.ImperialUnits;
			if (clsUnits.UnitExists("Foot") == false)
			{
				clsUnits.AddUnit("Foot",
					Resources.UnitHelper_ShortNameFoot,
					Resources.UnitHelper_FullNameFoot,
					Resources.UnitHelper_PluraNameFoot,
					Resources.UnitHelper_AreaNameFoot,
					0.3048, true);
			}
			if (clsUnits.UnitExists("Mile") == false)
			{
				clsUnits.AddUnit("Mile",
					Resources.UnitHelper_ShortNameMile,
					Resources.UnitHelper_FullNameMile,
					Resources.UnitHelper_PluraNameMile,
					Resources.UnitHelper_AreaNameMile,
					1609.344, true);
			}
			if (clsUnits.UnitExists("Inch") == false)
			{
				clsUnits.AddUnit("Inch",
					Resources.UnitHelper_ShortNameInch,
					Resources.UnitHelper_FullNameInch,
					Resources.UnitHelper_PluraNameInch,
					Resources.UnitHelper_AreaNameInch,
					0.0254, true);
			}
			if (clsUnits.UnitExists("Yard") == false)
			{
				clsUnits.AddUnit("Yard",
					Resources.UnitHelper_ShortNameYard,
					Resources.UnitHelper_FullNameYard,
					Resources.UnitHelper_PluraNameYard,
					Resources.UnitHelper_AreaNameYard,
					0.9144, true);
			}
		}
		private static void CheckDefaultUnits(LengthUnitSettings data)
		{
			if (data.IsNull())
			{
				return;
			}
			LengthUnits clsUnits = data.MetricUnits;
			// The default is replaced only when DefaultUnitExists returns false, so a valid
			// user-chosen default is kept.
			if (clsUnits.DefaultUnitExists() == false)
			{
				clsUnits.DefaultUnit = "Meter";
			}

			clsUnits = data.ImperialUnits;
			if (clsUnits.DefaultUnitExists() == false)
			{
				clsUnits.DefaultUnit = "Foot";
			}
		}
		#endregion		
	}
}
