/*
 * Keeps an ordered list of items, each pairing a ShapePropertyType with a value. Items can be
 * added, looked up by type, or enumerated in insertion order.
 */
using System.Collections.Generic;

using valsaVia.Interface;

namespace valsaVia.Render
{
    public class ShapePropertyBag : IEnumerable<ShapeDataItem>
    {
        private List<ShapeDataItem> _vItems = null;

        public ShapePropertyBag()
        {            
            _vItems = new List<ShapeDataItem>();
        }

        public void AddProperty(ShapePropertyType type, object property)
        {
            ShapeDataItem item = new ShapeDataItem(type, property);
            _vItems.Add(item);
        }

        /// <summary>
        /// Returns the data of the earliest item added for the given type, skipping null items, or
        /// null when nothing matches. AddProperty keeps duplicates, so a later value for the same
        /// type never comes back from here but still shows up in enumeration.
        /// </summary>
        public object GetProperty(ShapePropertyType type)
        {
            object data = null;
            foreach (ShapeDataItem i in _vItems)
            {
                if (i != null && i.PropertyType == type)
                {
                    data = i.Data;
                    break;
                }
            }
            return data;
        }

        #region IEnumerable<ShapeDataItem> Members

        public IEnumerator<ShapeDataItem> GetEnumerator()
        {
            foreach (ShapeDataItem i in _vItems)
            {
                yield return i;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
