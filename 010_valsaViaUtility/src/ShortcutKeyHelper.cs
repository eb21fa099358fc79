/*
 * Converts key combinations between Keys values and display text, using one fixed table filled in
 * the static constructor. Formatting writes the modifiers in Ctrl, Alt, Shift order and then the
 * normal key's label. Parsing strips spaces, pulls each modifier name out of the text, and looks
 * up what remains in the same table, ignoring case. GetSupportedKeys hands out copies of the table
 * entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public static class ShortcutKeyHelper
    {
        /// <summary>
        /// No key and no text repeats in this table, so a lookup in either direction finds exactly
        /// one entry. A key formatted by GetTextForNormalKey parses back to the same key.
        /// </summary>
        static ShortcutKeyHelper()
        {
            _vKeys = new List<KeyText>();

            _vKeys.Add(new KeyText(Keys.D0, "0"));
            _vKeys.Add(new KeyText(Keys.D1, "1"));
            _vKeys.Add(new KeyText(Keys.D2, "2"));
            _vKeys.Add(new KeyText(Keys.D3, "3"));
            _vKeys.Add(new KeyText(Keys.D4, "4"));
            _vKeys.Add(new KeyText(Keys.D5, "5"));
            _vKeys.Add(new KeyText(Keys.D6, "6"));
            _vKeys.Add(new KeyText(Keys.D7, "7"));
            _vKeys.Add(new KeyText(Keys.D8, "8"));
            _vKeys.Add(new KeyText(Keys.D9, "9"));
            _vKeys.Add(new KeyText(Keys.A, "A"));
            _vKeys.Add(new KeyText(Keys.B, "B"));
            _vKeys.Add(new KeyText(Keys.C, "C"));
            _vKeys.Add(new KeyText(Keys.D, "D"));
            _vKeys.Add(new KeyText(Keys.E, "E"));
            _vKeys.Add(new KeyText(Keys.F, "F"));
            _vKeys.Add(new KeyText(Keys.G, "G"));
            _vKeys.Add(new KeyText(Keys.H, "H"));
            _vKeys.Add(new KeyText(Keys.I, "I"));
            _vKeys.Add(new KeyText(Keys.J, "J"));
            _vKeys.Add(new KeyText(Keys.K, "K"));
            _vKeys.Add(new KeyText(Keys.L, "L"));
            _vKeys.Add(new KeyText(Keys.M, "M"));
            _vKeys.Add(new KeyText(Keys.N, "N"));
            _vKeys.Add(new KeyText(Keys.O, "O"));
            _vKeys.Add(new KeyText(Keys.P, "P"));
            _vKeys.Add(new KeyText(Keys.Q, "Q"));
            _vKeys.Add(new KeyText(Keys.R, "R"));
            _vKeys.Add(new KeyText(Keys.S, "S"));
            _vKeys.Add(new KeyText(Keys.T, "T"));
            _vKeys.Add(new KeyText(Keys.U, "U"));
            _vKeys.Add(new KeyText(Keys.V, "V"));
            _vKeys.Add(new KeyText(Keys.W, "W"));
            _vKeys.Add(new KeyText(Keys.X, "X"));
            _vKeys.Add(new KeyText(Keys.Y, "Y"));
            _vKeys.Add(new KeyText(Keys.Z, "Z"));
            _vKeys.Add(new KeyText(Keys.Left, "Left"));
            _vKeys.Add(new KeyText(Keys.Right, "Right"));
            _vKeys.Add(new KeyText(Keys.Up, "Up"));
            _vKeys.Add(new KeyText(Keys.Down, "Down"));
            _vKeys.Add(new KeyText(Keys.PageUp, "PageUp"));
            _vKeys.Add(new KeyText(Keys.PageDown, "PageDown"));
            _vKeys.Add(new KeyText(Keys.Home, "Home"));
            _vKeys.Add(new KeyText(Keys.End, "End"));
            _vKeys.Add(new KeyText(Keys.F1, "F1"));
            _vKeys.Add(new KeyText(Keys.F2, "F2"));
            _vKeys.Add(new KeyText(Keys.F3, "F3"));
            _vKeys.Add(new KeyText(Keys.F4, "F4"));
            _vKeys.Add(new KeyText(Keys.F5, "F5"));
            _vKeys.Add(new KeyText(Keys.F6, "F6"));
            _vKeys.Add(new KeyText(Keys.F7, "F7"));
            _vKeys.Add(new KeyText(Keys.F8, "F8"));
            _vKeys.Add(new KeyText(Keys.F9, "F9"));
            _vKeys.Add(new KeyText(Keys.F10, "F10"));
            _vKeys.Add(new KeyText(Keys.F11, "F11"));
            _vKeys.Add(new KeyText(Keys.F12, "F12"));
            _vKeys.Add(new KeyText(Keys.Space, "Space"));
            _vKeys.Add(new KeyText(Keys.Delete, "Del"));
            _vKeys.Add(new KeyText(Keys.Insert, "Ins"));
            _vKeys.Add(new KeyText(Keys.Return, "Enter"));
            _vKeys.Add(new KeyText(Keys.Tab, "Tab"));
            _vKeys.Add(new KeyText(Keys.Oemplus, "+"));
            _vKeys.Add(new KeyText(Keys.OemMinus, "-"));
            _vKeys.Add(new KeyText(Keys.OemOpenBrackets, "["));
            _vKeys.Add(new KeyText(Keys.OemCloseBrackets, "]"));
            _vKeys.Add(new KeyText(Keys.OemBackslash, "\\"));
            _vKeys.Add(new KeyText(Keys.OemQuestion, "?"));
            _vKeys.Add(new KeyText(Keys.OemQuotes, "\""));
            _vKeys.Add(new KeyText(Keys.OemSemicolon, ";"));
            _vKeys.Add(new KeyText(Keys.Oemtilde, "~"));
            _vKeys.Add(new KeyText(Keys.OemPipe, "|"));
            _vKeys.Add(new KeyText(Keys.Oemcomma, ","));
            _vKeys.Add(new KeyText(Keys.OemPeriod, "."));
            _vKeys.Add(new KeyText(Keys.Snapshot, "PrintScreen"));

        }

        /// <summary>
        /// Example: Keys.Control | Keys.Shift | Keys.A gives "Ctrl+Shift+A". A key with no table
        /// entry adds no text, so only the modifiers remain.
        /// </summary>
        public static string GetShortcutKeyString(Keys keys)
        {
            if (keys == Keys.None)
            {
                //If there is no key data, just return the empty string.
                return "";
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //Build a string from modifiers and normal key code.
            //First the modifier keys.
            if (UtilKeyboard.IsCtrlKeyPressed(keys))
            {
                sb.Append("Ctrl+");
            }
            if (UtilKeyboard.IsAltKeyPressed(keys))
            {
                sb.Append("Alt+");
            }
            if (UtilKeyboard.IsShiftKeyPressed(keys))
            {
                sb.Append("Shift+");
            }

            string strNormalKeyText = GetTextForNormalKey(UtilKeyboard.GetNormalKey(keys));
            sb.Append(strNormalKeyText);

            string strText = sb.ToString();
            // Example: Control | Alt with no normal key builds "Ctrl+Alt+", and removing the last
            // character leaves "Ctrl+Alt".
            if (string.IsNullOrEmpty(strNormalKeyText) && strText.Length > 0 && strText[strText.Length - 1] == '+')
            {
                //If there is no key, remove the trailing '+'
                strText = strText.Substring(0, strText.Length - 1);
            }

            return strText;
        }

        /// <summary>
        /// Uses " + " as the separator, so a control key with A gives "Ctrl + A". Trim removes the
        /// trailing space, so that a dangling '+' ends up as the last character for the check
        /// below.
        /// </summary>
        public static string GetKeyString(KeyData keys)
        {
            if (keys == null)
            {
                //If there is no key data, just return the empty string.
                return "";
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //Build a string from modifiers and normal key code.
            //First the modifier keys.
            if (keys.HasControlKey)
            {
                sb.Append("Ctrl + ");
            }
            if (keys.HasAltKey)
            {
                sb.Append("Alt + ");
            }
            if (keys.HasShiftKey)
            {
                sb.Append("Shift + ");
            }

            string strNormalKeyText = GetTextForNormalKey(keys.NormalKey);
            sb.Append(strNormalKeyText);

            string strText = sb.ToString().Trim();
            if (string.IsNullOrEmpty(strNormalKeyText) && strText.Length > 0 && strText[strText.Length - 1] == '+')
            {
                //If there is no key, remove the trailing '+'
                strText = strText.Substring(0, strText.Length - 1);
            }

            return strText;
        }

        /// <summary>
        /// Modifier names are found anywhere in the text, not only at the start, so "Shift+Ctrl+X"
        /// parses too. Example: "Ctrl + +" becomes "Ctrl++". Removing "Ctrl+" leaves "+", which
        /// maps to Keys.Oemplus. If the remaining text matches no entry, only the modifier bits are
        /// returned.
        /// </summary>
        public static Keys ParseShortcutKey(string strText)
        {
            Keys keys = Keys.None;

            if (string.IsNullOrEmpty(strText))
            {
                return keys;
            }

            //First remove the spaces in the text.
            strText = strText.Replace(" ", string.Empty);

            if (CheckControlKey(ref strText, "Ctrl"))
            {
                keys = keys | Keys.Control;
            }

            if (CheckControlKey(ref strText, "Alt"))
            {
                keys = keys | Keys.Alt;
            }

            if (CheckControlKey(ref strText, "Shift"))
            {
                keys = keys | Keys.Shift;
            }

            //Now only the normal char is left. Get the keys from it.
            Keys k = GetNormalKeysFromString(strText);
            keys = keys | k;

            return keys;
        }

        /// <summary>
        /// Scans the table and returns the first match. A value that still carries modifier bits,
        /// or that has no entry, yields "".
        /// </summary>
        public static string GetTextForNormalKey(Keys key)
        {
            string strText = "";

            foreach (KeyText keyText in _vKeys)
            {
                if (keyText.Keys == key)
                {
                    strText = keyText.Text;
                    break;
                }
            }

            return strText;
        }

        /// <summary>
        /// The match is case-insensitive and culture-invariant, so "f5" and "F5" both return
        /// Keys.F5. Unknown text gives Keys.None.
        /// </summary>
        public static Keys GetNormalKeysFromString(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return Keys.None;
            }

            //Trim the input text before processing to filter out meaningless spaces.
            strText = strText.Trim();
            if (string.IsNullOrEmpty(strText))
            {
                return Keys.None;
            }

            foreach (KeyText keyText in _vKeys)
            {
                if (keyText.Text.Equals(strText, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return keyText.Keys;
                }
            }

            return Keys.None;
        }

        /// <summary>
        /// To get the text-key list supported.
        /// </summary>
        /// <returns>The text-key list supported.</returns>
        /// <remarks>Because the returned list of KeyText is for display purpose, all objects in this list should be new objects and should not
        /// be out data the same as the static member.</remarks>
        public static List<KeyText> GetSupportedKeys()
        {
            //To protect the static member being changed outside, we create a new list instance for return.
            List<KeyText> textKeys = new List<KeyText>();
            foreach (KeyText keyText in _vKeys)
            {
                // Each entry is rebuilt from its Keys and Text, so changing a returned item leaves
                // the table as it is.
                KeyText newKeyText = new KeyText(keyText.Keys, keyText.Text);
                textKeys.Add(newKeyText);
            }

            return textKeys;
        }

        /// <summary>
        /// Only the first occurrence is removed, and matching ignores case. Example: "Ctrl+A" loses
        /// "Ctrl+" and leaves "A". "CtrlA" has no "Ctrl+", so the bare "Ctrl" is removed, also
        /// leaving "A". The modified text goes back through ref, so later checks see only what is
        /// left.
        /// </summary>
        private static bool CheckControlKey(ref string strText, string strKey)
        {
            bool bRet = false;
            int nIndex;

            string strKeyWithPlusSign = strKey + "+";
            nIndex = strText.IndexOf(strKeyWithPlusSign, System.StringComparison.InvariantCultureIgnoreCase);
            if (nIndex >= 0)
            {
                bRet = true;
                strText = strText.Remove(nIndex, strKeyWithPlusSign.Length);
            }
            else
            {
                //Sometimes the user input the key without the plus sign (+).
                //Though invalid, we can try to pasre it if there is only one control key.
                nIndex = strText.IndexOf(strKey, System.StringComparison.InvariantCultureIgnoreCase);
                if (nIndex >= 0)
                {
                    bRet = true;
                    strText = strText.Remove(nIndex, strKey.Length);
                }
            }

            return bRet;
        }

        /// <summary>
        /// Filled once by the static constructor, and read by every lookup in this class.
        /// </summary>
        private static List<KeyText> _vKeys;
    }
}
