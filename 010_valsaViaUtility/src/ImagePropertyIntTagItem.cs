/*
 * Lookup table for one image property tag, holding the tag's id and name and a map from integer
 * values to display text. Both AddItem overloads insert or overwrite by key, so the last text
 * added for a key wins. GetValue returns an empty string for an unknown key, so a caller that must
 * tell an unknown key from empty text checks ContainsKey first. ImagePropertyIntValueItem pairs
 * one integer key with its text.
 */
using System.Collections.Generic;

namespace valsaVia.Utility
{
    class ImagePropertyIntTagItem
    {
        private int _id;
        private string _name;
        Dictionary<int,ImagePropertyIntValueItem> _vValueItems;

        public ImagePropertyIntTagItem()
        {
            // A default instance has id -1 and an empty name until they are set.
            _id = -1;
            _name = "";
            _vValueItems = new Dictionary<int, ImagePropertyIntValueItem>();
        }

        public ImagePropertyIntTagItem(int id,string name)
        {
            _id = id;
            _name = name;
            _vValueItems = new Dictionary<int, ImagePropertyIntValueItem>();
        }

        public int ID
        {
            set 
            {
                _id = value;
            }
            get
            {
                return _id;
            }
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

        public bool ContainsKey(int key)
        {
            return _vValueItems.ContainsKey(key);
        }

        /// <summary>
        /// A missing key gives an empty string rather than throwing.
        /// </summary>
        public string GetValue(int key)
        {
            if (_vValueItems.ContainsKey(key))
            {
                return _vValueItems[key].Value;
            }
            return "";
        }

        public void AddItem(int key,string value)
        {
            ImagePropertyIntValueItem item = new ImagePropertyIntValueItem(key,value);
            if (_vValueItems.ContainsKey(key))
            {
                _vValueItems[key] = item;
                return;
            }
            else
            {
                _vValueItems.Add(key, item);
                return;
            }
        }

        /// <summary>
        /// Null items are ignored. The key is read from item.ID when the item is added, so changing
        /// its ID later leaves it stored under the old key.
        /// </summary>
        public void AddItem(ImagePropertyIntValueItem item)
        {
            if (item != null)
            {
                int key = item.ID;

                if (_vValueItems.ContainsKey(key))
                {
                    _vValueItems[key] = item;
                }
                else
                {
                    _vValueItems.Add(key, item);
                }
            }
        }
    }

    /// <summary>
    /// One integer value and the text shown for it.
    /// </summary>
    class ImagePropertyIntValueItem
    {
        private int _id;
        private string _value;

        public ImagePropertyIntValueItem(int id,string value)
        {
            _id = id;
            _value = value;
        }

        public int ID
        {
            set 
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        public string Value
        {
            set
            {
                _value = value;
            }
            get
            {
                return _value;
            }
        }
    }
}
