/*
 * Holds the settings of a single command: whether it is enabled, checkable, checked and visible,
 * plus a tooltip and a SimpleAction. Every constructor starts the command disabled, unchecked and
 * visible, and differs only in which action and checkable setting it takes. Each property reads or
 * writes its field directly, with no checks.
 */
using valsaVia.Domain;
using System;

namespace valsaVia.Domain
{
    public class CommandDef 
    {
        private bool _isEnabled;
        private bool _isCheckable;
        private bool _isChecked;
        private bool _isVisible;

        private valsaVia.Interface.SimpleAction _action;

        private string _tooltip;

        /// <summary>
        /// Leaves Action null until it is assigned through the Action property.
        /// </summary>
        public CommandDef()
            : base()
        {
            // A new command stays disabled until a caller sets IsEnabled to true.
            _isEnabled = false;
            _isCheckable = false;
            _isChecked = false;
            _isVisible = true;

            _action = null;
        }

        /// <summary>
        /// Visible is true, as with the parameterless constructor.
        /// </summary>
        public CommandDef(valsaVia.Interface.SimpleAction action)
            : base()
        {
            _isEnabled = false;
            _isCheckable = false;
            _isChecked = false;
            _isVisible = true;

            _action = action;
        }

        /// <summary>
        /// Visible is true here as well.
        /// </summary>
        public CommandDef(Boolean isCheckable,valsaVia.Interface.SimpleAction action)
            : base()
        {
            _isEnabled = false;
            // Only this constructor lets a command be checkable from creation. Otherwise
            // IsCheckable must be set afterwards.
            _isCheckable = isCheckable;
            _isChecked = false;
            _isVisible = true;

            _action = action;
        }

        public Boolean IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public Boolean IsCheckable
        {
            get { return _isCheckable; }
            set { _isCheckable = value; }
        }

        /// <summary>
        /// The setter does not look at IsCheckable, so a command that is not checkable can still be
        /// marked checked.
        /// </summary>
        public Boolean IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public Boolean Visible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// No constructor sets the tooltip, so it stays null until assigned.
        /// </summary>
        public String Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        public valsaVia.Interface.SimpleAction Action
        {
            get { return _action; }
            set { _action = value; }
        }
    }
}
