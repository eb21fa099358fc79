/*
 * Keeps an ordered, editable list of special-character symbols and a flag for showing names as
 * hints. AddItem, SetValue and CopyFrom store new symbol objects built from the given ones. The
 * Items setter and the indexer store the caller's own objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The special characters offered for text (symbols with their names); the system set comes
    /// from SystemSpecialCharSymbols.
    /// </summary>
    public class SpecialCharSymbolSettings : ISpecialCharSymbolSettings
    {
        private List<SpecialCharSymbol> _vItems = new List<SpecialCharSymbol>();
        private bool _showNameAsHint = true;

        public int Count
        {
            get { return _vItems.Count; }
        }

        public SpecialCharSymbol this[int index]
        {
            get { return _vItems[index]; }
            set { _vItems[index] = value; }
        }

        public List<SpecialCharSymbol> Items
        {
            get { return _vItems; }
            // A null list becomes an empty one, so the other members never see null. A given list
            // is kept as it is, not copied.
            set { _vItems = value ?? new List<SpecialCharSymbol>(); }
        }

        public bool ShowNameAsHint
        {
            get { return _showNameAsHint; }
            set { _showNameAsHint = value; }
        }

        /// <summary>
        /// Replaces the symbols with the system ones.
        /// </summary>
        public void InitWithSystemSpecialCharSymbols()
        {
            // The existing symbols are cleared first, and then each system symbol is copied in.
            SetValue(SystemSpecialCharSymbols.GetSystemSpecialCharSymbols());
        }

        public void Clear()
        {
            _vItems.Clear();
        }

        public void AddItem(SpecialCharSymbol item)
        {
            if (item != null)
            {
                // Stores a copy, so later changes to the given symbol do not reach this list. Null
                // items are skipped.
                _vItems.Add(new SpecialCharSymbol(item.Symbol, item.Name));
            }
        }

        public void SetValue(List<SpecialCharSymbol> vItems)
        {
            _vItems.Clear();
            if (vItems != null)
            {
                foreach (SpecialCharSymbol item in vItems)
                {
                    AddItem(item);
                }
            }
        }

        /// <summary>
        /// An out-of-range index returns false instead of throwing.
        /// </summary>
        public bool DeleteItem(int index)
        {
            if (index < 0 || index >= _vItems.Count)
            {
                return false;
            }
            _vItems.RemoveAt(index);
            return true;
        }

        public int FindByName(String name)
        {
            // Returns -1 when no name matches; when names repeat, the first match wins.
            return _vItems.FindIndex(item => string.Equals(item.Name, name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Both indices must be valid. Equal indices succeed and change nothing.
        /// </summary>
        public bool SwitchItems(int index0, int index1)
        {
            if (index0 < 0 || index0 >= _vItems.Count || index1 < 0 || index1 >= _vItems.Count)
            {
                return false;
            }
            SpecialCharSymbol tmp = _vItems[index0];
            _vItems[index0] = _vItems[index1];
            _vItems[index1] = tmp;
            return true;
        }

        public void CopyFrom(ISpecialCharSymbolSettings data)
        {
            // A null source leaves the current settings unchanged.
            if (data == null)
            {
                return;
            }
            SetValue(data.Items);
            _showNameAsHint = data.ShowNameAsHint;
        }

        public IEnumerator<SpecialCharSymbol> GetEnumerator()
        {
            return _vItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
