using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Native
{
    /// <summary>
    /// Stands for the Windows API calls of the program (user32). The Windows API does not exist
    /// under Mono on Linux, so each call does its work through what Windows Forms offers: key state
    /// from the messages the application receives, windows through Control.FromHandle. Global
    /// hotkeys cannot be registered that way, so RegisterHotkey reports failure.
    /// </summary>
    public static class NativeProxy
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        /// <summary>
        /// GetKeyState: the high-order bit (0x8000) is set while the key is down, the low-order
        /// bit (1) toggles with every press.
        /// </summary>
        public const int KeyDownBit = 0x8000;
        public const int KeyToggledBit = 0x0001;

        private static readonly KeyStateFilter _keyFilter = new KeyStateFilter();

        static NativeProxy()
        {
            Application.AddMessageFilter(_keyFilter);
        }

        /// <summary>
        /// Returns the state of a virtual key the way user32's GetKeyState does: KeyDownBit while
        /// it is down, KeyToggledBit when it is toggled on.
        /// </summary>
        public static short GetKeyState(int nVirtKey)
        {
            Keys key = (Keys)nVirtKey & Keys.KeyCode;
            bool down;
            bool toggled;

            switch (key)
            {
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                    down = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                    break;
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                    down = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                    break;
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                    down = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
                    break;
                case Keys.LButton:
                    down = (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left;
                    break;
                case Keys.RButton:
                    down = (Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right;
                    break;
                case Keys.MButton:
                    down = (Control.MouseButtons & MouseButtons.Middle) == MouseButtons.Middle;
                    break;
                default:
                    down = _keyFilter.IsDown(key);
                    break;
            }

            if (key == Keys.CapsLock || key == Keys.NumLock || key == Keys.Scroll)
            {
                toggled = Control.IsKeyLocked(key);
            }
            else
            {
                toggled = _keyFilter.IsToggled(key);
            }

            int state = 0;
            if (down)
            {
                state |= KeyDownBit;
            }
            if (toggled)
            {
                state |= KeyToggledBit;
            }
            return unchecked((short)state);
        }

        /// <summary>
        /// True when the handle belongs to a window of this program that is shown.
        /// </summary>
        public static bool IsWindowVisible(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            return control != null && control.Visible;
        }

        /// <summary>
        /// Moves the window of this program that the handle names to x, y (screen coordinates for
        /// a top-level window, parent coordinates otherwise); the z-order is left as it is.
        /// Returns false when the handle names no such window.
        /// </summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            control.Location = new Point(x, y);
            return true;
        }

        /// <summary>
        /// A system-wide hotkey needs the Windows API, which Mono on Linux does not have: the
        /// registration fails, as it does on Windows when another program holds the key.
        /// </summary>
        public static bool RegisterHotkey(IntPtr hWnd, int id, KeyData hotkey)
        {
            return false;
        }

        /// <summary>
        /// Nothing can have been registered (see RegisterHotkey), so there is nothing to remove.
        /// </summary>
        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            return false;
        }

        /// <summary>
        /// Follows the key messages that reach the application's message loop.
        /// </summary>
        private class KeyStateFilter : IMessageFilter
        {
            private readonly HashSet<Keys> _down = new HashSet<Keys>();
            private readonly HashSet<Keys> _toggled = new HashSet<Keys>();
            private readonly object _lock = new object();

            public bool IsDown(Keys key)
            {
                lock (_lock)
                {
                    return _down.Contains(key);
                }
            }

            public bool IsToggled(Keys key)
            {
                lock (_lock)
                {
                    return _toggled.Contains(key);
                }
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                {
                    Keys key = (Keys)(m.WParam.ToInt64() & 0xFFFF) & Keys.KeyCode;
                    lock (_lock)
                    {
                        // An auto-repeated press of a key already down does not toggle it again.
                        if (_down.Add(key))
                        {
                            if (!_toggled.Remove(key))
                            {
                                _toggled.Add(key);
                            }
                        }
                    }
                }
                else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                {
                    Keys key = (Keys)(m.WParam.ToInt64() & 0xFFFF) & Keys.KeyCode;
                    lock (_lock)
                    {
                        _down.Remove(key);
                    }
                }
                // The message goes on to its window.
                return false;
            }
        }
    }
}
