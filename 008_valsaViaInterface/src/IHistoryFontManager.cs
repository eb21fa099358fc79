using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Building Services (primitive) which manages fonts user used.
    /// </summary>
    public interface IHistoryFontManager : IEnumerable<string>
    {
        /// <summary>
        /// Add a new font to the history. If the font already exists in the
        /// history, it will be shuffled to the top of the chronological list.
        /// </summary>
        /// <param name="font"></param>
        void AddFontToHistory(string font);
        /// <summary>
        /// Returns true when a font was removed from the history.
        /// </summary>
        bool RemoveFontFromHistory(string font);

        /// <summary>
        /// The list keeps the history's order, most recently used first.
        /// </summary>
        List<string> GetHistoryFonts();

        /// <summary>
        /// Count of fonts in the history
        /// </summary>
        int Count { get; }

        /// <summary>
        /// MaxCount caps the history; adding beyond it drops older fonts.
        /// </summary>
        int MaxCount { get; }
    }
}
