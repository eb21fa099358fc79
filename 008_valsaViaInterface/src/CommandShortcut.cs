/*
 * Links a menu item to a command's display text, name and shortcut keys; a new instance has no
 * menu item, empty text and Keys.None.
 */
namespace valsaVia.Interface
{
    using System.Windows.Forms;

    public class CommandShortcut
    {
        public CommandShortcut()
        {
            _menuItem = null;
            _text = "";
            shortcutKey = Keys.None;
        }

        private ToolStripMenuItem _menuItem;
        private string _text;
        /// <summary>
        /// Not set by the constructor, so Name stays null until it is assigned, unlike Text, which
        /// starts empty.
        /// </summary>
        private string _name;	// command name
        private Keys shortcutKey;

        public ToolStripMenuItem MenuItem
        {
            get { return _menuItem; }
            set { _menuItem = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Keys ShortcutKey
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }

        public string Name
        {
            get { return (_name); }
            set { _name = value; }
        }
    }
}
