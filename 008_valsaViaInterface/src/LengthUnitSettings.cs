/*
 * Keeps two unit lists, metric and imperial, plus which system is the default, and answers ID
 * lookups across both. A lookup first asks which list contains the ID, checking metric before
 * imperial. It then searches that list. An ID found in neither list is searched for in the metric
 * list. DefaultUnit and CurrentUnits follow DefaultUnitType, and any value other than Imperial
 * selects the metric side. CopyFrom copies into the list objects already held rather than taking
 * the source's lists.
 */
namespace valsaVia.Interface
{
    public class LengthUnitSettings
	{
		private LengthUnits _metricUnits;
		private LengthUnits _imperialUnits;
		private LengthUnitType _defaultUnitType;
		
		public LengthUnitSettings()
		{
			_metricUnits = new LengthUnits();
			_imperialUnits = new LengthUnits();
			_defaultUnitType = LengthUnitType.Metric;
		}

        /// <summary>
        /// Calls each list's own CopyFrom on the existing list objects, so the two settings objects
        /// never end up holding the same list instances.
        /// </summary>
        public void CopyFrom(LengthUnitSettings data)
        {
            if (data != null)
            {
                this.MetricUnits.CopyFrom(data.MetricUnits);
                this.ImperialUnits.CopyFrom(data.ImperialUnits);
                this.DefaultUnitType = data.DefaultUnitType;
            }
        }

		public LengthUnits MetricUnits
		{
			get { return _metricUnits; }
			set { _metricUnits = value; }
		}

		public LengthUnits ImperialUnits
		{
			get { return _imperialUnits; }
			set { _imperialUnits = value; }
		}

        public LengthUnitType DefaultUnitType
		{
			get { return _defaultUnitType; }
			set { _defaultUnitType = value; }
		}

        /// <summary>
        /// With DefaultUnitType set to Imperial, this returns the imperial list's DefaultUnit.
        /// Metric, None or any other value returns the metric list's default.
        /// </summary>
        public string DefaultUnit
		{
			get
			{
				string unitName;
				switch (this.DefaultUnitType)
				{
                    case LengthUnitType.Metric:
                        unitName = _metricUnits.DefaultUnit;
                        break;
                    case LengthUnitType.Imperial:
                        unitName = _imperialUnits.DefaultUnit;
                        break;
                    default:
                        unitName = _metricUnits.DefaultUnit;
                        break;
                }
				return unitName;
			}
		}
		

        public LengthUnits CurrentUnits
		{
			get
			{
                LengthUnits lengthUnits = null;

                switch (this.DefaultUnitType)
				{
                    case LengthUnitType.Metric:
                        lengthUnits = _metricUnits;
                        break;
                    case LengthUnitType.Imperial:
                        lengthUnits = _imperialUnits;
                        break;
                    default:
                        lengthUnits = _metricUnits;
                        break;
                }

                return lengthUnits;
			}
		}

        /// <summary>
        /// Metric is checked first, so an ID present in both lists reports Metric. An ID in neither
        /// list reports None.
        /// </summary>
        public LengthUnitType FindUnitType(string unitID)
        {
            if (_metricUnits.UnitExists(unitID))
            {
                return LengthUnitType.Metric;
            }
            else if (_imperialUnits.UnitExists(unitID))
            {
                return LengthUnitType.Imperial;
            }

            return LengthUnitType.None;
        }

        /// <summary>
        /// Only Imperial selects the imperial list. Metric, None and every other value give the
        /// metric list, so the ID lookups below search the metric list for unknown IDs.
        /// </summary>
        public LengthUnits GetUnitsForType(LengthUnitType type)
        {
            LengthUnits units;
            
            if (type == LengthUnitType.Imperial)
            {
                units = _imperialUnits;                
            }
            else
            {
                units = _metricUnits;                
            }
        
            return units;
        }

        public string GetDefaultUnitForType(LengthUnitType type)
        {
            return GetUnitsForType(type).DefaultUnit;
        }

        /// <summary>
        /// For an unknown ID, FindUnitType returns None, which selects the metric list. The result
        /// is then whatever that list's SearchByID returns for a missing ID. The callers below
        /// treat null as "not found".
        /// </summary>
        public LengthUnit SearchUnitByID(string unitID)
        {
            LengthUnitType type = FindUnitType(unitID);
            LengthUnits units =GetUnitsForType(type);
            return units.SearchByID(unitID);
        }

		/// <summary>
		/// Returns true only when the list chosen for the ID yields a unit from SearchByID.
		/// </summary>
		public bool UnitExists(string unitID)
		{
            LengthUnitType type = FindUnitType(unitID);
            LengthUnits units = GetUnitsForType(type);
            return (units.SearchByID(unitID) != null);
		}

		/// <summary>
		/// Returns an empty string rather than null when no unit matches.
		/// </summary>
		public string GetUnitNameByID(string unitID)
		{
			string str = string.Empty;
			LengthUnit unit = SearchUnitByID(unitID);
			if (unit != null)
			{
				str = unit.FullName;
			}
			return str;
		}

		/// <summary>
		/// As with the name lookup, an unmatched ID gives an empty string.
		/// </summary>
		public string GetUnitSymbolByID(string unitID)
		{
			string str = string.Empty;
			LengthUnit unit = SearchUnitByID(unitID);
			if (unit != null)
			{
				str = unit.Symbol;
			}
			return str;
		}
    }
}
