using System;
using System.Collections.Generic;

namespace valsaVia.Domain
{
    /// <summary>
    /// 字符串列表（最近文件、最近字体、不再提示的对话框）。
    /// The newest item is the last one; with a maximum count the oldest items drop off the front.
    /// </summary>
    public class StringItemList
    {
        private readonly List<string> _items = new List<string>();
        private readonly int _maxCount;

        public StringItemList()
            : this(0)
        {
        }

        /// <param name="maxCount">Largest number of items kept; 0 keeps any number.</param>
        public StringItemList(int maxCount)
        {
            _maxCount = maxCount;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public int MaxCount
        {
            get { return _maxCount; }
        }

        public List<string> Items
        {
            get { return _items; }
        }

        public void AddItem(string item)
        {
            _items.Add(item);
            while (_maxCount > 0 && _items.Count > _maxCount)
            {
                _items.RemoveAt(0);
            }
        }

        /// <summary>
        /// Removes every copy of the item, compared ignoring case (file paths and names).
        /// </summary>
        public bool RemoveItem(string item)
        {
            return _items.RemoveAll(s => string.Equals(s, item, StringComparison.OrdinalIgnoreCase)) > 0;
        }

        public bool Contains(string item)
        {
            return _items.Exists(s => string.Equals(s, item, StringComparison.OrdinalIgnoreCase));
        }

        public string GetItem(int index)
        {
            return _items[index];
        }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
