using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// A length unit as the unit settings page lists it: the unit with the flag of the default
    /// unit.
    /// </summary>
    public class LengthUnitItem : LengthUnit
    {
        private bool _isDefault;

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
    }
}
