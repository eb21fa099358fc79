/*
 * Carries one decoded image property: its tag type, a display name, the typed value and an
 * optional formatted string. The name is looked up from the shared ImagePropertyTypeCollections
 * instance at construction.
 */
using System;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImagePropertyItemInfo
    {
        private string _valueAsString = "";
        private object _value;
        /// <summary>
        /// The parameterless constructor leaves the type as Artist and the name and text empty.
        /// </summary>
        ImagePropertyType _type = ImagePropertyType.Artist;
        private string _name = "";

        public ImagePropertyItemInfo()
        {
        }

        public ImagePropertyItemInfo(ImagePropertyType type, object value)
        {
            _type = type;
            // The name is fixed here, and setting PropertyType later does not refresh it.
            _name = ImagePropertyTypeCollections.GetInstance().GetPropertyName(type);
            _value = value;
        }

        public ImagePropertyItemInfo(ImagePropertyType type, object value, string valueAsString)
        {
            _type = type;
            _name = ImagePropertyTypeCollections.GetInstance().GetPropertyName(type);
            _value = value;
            _valueAsString = valueAsString;
        }
        public string Name
        {
            set 
            {
                _name = value;
            }
            get
            {
                return _name;
            }
        }
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public ImagePropertyType PropertyType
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

        /// <summary>
        /// Needs a non-null Value, because a null value makes this getter throw.
        /// </summary>
        public Type ValueType
        {
            get
            {
                return _value.GetType();
            }
        }

        public string ValueAsString
        {
            get
            {
                return _valueAsString;
            }
            set
            {
                _valueAsString = value;
            }
        }
    }
}
