/*
 * Builds the list of entries for a font combo box from the installed font families and the
 * application's recently used fonts. UpdateFontItems must run before the other members give useful
 * results, since it refills the two name lists and then rebuilds _items from them. When there are
 * recent fonts, _items holds a non-selectable "recent" header, the recent names, a non-selectable
 * "all fonts" header and then every installed name. The index helpers and lookups all rely on that
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
    /// <summary>
    /// Font management class
    /// </summary>
    public class FontComboBoxItem {
        /// <summary>
        /// Member names that can be used for a combo box's text and value binding.
        /// </summary>
        public const string TextField = "Text";
        public const string ValueField = "Value";

        public string Text {get; set;}
        public string Value { get; set; }
        public bool Selectable { get; set; }

        /// <summary>
        /// Header rows are created with selectable false, and lookups skip them.
        /// </summary>
        public FontComboBoxItem(string text, string value, bool selectable = true) {
            Text = text;
            Value = value;
            Selectable = selectable;
        }

        /// <summary>
        /// A null source leaves every property at its default.
        /// </summary>
        public FontComboBoxItem(FontComboBoxItem data) {
            if(data != null) {
                Text = data.Text;
                Value = data.Value;
                Selectable = data.Selectable;
            }
        }
    }

    public class FontItemsManager : IEnumerable<FontComboBoxItem> {
        /// <summary>
        /// All font names installed on the system
        /// </summary>
        private List<string> _allFonts;

        /// <summary>
        /// all recent used font names
        /// </summary>
        private List<string> _recentFonts;

        /// <summary>
        /// Items to be displayed on the combobox (recent fonts + all fonts)
        /// </summary>
        private List<FontComboBoxItem> _items;

        /// <summary>
        /// Create a new instance
        /// </summary>
        public FontItemsManager() {
            _allFonts = new List<string>();
            _recentFonts = new List<string>();
            _items = new List<FontComboBoxItem>();
        }

        /// <summary>
        /// Update font names for display
        /// </summary>
        public void UpdateFontItems() {
            // Order matters, because UpdateItems builds from the two lists the first two calls
            // refill.
            UpdateAllFonts();
            UpdateRecentFonts();
            UpdateItems();
        }

        /// <summary>
        /// Search a font name by index of fonts
        /// </summary>
        public int SearchFontName(string fntName) {
            int nCount = 0;
            int iFound = -1;
            if (string.IsNullOrWhiteSpace(fntName)) {
                return -1;
            }

            fntName = fntName.Trim();
            foreach (FontComboBoxItem item in _items) {
                if (item.Selectable && string.Equals(fntName, item.Value, StringComparison.InvariantCultureIgnoreCase)) {
                    iFound = nCount;
                    break;
                }
                ++nCount;
            }

            return iFound;
        }

        /// <summary>
        /// Returns an empty string for an out-of-range index or a header row.
        /// </summary>
        public string GetFontByIndex(int index) {
            string strFont = string.Empty;
            if (IsIndexValid(index)) {
                FontComboBoxItem data = _items[index];
                if (data.Selectable) {
                    strFont = data.Value;
                }
            }

            return strFont;
        }

        /// <summary>
        /// Checks only the two header positions, so any other index, valid or not, reports true.
        /// </summary>
        public bool IsItemSelectable(int index) {
            bool bIsSelectable = true;
            if (HasRecentFonts) {
                if (ItemRecentFontsIndex == index || ItemAllFontsIndex == index) {
                    bIsSelectable = false;
                }
            }

            return bIsSelectable;
        }

        /// <summary>
        /// If has recent used font
        /// </summary>
        public bool HasRecentFonts {
            get { return _recentFonts.Count > 0; }
        }

        /// <summary>
        /// Number of fonts recently used
        /// </summary>
        public int RecentFontsCount {
            get { return _recentFonts.Count; }
        }

        public List<FontComboBoxItem> Items {
            get { return _items; }
        }

        /// <summary>
        /// Get index begin with which fonts are all available fonts.
        /// The recently used fonts will display before all available fonts
        /// </summary>
        public int FirstAllFontsItemIndex {
            // With 3 recent fonts the items are: header 0, recent 1–3, header 4, so the first
            // installed font is at 3 + 2 = 5.
            get {
                int nFirstOfAllFonts = 0;
                if (HasRecentFonts) {
                    nFirstOfAllFonts += RecentFontsCount + 2;// 2 for header items
                }
                return nFirstOfAllFonts;
            }
        }

        public int ItemRecentFontsIndex {
            get {
                if (!HasRecentFonts) {
                    return -1;
                }
                return 0;
            }
        }
        
        public int ItemAllFontsIndex {
            get {
                if (!HasRecentFonts) {
                    return -1;
                }
                // With 3 recent fonts this is 4, the row after the last recent name.
                return RecentFontsCount + 1;// 1 for recent fonts header
            }
        }

        /// <summary>
        /// Get all fonts installed on the system
        /// </summary>
        private void UpdateAllFonts() {
            _allFonts.Clear();
            // Families without a regular style are left out.
            foreach (FontFamily font in FontFamily.Families) {
                if (!string.IsNullOrWhiteSpace(font.Name)
                    && font.IsStyleAvailable(FontStyle.Regular)) {
                    _allFonts.Add(font.Name.Trim());
                }
            }
        }

        /// <summary>
        /// Getting recently used fonts
        /// </summary>
        private void UpdateRecentFonts() {
            _recentFonts.Clear();
            IHistoryFontManager objFonts = SystemEnv.GetInstance().RecentFonts;
            if (null != objFonts) {
                foreach (string strName in objFonts) {
                    if (!string.IsNullOrWhiteSpace(strName)) {
                        // The trailing space stays in the display text of recent entries, while
                        // AddToComboboxItems trims it from Value. A recent entry therefore matches
                        // the same font name as its installed row.
                        string strValue = strName.Trim() + " ";
                        _recentFonts.Add(strValue);
                    }
                }
            }
        }

        private void UpdateItems() {
            _items.Clear();
            if (HasRecentFonts) {
                // Room for both headers plus every name.
                _items.Capacity = _recentFonts.Count + _allFonts.Count + 2;
                _items.Add(new FontComboBoxItem(Resources.FontItemsManager_RecentFonts, string.Empty, false));
                AddToComboboxItems(_recentFonts, _items);
                _items.Add(new FontComboBoxItem(Resources.FontItemsManager_AllFonts, string.Empty, false));
                AddToComboboxItems(_allFonts, _items);
            } else {
                _items.Capacity = _allFonts.Count;
                AddToComboboxItems(_allFonts, _items);
            }
        }

        /// <summary>
        /// Each entry's Text is the name as given and its Value is the trimmed name.
        /// </summary>
        private void AddToComboboxItems(List<string> fonts, List<FontComboBoxItem> items) {
            foreach (string fnt in fonts) {
                FontComboBoxItem data = new FontComboBoxItem(fnt, fnt.Trim());
                _items.Add(data);
            }
        }

        /// <summary>
        /// Determine if the specified index is valid.
        /// </summary>
        /// <param name="index"></param>
        private bool IsIndexValid(int index) {
            return index >= 0 && index < _items.Count;
        }

        #region IEnumerable<FontComboBoxItem> Members

        public IEnumerator<FontComboBoxItem> GetEnumerator() {
            foreach (var fnt in _items) {
                yield return fnt;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        #endregion
    }
}
