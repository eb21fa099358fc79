/*
 * Holds an ordered list of StyleItem entries. Two ways of filling it exist:
 * UpdateWithDataReference keeps the caller's own objects, while the CopyFrom and CopyTo overloads
 * build new items through StyleItem.CopyFrom, which clones each item's data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;

namespace valsaVia.Interface {
    public class StyleItemCollection : IStyleItemCollection {

        public StyleItemCollection() {
            _items = new List<StyleItem>();
        }

        public int Count {
            get { return _items.Count; }
        }

        /// <summary>
        /// Read-only access, with the range check left to the list.
        /// </summary>
        public StyleItem this[int index] {
            get {
                StyleItem p = _items[index];
                return p;
            }
        }

        public void Clear() {
            _items.Clear();
        }

        /// <summary>
        /// No null check is made, so a null entry can be added here.
        /// </summary>
        public void AddItem( StyleItem item ) {
            _items.Add( item );
        }

        /// <summary>
        /// Returns false instead of throwing when the index is outside 0 to Count - 1.
        /// </summary>
        public bool DeleteItem( int index ) {
            bool res = false;
            if (IsIndexValid( index )) {
                _items.RemoveAt( index );
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Keeps the given StyleItem objects themselves, so edits through either list reach the
        /// same items. A null list just empties this collection.
        /// </summary>
        public void UpdateWithDataReference( List<StyleItem> items ) {
            this.Clear();
            if (items != null) {
                foreach (StyleItem item in items) {
                    this._items.Add( item );
                }
            }
        }

        /// <summary>
        /// A null source leaves the contents as they were. Otherwise each item is rebuilt as a new
        /// StyleItem.
        /// </summary>
        public void CopyFrom( IStyleItemCollection data ) {
            if (data != null) {
                this.Clear();
                foreach (StyleItem item in data) {
                    StyleItem newItem = new valsaVia.Interface.StyleItem();
                    newItem.CopyFrom( item );
                    this._items.Add( newItem );
                }
            }
        }

        public void CopyFrom( BindingList<StyleItem> items ) {
            if (items != null) {
                this.Clear();
                foreach (StyleItem item in items) {
                    StyleItem newItem = new valsaVia.Interface.StyleItem();
                    newItem.CopyFrom( item );
                    this._items.Add( newItem );
                }
            }
        }

        /// <summary>
        /// Clears the target first, then fills it with copies, so the target keeps none of its old
        /// items.
        /// </summary>
        public void CopyTo( List<StyleItem> items ) {
            if (items != null && _items != null) {
                items.Clear();
                foreach (StyleItem item in _items) {
                    StyleItem newItem = new valsaVia.Interface.StyleItem();
                    newItem.CopyFrom( item );
                    items.Add( newItem );
                }
            }
        }

        public void CopyTo( BindingList<StyleItem> items ) {
            if (items != null && _items != null) {
                items.Clear();
                foreach (StyleItem item in _items) {
                    StyleItem newItem = new valsaVia.Interface.StyleItem();
                    newItem.CopyFrom( item );
                    items.Add( newItem );
                }
            }
        }

        /// <summary>
        /// Yields the stored items themselves, not copies.
        /// </summary>
        public IEnumerator<StyleItem> GetEnumerator() {
            foreach (StyleItem p in _items) {
                yield return p;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        private bool IsIndexValid( int index ) {
            return (index >= 0 && index < this.Count);
        }

        private List<StyleItem> _items;
    }
}
