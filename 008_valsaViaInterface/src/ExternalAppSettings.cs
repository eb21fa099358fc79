/*
 * Keeps an ordered list of ExternalApp entries in which the first entry has a special role,
 * reachable through FirstExternalApp and SetFirstItemValue. The list can be enumerated and
 * indexed. CopyFrom replaces it wholesale by building fresh entries, so the two settings objects
 * share no ExternalApp instances.
 */
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class ExternalAppSettings : IEnumerable<ExternalApp>
    {
        List<ExternalApp> _items;

        public ExternalAppSettings()
        {
            _items = new List<ExternalApp>();
        }

        public void AddItem(ExternalApp item)
        {
            _items.Add(item);
        }

        public void AddItem(string name, string file, string parameters)
        {
            ExternalApp item = new ExternalApp(name, file, parameters);
            _items.Add(item);
        }

        /// <summary>
        /// Unlike the FirstExternalApp setter, this copies values into the existing first entry, so
        /// outside references to that entry see the change. On an empty list it appends a copy,
        /// never the passed object itself. Null is ignored.
        /// </summary>
        public void SetFirstItemValue(ExternalApp data)
        {
            if (data == null)
                return;

            if (HasItems)
                _items[0].CopyFrom(data);
            else
            {
                ExternalApp item = new ExternalApp(data);
                _items.Add(item);
            }
        }

        public void Clear()
        {
            _items.Clear();
        }

        public void CopyFrom(ExternalAppSettings data)
        {
            // A null source leaves the list untouched; otherwise the old entries are dropped
            // before copying.
            if (data != null)
            {
                _items.Clear();
                foreach (ExternalApp ea in data)
                {
                    ExternalApp item = new ExternalApp(ea);
                    _items.Add(item);
                }
            }
        }

        public bool HasItems
        {
            get { return _items != null && _items.Count > 0; }
        }

        /// <summary>
        /// An out-of-range index throws from the underlying List.
        /// </summary>
        public ExternalApp this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        /// <summary>
        /// Returns null when the list is empty, rather than throwing. Setting stores the item by
        /// reference as the first entry (the settings file is read back through it); null is
        /// ignored.
        /// </summary>
        public ExternalApp FirstExternalApp
        {
            get
            {
                if (!HasItems)
                    return null;

                return _items[0];
            }
            set
            {
                if (value == null)
                    return;

                if (HasItems)
                    _items[0] = value;
                else
                    _items.Add(value);
            }
        }

        /// <summary>
        /// The list must not change while it is being enumerated, or the List enumerator throws.
        /// </summary>
        public IEnumerator<ExternalApp> GetEnumerator()
        {
            foreach (ExternalApp item in _items)
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
