using System.Collections.Generic;
using System.Linq;

namespace valsaVia.Utility
{
    /// <summary>
    /// A simple Dictionary based set class. This class
    /// internal using Dictionary to store value.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class DictionarySet<T> : System.Collections.Generic.IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the DictionarySet class.
        /// </summary>
        public DictionarySet() 
        {
            // Each item is stored as both key and value; only the keys are used.
            _vData = new Dictionary<T, T>();
        }

        /// <summary>
        /// Test a value is in list.
        /// </summary>
        /// <param name="item">The item to test.</param>
        /// <returns>Return true if the item is already in list.</returns>
        public bool ContainsItem(T item)
        {
            // Uses the default equality comparer of T, and a null item throws from Dictionary.
            return _vData.ContainsKey(item);
        }

        /// <summary>
        /// Add a value to the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(T item)
        {
            // Duplicates are ignored, so adding an item that is already present never throws.
            if (!_vData.ContainsKey(item))
            {
                _vData.Add(item, item);
            }
        }

        /// <summary>
        /// Remove a value from the list.
        /// </summary>
        /// <param name="item">The item remove.</param>
        public void RemoveItem(T item)
        {
            // Removing an item that is not present does nothing.
            if (_vData.ContainsKey(item))
            {
                _vData.Remove(item);
            }
        }

        /// <summary>
        /// Remove all item in this list.
        /// </summary>
        public void Clear()
        {
            _vData.Clear();
        }

        #region Public property

        /// <summary>
        /// Gets the items count.
        /// </summary>
        public int Count
        {
            get
            {
                return _vData.Count;
            }
        }

        #endregion

        #region Data

        private Dictionary<T, T> _vData;

        #endregion

        #region IEnumerable<T> 成员

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A System.Collections.Generic.IEnumerator{T}
        /// that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Order is not guaranteed. Changing the set while this loop runs throws
            // InvalidOperationException.
            foreach (T item in _vData.Keys)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An System.Collections.IEnumerator object that can be
        /// used to iterate through the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
