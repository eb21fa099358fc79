using System.Collections.Generic;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// The bullet and numbering lists offered for text: the built-in presets (PredefinedTextLists)
    /// and the ones the user added, and how symbol character codes are shown.
    /// </summary>
    public class TextLists
    {
        private List<BulletedListSettings> _systemBulletedLists = new List<BulletedListSettings>();
        private List<BulletedListSettings> _customBulletedLists = new List<BulletedListSettings>();
        private List<NumberedListSettings> _systemNumberedLists = new List<NumberedListSettings>();
        private List<NumberedListSettings> _customNumberedLists = new List<NumberedListSettings>();
        private NumeralSystem _symbolCharCodeDisplayFormat;

        public TextLists()
        {
            Reset();
        }

        /// <summary>
        /// Back to the built-in presets only, with no user lists.
        /// </summary>
        public void Reset()
        {
            PredefinedTextLists.GetBulletedLists(_systemBulletedLists);
            PredefinedTextLists.GetNumberedLists(_systemNumberedLists);
            _customBulletedLists.Clear();
            _customNumberedLists.Clear();
            _symbolCharCodeDisplayFormat = default(NumeralSystem);
        }

        /// <summary>
        /// Keeps a copy of the list the user made, after the earlier ones.
        /// </summary>
        public void AddCustomBulletedList(BulletedListSettings data)
        {
            BulletedListSettings.AddCopyToArray(data, _customBulletedLists);
        }

        public void AddCustomNumberedList(NumberedListSettings data)
        {
            NumberedListSettings.AddCopyToArray(data, _customNumberedLists);
        }

        public List<BulletedListSettings> SystemBulletedLists
        {
            get { return _systemBulletedLists; }
        }

        public List<BulletedListSettings> CustomBulletedLists
        {
            get { return _customBulletedLists; }
        }

        public List<NumberedListSettings> SystemNumberedLists
        {
            get { return _systemNumberedLists; }
        }

        public List<NumberedListSettings> CustomNumberedLists
        {
            get { return _customNumberedLists; }
        }

        /// <summary>
        /// The first built-in bullet, applied by a click on the bullet button itself.
        /// </summary>
        public BulletedListSettings DefaultBulletedList
        {
            get { return _systemBulletedLists.Count > 0 ? _systemBulletedLists[0] : null; }
        }

        /// <summary>
        /// The first built-in numbering, applied by a click on the numbering button itself.
        /// </summary>
        public NumberedListSettings DefaultNumberedList
        {
            get { return _systemNumberedLists.Count > 0 ? _systemNumberedLists[0] : null; }
        }

        /// <summary>
        /// Number system in which the bullet dialog shows a symbol's character code.
        /// </summary>
        public NumeralSystem SymbolCharCodeDisplayFormat
        {
            get { return _symbolCharCodeDisplayFormat; }
            set { _symbolCharCodeDisplayFormat = value; }
        }
    }
}
