/*
 * An ordered list of named page sizes. It supports adding, indexed access, case-insensitive lookup
 * by name and enumeration. CopyFrom clears the list and refills it with new PageSize objects
 * copied from the source's items, so the two lists hold separate objects.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class PageSizes : IEnumerable<PageSize>
    {
        private List<PageSize> _items;

        public PageSizes()
        {
            _items = new List<PageSize>();
        }

        /// <summary>
        /// There is no null check. A null source throws from the foreach after this list has
        /// already been cleared.
        /// </summary>
        public void CopyFrom(PageSizes data)
        {
            _items.Clear();

            foreach (PageSize item in data)
            {
                PageSize pageSize = new PageSize();
                pageSize.CopyFrom(item);
                _items.Add(pageSize);
            }
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// A null item is ignored. Duplicates are allowed, and the item is stored by reference.
        /// </summary>
        public void AddItem(PageSize item)
        {
            if (item != null)
            {
                _items.Add(item);
            }
        }

        /// <summary>
        /// Adds without checking whether the name is already present.
        /// </summary>
        public void AddItem(string name, double width, double height)
        {
            PageSize item = new PageSize(name, width, height);
            _items.Add(item);
        }

        /// <summary>
        /// Returns the first match in insertion order, comparing with the invariant culture and
        /// ignoring case, so "a4" finds "A4". Returns null when nothing matches.
        /// </summary>
        public PageSize FindSizeByName(string name)
        {
            PageSize page = null;

            foreach (PageSize item in _items)
            {
                if (String.Equals(item.Name, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    page = item;
                    break;
                }
            }

            return page;
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list. The
        /// setter accepts null.
        /// </summary>
        public PageSize this[int index]
        {
            get
            {
                return _items[index];
            }
            set
            {
                _items[index] = value;
            }
        }

        #region IEnumerable<PageSize> Members

        /// <summary>
        /// Yields from the live list. Changing the list during enumeration makes the list's
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<PageSize> GetEnumerator()
        {
            foreach (PageSize item in _items)
            {
                yield return item;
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
