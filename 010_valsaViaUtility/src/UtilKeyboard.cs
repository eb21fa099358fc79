/*
 * Reads and edits the Ctrl, Alt and Shift flags in WinForms Keys values. The parameterless
 * overloads read the live modifier state through Control.ModifierKeys, and the Keys overloads test
 * a given value. The Press*Key methods set or clear one flag, and GetNormalKey strips all three.
 * FromKeyToData splits a Keys value into KeyData and FromDataToKey rebuilds it, while the
 * key-state methods query the raw state through NativeProxy.GetKeyState.
 */
using System.Windows.Forms;

using valsaVia.Native;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class UtilKeyboard
	{
		public static bool IsShiftKeyPressed()
		{
			bool ret = false;
			// Control.ModifierKeys reflects the keyboard at the moment of the call, which may
			// differ from the state when the event being handled was raised.
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				ret = true;
			}

			return ret;
		}

		public static bool IsCtrlKeyPressed()
		{
			bool ret = false;
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				ret = true;
			}
			return ret;
		}

		public static bool IsShiftKeyPressed(Keys keys)
		{
			bool ret = false;
			if ((keys & Keys.Shift) == Keys.Shift)
			{
				ret = true;
			}

			return ret;
		}

		public static bool IsCtrlKeyPressed(Keys keys)
		{
			bool ret = false;
			if ((keys & Keys.Control) == Keys.Control)
			{
				ret = true;
			}
			return ret;
		}

		public static bool IsAltKeyPressed(Keys keys)
		{
			bool ret = false;
			if ((keys & Keys.Alt) == Keys.Alt)
			{
				ret = true;
			}
			return ret;
		}

		public static bool IsAltKeyPressed()
		{
			bool ret = false;
			if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
			{
				ret = true;
			}
			return ret;
		}

		public static void PressCtrlKey(ref Keys keys, bool pressed)
		{
			if (pressed)
			{
				keys |= Keys.Control;
			}
			else
			{
				keys = keys & (~Keys.Control);
			}
		}

		public static void PressAltKey(ref Keys keys, bool pressed)
		{
			if (pressed)
			{
				keys |= Keys.Alt;
			}
			else
			{
				keys = keys & (~Keys.Alt);
			}
		}

		public static void PressShiftKey(ref Keys keys, bool pressed)
		{
			if (pressed)
			{
				keys |= Keys.Shift;
			}
			else
			{
				keys = keys & (~Keys.Shift);
			}
		}

		/// <summary>
		/// Strips the modifier flags and leaves the key code, so Ctrl+Shift+S becomes S.
		/// </summary>
		public static Keys GetNormalKey(Keys keys)
		{
			if (IsCtrlKeyPressed(keys))
			{
				keys = keys & (~Keys.Control);
			}
			if (IsAltKeyPressed(keys))
			{
				keys = keys & (~Keys.Alt);
			}
			if (IsShiftKeyPressed(keys))
			{
				keys = keys & (~Keys.Shift);
			}

			return keys;
		}

		public static bool IsArrowKey(Keys key)
		{
			bool ret = false;

			// The match is exact, so an arrow combined with any modifier, such as Shift+Left, is a
			// different value and returns false.
			switch (key)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					ret = true;
					break;

				default:
					break;
			}

			return ret;
		}

		/// <summary>
		/// The keys a text box edits its text with: Delete, Ctrl+A, Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z.
		/// </summary>
		public static bool IsTextEditKey(Keys keyData)
		{
			bool ret = false;

			// The whole value including modifiers must match, so Ctrl+Shift+C or a plain C returns
			// false.
			switch (keyData)
			{
				case Keys.Delete:
				case Keys.Control | Keys.A:
				case Keys.Control | Keys.C:
				case Keys.Control | Keys.V:
				case Keys.Control | Keys.X:
				case Keys.Control | Keys.Z:
					ret = true;
					break;

				default:
					break;
			}

			return ret;
		}

		#region Key state-Get/Set
		public static bool IsKeyDown(Keys key)
		{
			// The high-order bit of GetKeyState is set while the key is down.
			return ((NativeProxy.GetKeyState((int)key) & NativeProxy.KeyDownBit) != 0);
		}

		public static bool IsKeyToggled(Keys key)
		{
			// The low-order bit of GetKeyState is set while the key is toggled on.
			return ((NativeProxy.GetKeyState((int)key) & NativeProxy.KeyToggledBit) == NativeProxy.KeyToggledBit);
		}
		#endregion

		#region Keys-KeyData
		/// <summary>
		/// Control|Alt|F5 gives HasControlKey and HasAltKey true, HasShiftKey false and NormalKey
		/// F5. FromDataToKey turns that back into the same value.
		/// </summary>
		public static KeyData FromKeyToData(Keys key)
		{
			KeyData data = new KeyData
			{
				HasControlKey = IsCtrlKeyPressed(key),
				HasAltKey = IsAltKeyPressed(key),
				HasShiftKey = IsShiftKeyPressed(key),
				NormalKey = GetNormalKey(key),
			};
			
			return data;
		}

		public static Keys FromDataToKey(KeyData data)
		{
			// A null data gives Keys.None.
			Keys key = Keys.None;

			if (data != null)
			{
				PressCtrlKey(ref key, data.HasControlKey);
				PressAltKey(ref key, data.HasAltKey);
				PressShiftKey(ref key, data.HasShiftKey);
				key |= data.NormalKey;
			}

			return key;
		}
		#endregion
	}
}
