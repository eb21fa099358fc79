/*
 * Describes a global hotkey by its type, a display name and a KeyData key combination. KeyData
 * holds one main key plus Control, Alt, Shift and Win flags and a NoRepeat flag. Both types copy
 * by value through CopyFrom, so a copied item never shares its KeyData with the source. An item's
 * KeyData is created in its constructors and filled in place, so it must stay non-null for
 * CopyFrom to work.
 */
namespace valsaVia.Interface {
    public class GlobalHotkeyItem {
        
        public GlobalHotkeyItem() {
            this._hotkey = new KeyData();
        }

        /// <summary>
        /// A fresh KeyData is created before copying so that this item owns its own key data. A
        /// null source leaves the type at its default and DisplayName empty.
        /// </summary>
        public GlobalHotkeyItem( GlobalHotkeyItem data ) {
            this._hotkey = new KeyData();
            if (data != null) {
                this.GlobalHotkeyType = data.GlobalHotkeyType;
                this.DisplayName = data.DisplayName;
                this.Hotkey.CopyFrom( data.Hotkey );
            }
        }

        /// <summary>
        /// Writes into the existing Hotkey object instead of replacing it. If Hotkey has been set
        /// to null, the call into it throws.
        /// </summary>
        public void CopyFrom( GlobalHotkeyItem data ) {
            if (data != null) {
                this.GlobalHotkeyType = data.GlobalHotkeyType;
                this.DisplayName = data.DisplayName;
                this.Hotkey.CopyFrom( data.Hotkey );
            }
        }

        public GlobalHotkeyType GlobalHotkeyType {
            get { return this._type; }
            set { this._type = value; }
        }

        public string DisplayName {
            get { return this._displayName; }
            set { this._displayName = value; }
        }

        /// <summary>
        /// The setter stores the given object as is, so that KeyData can be shared with whoever
        /// passed it in.
        /// </summary>
        public KeyData Hotkey {
            get { return this._hotkey; }
            set { this._hotkey = value; }
        }

        private GlobalHotkeyType _type;

        private string _displayName = string.Empty;

        private KeyData _hotkey;
    }

    /// <summary>
    /// NormalKey holds the main key, and the boolean flags hold the modifiers and the repeat
    /// setting.
    /// </summary>
    public class KeyData {

        public KeyData() {
        }

        public System.Windows.Forms.Keys NormalKey {
            get { return this._normalKey; }
            set { this._normalKey = value; }
        }

        public bool HasControlKey {
            get { return this._hasControlKey; }
            set { this._hasControlKey = value; }
        }

        public bool HasAltKey {
            get { return this._hasAltKey; }
            set { this._hasAltKey = value; }
        }

        public bool HasShiftKey {
            get { return this._hasShiftKey; }
            set { this._hasShiftKey = value; }
        }

        public bool HasWinKey {
            get { return this._hasWinKey; }
            set { this._hasWinKey = value; }
        }

        public bool NoRepeat {
            get { return this._noRepeat; }
            set { this._noRepeat = value; }
        }

        /// <summary>
        /// NoRepeat does not count here. A KeyData whose only set value is NoRepeat still reports
        /// empty.
        /// </summary>
        public bool IsEmpty {
            get {
                return (!this._hasAltKey && !this._hasControlKey && !this._hasShiftKey &&
                    !this._hasWinKey && this._normalKey == System.Windows.Forms.Keys.None);
            }
        }

        public void CopyFrom( KeyData data ) {
            if (data != null) {
                this.NormalKey = data.NormalKey;
                this.HasControlKey = data.HasControlKey;
                this.HasAltKey = data.HasAltKey;
                this.HasShiftKey = data.HasShiftKey;
                this.HasWinKey = data.HasWinKey;
                this.NoRepeat = data.NoRepeat;
            }
        }

        /// <summary>
        /// Returns every field to the state a new KeyData has: no key, no modifiers and NoRepeat
        /// off.
        /// </summary>
        public void Clear() {
            this._normalKey = System.Windows.Forms.Keys.None;
            this._hasControlKey = false;
            this._hasAltKey = false;
            this._hasShiftKey = false;
            this._hasWinKey = false;
            this._noRepeat = false;
        }

        /// <summary>
        /// Two KeyData values are equal only when all six values match, NoRepeat included. This
        /// makes the comparison stricter than IsEmpty, which ignores NoRepeat.
        /// </summary>
        public override bool Equals( object obj ) {
            KeyData keydata = obj as KeyData;
            if (keydata == null) {
                return false;
            }
            return this._normalKey == keydata.NormalKey &&
                this._hasControlKey == keydata.HasControlKey && this._hasAltKey == keydata.HasAltKey &&
                this._hasShiftKey == keydata.HasShiftKey && this._hasWinKey == keydata.HasWinKey &&
                this._noRepeat == keydata.NoRepeat;
        }

        private System.Windows.Forms.Keys _normalKey;

        private bool _hasAltKey;

        private bool _hasControlKey;

        private bool _hasShiftKey;

        private bool _hasWinKey;

        private bool _noRepeat;
    }
}
