/*
 * A list of shape settings entries, each tagged with a ShapeSettingsType, plus a combined type
 * formed by OR-ing the tags of the entries added. Lookups match the tag exactly, and the first
 * match wins. SetItem replaces the data of a matching entry or appends a new one. Clear empties
 * the list and resets the combined type. Outside Clear, the combined type only gains bits.
 */
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class ShapeDataSettings : IEnumerable<ShapeDataSettingItem>
    {
        /// <summary>
        /// Starts at the enum's default value and grows through the add methods.
        /// </summary>
        ShapeSettingsType _type;
        List<ShapeDataSettingItem> _items;

        public ShapeDataSettings()
        {
            _items = new List<ShapeDataSettingItem>();
        }

        public ShapeSettingsType SettingsType
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Exposes the live list. Entries added or removed through it do not update SettingsType.
        /// </summary>
        public List<ShapeDataSettingItem> Items
        {
            get
            {
                return _items;
            }
        }

        public void AddItem(ShapeDataSettingItem item)
        {
            if (item != null)
            {
                _items.Add(item);
                // If the list holds items tagged A and B, SettingsType becomes A OR B.
                _type = _type | item.SettingsType;
            }
        }

        /// <summary>
        /// The new item is built with ShapeElementaryPropertyType.None, and its data is not checked
        /// for null here.
        /// </summary>
        public void AddItem(ShapeSettingsType type, IDataSettings data)
        {
            ShapeDataSettingItem item = new ShapeDataSettingItem(type, data, ShapeElementaryPropertyType.None);
            _items.Add(item);
            _type = _type | item.SettingsType;
        }

        /// <summary>
        /// Null data returns without any change. Only the first entry whose tag equals the type is
        /// updated. A combined tag such as A OR B does not match a lookup for A alone.
        /// </summary>
        public void SetItem(ShapeSettingsType type, IDataSettings data)
        {
            bool found = false;
            if (data == null)
            {
                return;
            }

            foreach (ShapeDataSettingItem item in _items)
            {
                if (item.SettingsType == type)
                {
                    item.Data = data;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                AddItem(type, data);
            }
        }

        /// <summary>
        /// Returns null when no entry has exactly this tag.
        /// </summary>
        public ShapeDataSettingItem GetItem(ShapeSettingsType type)
        {
            foreach (ShapeDataSettingItem item in _items)
            {
                if (item.SettingsType == type)
                {
                    return item;
                }
            }

            return null;
        }

        public bool ContainsType(ShapeSettingsType type)
        {
            foreach (ShapeDataSettingItem item in _items)
            {
                if (item.SettingsType == type)
                {
                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            _items.Clear();
            _type = ShapeSettingsType.None;
        }

        public IEnumerator<ShapeDataSettingItem> GetEnumerator()
        {
            foreach (ShapeDataSettingItem item in _items)
            {
                yield return item;
            }
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
