/*
 * Defines a shortcut as a command name, display text and a Keys value. CopyFrom copies these three
 * values field by field from another definition.
 */
namespace valsaVia.Interface
{
    using System.Windows.Forms;

    public class CommandShortcutDef
    {
        /// <summary>
        /// Protected, so derived classes can set the three values directly.
        /// </summary>
        protected string _commandName;
        protected string _commandText;
        /// <summary>
        /// Keys is a flags enum, so one value can hold a key plus modifiers, such as Keys.Control |
        /// Keys.S.
        /// </summary>
        protected Keys _keys;

        public CommandShortcutDef()
        {
            _commandName = "";
            _commandText = "";
            _keys = Keys.None;
        }

        /// <summary>
        /// Leaves the display text empty; use the three-argument form to supply one.
        /// </summary>
        public CommandShortcutDef(string commandName, Keys keys)
        {
            _commandName = commandName;
            _commandText = "";
            _keys = keys;
        }

        public CommandShortcutDef(string commandName, string strDisplayText, Keys keys)
        {
            _commandName = commandName;
            _commandText = strDisplayText;
            _keys = keys;
        }

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }

        public Keys ShortcutKey
        {
            get { return _keys; }
            set { _keys = value; }
        }

        /// <summary>
        /// A null source is ignored, and all three values stay as they were.
        /// </summary>
        public void CopyFrom(CommandShortcutDef data)
        {
            if (data != null)
            {
                _commandName = data.CommandName;
                _commandText = data.CommandText;
                _keys = data.ShortcutKey;
            }
        }
    }
}
