/*
 * Describes measurement units as plain data holders. The base unit carries an identifier, a
 * symbol, full and plural names, a conversion multiplier and a system-unit flag. The length unit
 * adds an area symbol and a lower bound on its multiplier. Both types copy from another instance
 * through their properties. Because Multiplier is virtual, a copy into a length unit always passes
 * through its bounded setter, whichever CopyFrom is called.
 */
using System;

namespace valsaVia.Interface
{
    public class LengthUnit : MeasurementUnit
    {
        /// <summary>
        /// Lower bound for Multiplier. Double.Epsilon is the smallest positive double, so zero or
        /// negative multipliers become a tiny positive value. This is a public instance field, and
        /// changing it later does not re-check a multiplier that is already stored.
        /// </summary>
        public double MinLengthMultiplier = Double.Epsilon;

        private string _areaSymbol;

        public LengthUnit()
            : base()
        {
            _areaSymbol = string.Empty;
        }

        public string AreaSymbol
        {
            get { return _areaSymbol; }
            set { _areaSymbol = value; }
        }

        /// <summary>
        /// This is an overload of the base CopyFrom, not an override. An argument typed as
        /// LengthUnit selects it and also copies AreaSymbol. An argument typed as MeasurementUnit
        /// selects the base version, which leaves AreaSymbol unchanged. A null source does nothing.
        /// </summary>
        public void CopyFrom(LengthUnit data)
        {
            if (data != null)
            {
                this.ID = data.ID;
                this.Symbol = data.Symbol;
                this.FullName = data.FullName;
                this.PluraName = data.PluraName;
                this.AreaSymbol = data.AreaSymbol;
                this.Multiplier = data.Multiplier;
                this.IsSystemUnit = data.IsSystemUnit;
            }
        }

        /// <summary>
        /// Setting 0 or -2.5 stores MinLengthMultiplier, while 0.001 is stored as given. NaN fails
        /// the comparison, so NaN is stored unchanged.
        /// </summary>
        public override double Multiplier
        {
            get
            {
                return _multiplier;
            }
            set
            {
                _multiplier = value;
                if (_multiplier < MinLengthMultiplier)
                {
                    _multiplier = MinLengthMultiplier;
                }
            }
        }
    }

    public class MeasurementUnit
    {
        protected string _id;
        protected string _symbol;
        protected string _fullName;
        /// <summary>
        /// Unlike the other strings, this one is not set by the constructor, so it is null until
        /// assigned.
        /// </summary>
        protected string _pluraName;
        protected double _multiplier;
        protected bool _isSystemUnit;

        public MeasurementUnit()
        {
            _id = String.Empty;
            _symbol = String.Empty;
            _fullName = String.Empty;
            // The float literal 1.0F converts exactly to the double 1.0.
            _multiplier = 1.0F;
            _isSystemUnit = false;
        }

        /// <summary>
        /// Assigns through the properties. Because Multiplier is virtual, calling this on a
        /// LengthUnit still applies that unit's lower bound.
        /// </summary>
        public void CopyFrom(MeasurementUnit data)
        {
            if (data != null)
            {
                this.ID = data.ID;
                this.Symbol = data.Symbol;
                this.FullName = data.FullName;
                this.PluraName = data.PluraName;
                this.Multiplier = data.Multiplier;
                this.IsSystemUnit = data.IsSystemUnit;
            }
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string PluraName
        {
            get { return _pluraName; }
            set { _pluraName = value; }
        }

        public virtual double Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        public bool IsSystemUnit
        {
            get { return _isSystemUnit; }
            set { _isSystemUnit = value; }
        }
    }
    
}
