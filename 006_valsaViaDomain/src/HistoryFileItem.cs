/*
 * Keeps a file path together with the text shown for it, and ToString returns that display text.
 */
using System;

namespace valsaVia.Domain
{
    public class HistoryFileItem
    {
        private String _filePath;
        private String _displayName;

        /// <summary>
        /// Both values start as empty strings, not null, so ToString returns "".
        /// </summary>
        public HistoryFileItem()
        {
            _filePath = "";
            _displayName = "";
        }

        public HistoryFileItem(String filePath,String displayName)
        {
            _filePath = filePath;
            _displayName = displayName;
        }

        /// <summary>
        /// The index only goes into the display text and is not stored. For example,
        /// SetValue("a.txt", 3) gives "3 a.txt".
        /// </summary>
        public void SetValue(String filePath, Int32 index)
        {
            _filePath = filePath;
            _displayName = String.Format("{0} {1}", index, filePath);
        }
        
        public String FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public String DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Returns DisplayName unchanged, which is null if null was passed in.
        /// </summary>
        public override String ToString()
        {
            return _displayName;
        }
    }
}
