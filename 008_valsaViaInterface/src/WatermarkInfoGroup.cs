using System;
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// The watermarks applied to one image, with a flag telling whether they are applied at all.
    /// The group owns copies of its watermarks.
    /// </summary>
    public class WatermarkInfoGroup : IEnumerable<WatermarkInfo>, IDisposable
    {
        private List<WatermarkInfo> _items;
        private bool _isValid;

        public WatermarkInfoGroup()
        {
            _items = new List<WatermarkInfo>();
            _isValid = false;
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public WatermarkInfo this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(WatermarkInfo item)
        {
            if (item != null)
            {
                _items.Add(item);
            }
        }

        /// <summary>
        /// Disposes and removes all watermarks; IsValid stays.
        /// </summary>
        public void Clear()
        {
            foreach (WatermarkInfo item in _items)
            {
                item.Dispose();
            }
            _items.Clear();
        }

        /// <summary>
        /// Replaces the watermarks with copies of the given ones; IsValid stays.
        /// </summary>
        public void SetWatermarks(IEnumerable<WatermarkInfo> watermarks)
        {
            List<WatermarkInfo> copies = new List<WatermarkInfo>();
            if (watermarks != null)
            {
                foreach (WatermarkInfo item in watermarks)
                {
                    if (item != null)
                    {
                        copies.Add(item.Clone() as WatermarkInfo);
                    }
                }
            }
            Clear();
            _items.AddRange(copies);
        }

        public void CopyFrom(WatermarkInfoGroup data)
        {
            if (data != null && data != this)
            {
                SetWatermarks(data);
                _isValid = data.IsValid;
            }
        }

        public IEnumerator<WatermarkInfo> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
