/*
 * Keeps a most-recent list of at most Size distinct items, ordered from oldest at index 0 to
 * newest at the end. Enqueuing an item that is already present moves it to the end instead of
 * adding a duplicate. Whenever the count goes past Size, the oldest entries are dropped from the
 * front. The constructor picks the equality path once per type, and SearchItem uses separate
 * comparisons for value types, strings and other reference types. Callers read the contents
 * through the copies returned by GetItems or GetItemsInReverseOrder.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class FixedSizedQueue<T>
    {
        public const int DefaultSize = 10;
        public const int MinSize = 1;

        public FixedSizedQueue(int size)
        {
            // Sizes below one are raised to MinSize, so a queue always keeps at least one item.
            if (size < MinSize)
            {
                size = MinSize;
            }

            _size = size;

            _items = new List<T>(_size * 2);

            _isValueType = typeof(T).IsValueType;
            _isStringType = typeof(T) == typeof(string);
        }

        public void EnqueItem(T item)
        {
            // Example with Size 3 holding a, c, b: enqueuing c removes it and re-adds it, giving
            // a, b, c. Enqueuing d then gives a, b, c, d, and CheckSize drops a.
            int i = SearchItem(item);

            if (i >= 0)
            {
                _items.RemoveAt(i);
            }

            _items.Add(item);

            CheckSize();
        }

        public void EnqueItems(List<T> items)
        {
            if (items != null)
            {
                foreach (T item in items)
                {
                    EnqueItem(item);
                }
            }
        }

        public T DequeueItem()
        {
            // The oldest item is at index 0. On an empty queue the List indexer throws
            // ArgumentOutOfRangeException.
            T value = _items[0];

            _items.RemoveAt(0);

            return value;
        }

        public int SearchItem(T item)
        {
            // Returns the index of the first match counted from the oldest end, or -1 when nothing
            // matches.
            int index = -1;
            int i = 0;

            foreach (T value in _items)
            {
                bool isMatch = false;

                if (_isValueType)
                {
                    if (value.Equals(item))
                    {
                        isMatch = true;
                    }
                }
                else 
                if (_isStringType)
                {
                    if (object.Equals(value, item))
                    {
                        isMatch = true;
                    }
                }
                else
                {
                    // Guards stored null references so Equals is never called on null. A null item
                    // matches only a stored null.
                    if (value == null)
                    {
                        isMatch = (item == null);
                    }
                    else
                    {
                        isMatch = value.Equals(item);
                    }
                }

                if (isMatch)
                {
                    index = i;
                    break;
                }

                i++;
            }

            return index;
        }

        public List<T> GetItems()
        {
            // Returns a new list that callers can change without touching the queue, though
            // reference-type items themselves are shared.
            List<T> items = new List<T>();

            items.AddRange(_items);

            return items;
        }

        public List<T> GetItemsInReverseOrder()
        {
            List<T> items = new List<T>();

            items.AddRange(_items);
            items.Reverse();

            return items;
        }

        public void Clear()
        {
            _items.Clear();
        }

        public int Size 
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;

                if (_size < MinSize)
                {
                    _size = MinSize;
                }

                // Shrinking Size trims the oldest items at once. For example, with 5 items and a
                // new Size of 2, the first 3 are removed.
                CheckSize();
            }
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        public bool IsValueType
        {
            get
            {
                return _isValueType;
            }
        }

        public bool IsStringType
        {
            get
            {
                return _isStringType;
            }
        }

        private void CheckSize()
        {
            int n = _items.Count;

            // Removes from the front, so the newest items, up to Size of them, are kept.
            if (n > _size)
            {
                _items.RemoveRange(0, n - _size);
            }
        }

        List<T> _items;
        bool _isValueType;
        bool _isStringType;
        int _size = DefaultSize;
    }
}
