/*
 * Holds an ordered list of gallery items of one kind, where a derived class supplies CopyItem and
 * every add or bulk load stores the copies it makes. The indexer, Data and enumeration hand out
 * the live items, not copies. Changes raise no event by themselves, so callers call
 * TriggerEvent_DataChanged after editing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// A named list of gallery items (line styles, marker styles). Items added are copied, so the
    /// collection owns its data; names are compared ignoring case.
    /// </summary>
    public abstract class GalleryItemCollection<T> : IEnumerable<T> where T : class, IGalleryItem
    {
        private List<T> _vItems = new List<T>();

        public event EventHandler DataChanged;

        public int Count
        {
            get { return _vItems.Count; }
        }

        public T this[int index]
        {
            get { return _vItems[index]; }
            // Unlike AddItem, the setter stores the given item itself, without copying it.
            set { _vItems[index] = value; }
        }

        public List<T> Data
        {
            get { return _vItems; }
            // The list is used as given, not copied; null becomes a new empty list, so _vItems is
            // never null.
            set { _vItems = value ?? new List<T>(); }
        }

        /// <summary>
        /// A copy of the item.
        /// </summary>
        protected abstract T CopyItem(T item);

        public void Clear()
        {
            _vItems.Clear();
        }

        public void AddItem(T item)
        {
            // Null items are skipped rather than stored.
            if (item != null)
            {
                _vItems.Add(CopyItem(item));
            }
        }

        public void UpdateWithData(List<T> vItems)
        {
            _vItems.Clear();
            if (vItems != null)
            {
                foreach (T item in vItems)
                {
                    AddItem(item);
                }
            }
        }

        public bool DeleteItem(int index)
        {
            // An out-of-range index returns false and leaves the list unchanged.
            if (index < 0 || index >= _vItems.Count)
            {
                return false;
            }
            _vItems.RemoveAt(index);
            return true;
        }

        public int FindByName(string name)
        {
            // Compares names in the invariant culture, ignoring case, and returns the first
            // match's index, or -1 if there is none; a null name matches an item whose Name is
            // null.
            return _vItems.FindIndex(item => string.Equals(item.Name, name, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool SwitchItems(int index0, int index1)
        {
            // Two equal valid indices still return true, with nothing changed.
            if (index0 < 0 || index0 >= _vItems.Count || index1 < 0 || index1 >= _vItems.Count)
            {
                return false;
            }
            T tmp = _vItems[index0];
            _vItems[index0] = _vItems[index1];
            _vItems[index1] = tmp;
            return true;
        }

        public void CopyTo(List<T> vItems)
        {
            // The target list is cleared first and filled with fresh copies, so later edits to it
            // do not reach this collection.
            vItems.Clear();
            foreach (T item in _vItems)
            {
                vItems.Add(CopyItem(item));
            }
        }

        protected void CopyFromItems(IEnumerable<T> items)
        {
            _vItems.Clear();
            if (items != null)
            {
                foreach (T item in items)
                {
                    AddItem(item);
                }
            }
        }

        public void TriggerEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _vItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
