namespace valsaVia.Interface
{
    /// <summary>
    /// The units the user works with; for now the length units (metric and imperial lists and
    /// the default system).
    /// </summary>
    public class UnitSettings
    {
        private LengthUnitSettings _lengthUnits;

        public UnitSettings()
        {
            _lengthUnits = new LengthUnitSettings();
        }

        public LengthUnitSettings LengthUnits
        {
            get { return _lengthUnits; }
            set { _lengthUnits = value; }
        }

        public void CopyFrom(UnitSettings data)
        {
            if (data != null)
            {
                _lengthUnits.CopyFrom(data.LengthUnits);
            }
        }
    }
}
