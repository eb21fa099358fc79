/*
 * Keeps a list of global hotkey items, each identified by a GlobalHotkeyType and carrying a
 * Hotkey. The copying constructor and CopyFrom both make a fresh GlobalHotkeyItem for each source
 * item, so two settings objects share no items. A lookup by type takes the first match, while
 * resetting clears the hotkey of every match. The static Equals compares two lists by type,
 * without regard to order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class HotkeySettings : IEnumerable<GlobalHotkeyItem>
    {
        List<GlobalHotkeyItem> _items;

        public HotkeySettings()
        {
            _items = new List<GlobalHotkeyItem>();
        }

        public HotkeySettings(HotkeySettings data)
        {
            _items = new List<GlobalHotkeyItem>();
            if (data != null)
            {
                foreach (GlobalHotkeyItem item in data)
                {
                    GlobalHotkeyItem newItem = new GlobalHotkeyItem();
                    newItem.CopyFrom(item);
                    _items.Add(newItem);
                }
            }
        }

        public void CopyFrom(HotkeySettings data)
        {
            // The list is cleared before the null check, so CopyFrom(null) leaves it empty rather
            // than unchanged.
            Clear();

            if (data != null)
            {
                foreach (GlobalHotkeyItem item in data)
                {
                    GlobalHotkeyItem newItem = new GlobalHotkeyItem();
                    newItem.CopyFrom(item);
                    _items.Add(newItem);
                }
            }
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Items are added as given, so several items may share a type; FindItem then sees only the
        /// first of them.
        /// </summary>
        public void AddItem(GlobalHotkeyItem item)
        {
            _items.Add(item);
        }

        public bool ContainItem(GlobalHotkeyType type)
        {
            return this.FindItem(type) != null;
        }

        /// <summary>
        /// Returns the first item whose type matches, or null when none does; ContainItem builds on
        /// this.
        /// </summary>
        public GlobalHotkeyItem FindItem(GlobalHotkeyType type)
        {
            GlobalHotkeyItem item = null;
            foreach (GlobalHotkeyItem i in _items)
            {
                if (i.GlobalHotkeyType == type)
                {
                    item = i;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// Reset the Hotkey
        /// </summary>
        /// <param name="type"></param>
        /// <returns>Return true, if reset some items successfully.</returns>
        public bool ResetItem(GlobalHotkeyType type)
        {
            bool ret = false;
            // Every item of the given type is cleared, not just the first, and all the items stay
            // in the list.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (_items[i].GlobalHotkeyType == type)
                {
                    _items[i].Hotkey.Clear();
                    ret = true;
                }
            }
            return ret;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public GlobalHotkeyItem this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public IEnumerator<GlobalHotkeyItem> GetEnumerator()
        {
            foreach (GlobalHotkeyItem item in _items)
                yield return item;
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Order does not matter: {A: Ctrl+1, B: Ctrl+2} equals {B: Ctrl+2, A: Ctrl+1}. The lists
        /// must have the same length, and each item of data0 is looked up by type in data1.
        /// </summary>
        public static bool Equals(HotkeySettings data0, HotkeySettings data1)
        {
            // Be both empty
            if (data0 == null && data1 == null)
                return true;

            if ((data0 == null && data1 != null) || (data0 != null && data1 == null))
                return false;

            if (data0.Count != data1.Count)
                return false;

            bool ret = true;
            foreach (GlobalHotkeyItem item in data0)
            {
                GlobalHotkeyItem item1 = data1.FindItem(item.GlobalHotkeyType);
                if (item1 == null)
                {
                    ret = false;
                    break;
                }

                // The cast to object makes the call bind to Equals(object) on the Hotkey.
                if (!item.Hotkey.Equals((object)item1.Hotkey))
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }
    }
}
