/*
 * Registers global hotkeys from the settings against one window handle and dispatches incoming
 * hotkey messages to actions chosen by hotkey type. SetCurrentMainWindow must come first, since it
 * stores the handle that registration and unregistration use. RegisterHotkeys then gives each
 * non-empty hotkey a new id and records the id-to-item mapping. TryHandleHotkey reads that mapping
 * to find the action. The handle, the mapping and the id counter are shared by every method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Native;

namespace valsaVia.Domain
{
    public class GlobalHotkeyManager
    {
        private const int WM_HOTKEY = 0x0312;

        private HotkeySettings _hotkeys;
        private IntPtr _hWndMain;
        /// <summary>
        /// Holds only the hotkeys the native call accepted, keyed by the id they were registered
        /// under.
        /// </summary>
        private Dictionary<int, GlobalHotkeyItem> _registeredHotkeys;
        /// <summary>
        /// Last id handed out; zero after Reset, so the first registration uses id 1.
        /// </summary>
        private int _nextHotkeyIndex;

        public GlobalHotkeyManager(HotkeySettings hotkeys)
        {
            this._hotkeys = hotkeys;

            _registeredHotkeys = new Dictionary<int, GlobalHotkeyItem>();
        }

        public void SetCurrentMainWindow(IntPtr hWndMain)
        {
            // Reset clears the mapping and counter without unregistering anything.
            this.Reset();

            this._hWndMain = hWndMain;

        }

        public void ClearHotkeys()
        {
            // Unregisters, then drops all state, including the window handle.
            foreach (int id in _registeredHotkeys.Keys)
            {
                NativeProxy.UnregisterHotKey(_hWndMain, id);
            }

            Reset();
        }

        /// <summary>
        /// Unregister hotkeys only
        /// </summary>
        public void UnregisterHotkeys()
        {
            // The mapping and counter are kept, so a later RegisterHotkeys continues with new ids.
            foreach (int id in _registeredHotkeys.Keys)
            {
                NativeProxy.UnregisterHotKey(_hWndMain, id);
            }
        }

        public bool RegisterHotkeys(List<GlobalHotkeyItem> conflictingItems)
        {
            bool success = false;

            // Every item that fails comes back in this list. For example, with three hotkeys where
            // the second is rejected, ids 1 to 3 are used, the mapping holds 1 and 3, and the
            // result is false.
            conflictingItems.Clear();

            foreach (GlobalHotkeyItem item in _hotkeys)
            {
                if (!item.Hotkey.IsEmpty)
                {
                    if (!RegisterHotkey(item))
                    {
                        conflictingItems.Add(item);
                    }
                }
            }

            if (conflictingItems.Count <= 0)
            {
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Handles global hotkeys by executing a message.
        /// </summary>
        /// <returns>Whether the hotkey is handled.</returns>
        public bool TryHandleHotkey(ref Message msg)
        {
            bool success = false;

            if (msg.Msg == WM_HOTKEY)
            {
                // WParam carries the id given at registration.
                int hotkeyId = msg.WParam.ToInt32();

                GlobalHotkeyItem hotkeyItem = GetRegisteredHotkey(hotkeyId);
                if (hotkeyItem == null)
                {
                    return false;
                }

                var processAction = GlobalHotkeyHelper.GetActionForHotkey(hotkeyItem.GlobalHotkeyType);
                if (processAction == null)
                {
                    return false;
                }

                // Only here can the result be true; it is whatever the action returns.
                success = processAction();
            }

            return success;
        }

        private void Reset()
        {
            this._hWndMain = IntPtr.Zero;
            this._registeredHotkeys.Clear();
            this._nextHotkeyIndex = 0;
        }

        private int GetNextHotkeyIndex()
        {
            _nextHotkeyIndex++;
            return _nextHotkeyIndex;
        }

        private bool RegisterHotkey(GlobalHotkeyItem hotkey)
        {
            bool success = false;
            // An id is used up even when registration fails.
            int id = GetNextHotkeyIndex();

            var registered = NativeProxy.RegisterHotkey(_hWndMain, id, hotkey.Hotkey);
            if (registered)
            {
                _registeredHotkeys.Add(id, hotkey);
                success = true;
            }

            return success;
        }

        private GlobalHotkeyItem GetRegisteredHotkey(int id)
        {
            GlobalHotkeyItem hotkeyItem = null;

            if (_registeredHotkeys.ContainsKey(id))
            {
                hotkeyItem = _registeredHotkeys[id];
            }
            return hotkeyItem;
        }

        /// <summary>
        /// Resets the conflicting hotkeys found during RegisterHotkeys.
        /// </summary>
        /// <param name="items">The conflicting items.</param>
        private void ResetConflictingHotkeys(List<GlobalHotkeyItem> items)
        {
            // A null or empty list changes nothing; otherwise each item's setting is reset by its
            // type.
            if (items == null || items.Count <= 0)
            {
                return;
            }

            foreach (GlobalHotkeyItem item in items)
            {
                _hotkeys.ResetItem(item.GlobalHotkeyType);
            }

        }
    }
}
