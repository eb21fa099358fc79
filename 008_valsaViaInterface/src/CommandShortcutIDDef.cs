/*
 * Adds an integer identifier to a command shortcut definition, and lets one instance take over
 * another's identifier, command name, command text and shortcut key.
 */
namespace valsaVia.Interface {
    public class CommandShortcutIDDef : CommandShortcutDef {
        private int _id;

        public int ID {
            get { return this._id; }
            set { this._id = value; }
        }

        public void CopyFrom( CommandShortcutIDDef data ) {
            // A null source leaves every value unchanged.
            if (data == null) {
                return;
            }
            this.ID = data.ID;
            this.CommandName = data.CommandName;
            this.CommandText = data.CommandText;
            this.ShortcutKey = data.ShortcutKey;
        }
    }
}
