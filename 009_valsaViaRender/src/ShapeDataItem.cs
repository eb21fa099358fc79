/*
 * Pairs a ShapePropertyType with an untyped data object, and both can be changed after
 * construction.
 */
namespace valsaVia.Render
{
	public class ShapeDataItem
    {
        public ShapeDataItem(ShapePropertyType type, object data)
        {
            _type = type;
            _data = data;
        }

        public ShapePropertyType PropertyType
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
        /// Data is typed as object and nothing here checks it against PropertyType, so readers must
        /// cast it themselves.
        /// </summary>
        public object Data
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

        private ShapePropertyType _type;
        private object _data;
    }
}
