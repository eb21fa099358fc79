/*
 * Holds an ordered list of LengthUnit entries plus a default unit id, filled through AddItem or
 * AddUnit and searched by id. SearchByID is the only lookup, and UnitExists and DefaultUnitExists
 * build on it, so its case rule applies to all three. CopyFrom makes a deep copy, so later edits
 * to one list's units do not reach the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// One unit system's list of length units (metric or imperial) and the id of its default unit.
    /// Unit ids are compared ignoring case.
    /// </summary>
    public class LengthUnits : IEnumerable<LengthUnit>
    {
        /// <summary>
        /// Keeps insertion order and allows duplicate ids; lookups return the first match.
        /// </summary>
        private List<LengthUnit> _units;
        private string _defaultUnit;

        public LengthUnits()
        {
            _units = new List<LengthUnit>();
            // DefaultUnit is never checked against the list, so DefaultUnitExists is how a caller
            // tells whether it names a unit that is present.
            _defaultUnit = string.Empty;
        }

        public string DefaultUnit
        {
            get { return _defaultUnit; }
            set { _defaultUnit = value; }
        }

        public int Count
        {
            get { return _units.Count; }
        }

        public LengthUnit this[int index]
        {
            get { return _units[index]; }
        }

        public void AddItem(LengthUnit unit)
        {
            if (unit != null)
            {
                _units.Add(unit);
            }
        }

        /// <summary>
        /// Builds a new LengthUnit from the parts and appends it, without checking whether the id
        /// is already there.
        /// </summary>
        public void AddUnit(string id, string symbol, string fullName, string pluraName, string areaSymbol,
            double multiplier, bool isSystemUnit)
        {
            LengthUnit unit = new LengthUnit();
            unit.ID = id;
            unit.Symbol = symbol;
            unit.FullName = fullName;
            unit.PluraName = pluraName;
            unit.AreaSymbol = areaSymbol;
            unit.Multiplier = multiplier;
            unit.IsSystemUnit = isSystemUnit;
            _units.Add(unit);
        }

        public void Clear()
        {
            _units.Clear();
        }

        /// <summary>
        /// A linear scan that returns the first unit whose ID matches under the invariant culture
        /// ignoring case, so "MM" finds a unit with ID "mm"; it returns null when nothing matches.
        /// </summary>
        public LengthUnit SearchByID(string unitID)
        {
            foreach (LengthUnit unit in _units)
            {
                if (string.Equals(unit.ID, unitID, StringComparison.InvariantCultureIgnoreCase))
                {
                    return unit;
                }
            }

            return null;
        }

        public bool UnitExists(string unitID)
        {
            return SearchByID(unitID) != null;
        }

        public bool DefaultUnitExists()
        {
            return UnitExists(_defaultUnit);
        }

        /// <summary>
        /// Replaces the list with copies of the source's units.
        /// </summary>
        public void CopyFrom(LengthUnits data)
        {
            // Skipping a copy from itself matters: Clear would empty the very list the loop then
            // enumerates, and every unit would be lost.
            if (data != null && data != this)
            {
                _units.Clear();
                foreach (LengthUnit unit in data)
                {
                    LengthUnit copy = new LengthUnit();
                    copy.CopyFrom(unit);
                    _units.Add(copy);
                }
                _defaultUnit = data.DefaultUnit;
            }
        }

        public IEnumerator<LengthUnit> GetEnumerator()
        {
            return _units.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
