/*
 * Keeps an ordered list of DisplaySize entries that can be searched by name, indexed and
 * enumerated. CopyFrom rebuilds the list from fresh copies, so the two collections share no
 * entries.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface {
    public class DisplaySizes : IEnumerable<DisplaySize> {
        
        public DisplaySizes() {
            this._items = new List<DisplaySize>();
        }

        /// <summary>
        /// data must not be null, because it is enumerated directly. Each entry becomes a new
        /// DisplaySize, so later edits to the source entries do not reach this collection.
        /// </summary>
        public void CopyFrom( DisplaySizes data ) {
            this._items.Clear();
            foreach ( DisplaySize item in data ) {
                DisplaySize newItem = new valsaVia.Interface.DisplaySize();
                newItem.CopyFrom( item );
                this._items.Add( newItem );
            }
        }

        public void Clear() {
            this._items.Clear();
        }

        /// <summary>
        /// Null entries are skipped here, but the indexer setter can still store null.
        /// </summary>
        public void AddItem( DisplaySize item ) {
            if (item != null) {
                this._items.Add( item );
            }
        }

        public void AddItem( string name, int width, int height ) {
            DisplaySize item = new DisplaySize( name, width, height );
            this._items.Add( item );
        }

        /// <summary>
        /// The match ignores case under the invariant culture, so "hd" finds "HD". The first match
        /// in list order wins, and the result is null when nothing matches.
        /// </summary>
        public DisplaySize FindSizeByName( string name ) {
            DisplaySize size = null;
            foreach (DisplaySize item in this._items) {
                if (string.Equals( item.Name, name, StringComparison.InvariantCultureIgnoreCase )) {
                    size = item;
                    break;
                }
            }
            return size;
        }

        public int Count {
            get { return this._items.Count; }
        }

        public DisplaySize this[int index] {
            get {
                return this._items[index];
            }
            set {
                this._items[index] = value;
            }
        }

        /// <summary>
        /// Yields the stored entries themselves, not copies.
        /// </summary>
        public IEnumerator<DisplaySize> GetEnumerator() {
            foreach (DisplaySize item in this._items) {
                yield return item;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        private List<DisplaySize> _items;
    }
}
