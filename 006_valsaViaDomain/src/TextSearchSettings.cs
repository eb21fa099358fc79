/*
 * Holds the text search history: recent search entries and replace entries in two FixedSizedQueue
 * instances of the default size, plus the last search folder. The queues are exposed by reference
 * for callers to fill. Clear empties both and resets the folder while keeping the same queue
 * objects.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// 文本查找设置：最近的查找项、替换项和查找目录。
    /// </summary>
    public class TextSearchSettings
    {
        private readonly FixedSizedQueue<string> _searchHistoryItems = new FixedSizedQueue<string>(FixedSizedQueue<string>.DefaultSize);
        private readonly FixedSizedQueue<string> _replaceHistoryItems = new FixedSizedQueue<string>(FixedSizedQueue<string>.DefaultSize);
        private string _recentSearchFolder = string.Empty;

        public FixedSizedQueue<string> SearchHistoryItems
        {
            get { return _searchHistoryItems; }
        }

        public FixedSizedQueue<string> ReplaceHistoryItems
        {
            get { return _replaceHistoryItems; }
        }

        public string RecentSearchFolder
        {
            get { return _recentSearchFolder; }
            set { _recentSearchFolder = value; }
        }

        public void Clear()
        {
            _searchHistoryItems.Clear();
            _replaceHistoryItems.Clear();
            _recentSearchFolder = string.Empty;
        }
    }
}
