/*
 * Pairs a shape settings type with an IDataSettings object and an optional elementary property.
 * The constructor stores the data reference as given, without copying, so later changes to that
 * object show through Data. The property defaults to ShapeElementaryPropertyType.None when
 * omitted, and all three values can be replaced afterwards.
 */
namespace valsaVia.Interface
{
    public class ShapeDataSettingItem
    {
        ShapeSettingsType _type;
        IDataSettings _data;
        ShapeElementaryPropertyType _specifiedProperty;

        public ShapeDataSettingItem(ShapeSettingsType type, IDataSettings data,
            ShapeElementaryPropertyType specifiedProperty= ShapeElementaryPropertyType.None)
        {
            _type = type;
            _data = data;
            _specifiedProperty = specifiedProperty;
        }

        public ShapeSettingsType SettingsType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public IDataSettings Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public ShapeElementaryPropertyType SpecifiedProperty
        {
            get
            {
                return _specifiedProperty;
            }
            set
            {
                _specifiedProperty = value;
            }
        }
    }
}
