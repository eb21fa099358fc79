/*
 * Keeps a most-recently-used font list in the application settings' RecentFonts collection, which
 * every member reads or edits directly rather than through a local copy. New fonts are appended at
 * the end, so GetHistoryFonts and the enumerator both walk from the last index down to give the
 * newest font first.
 */
using System.Collections.Generic;
using System.Collections;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain {
  internal class HistoryFontManager : IHistoryFontManager, IEnumerable<string>, IEnumerable {
    private AppEnvironment _appEnv;
    private int _maxItemCount = 10;

    public HistoryFontManager(AppEnvironment appEnv) {
      _appEnv = appEnv;
    }
    // the recently used fonts are stored in the appsettings.
    public void AddFontToHistory(string font) {
      // Names of fonts that UtilFonts does not find are silently dropped and never reach the
      // settings.
      if (!UtilFonts.FontExists(font)) {
        return;
      }

      // Removing before adding moves an existing entry to the end instead of duplicating it; e.g.
      // [A, B, C] plus A becomes [B, C, A], listed as A, C, B.
      _appEnv.AppSettings.RecentFonts.RemoveItem(font);
      _appEnv.AppSettings.RecentFonts.AddItem(font);
    }

    public bool RemoveFontFromHistory(string font) {
      return _appEnv.AppSettings.RecentFonts.RemoveItem(font);
    }

    public List<string> GetHistoryFonts() {
      List<string> theFonts = new List<string>();
      int nCount = _appEnv.AppSettings.RecentFonts.Count;
      // Reverse loop: index Count-1 is the most recent font, so it comes first in the returned
      // list.
      for (int i = nCount - 1; i >= 0; i--) {
        string font = _appEnv.AppSettings.RecentFonts.GetItem(i);
        theFonts.Add(font);
      }
      return theFonts;
    }

    public int Count {
      get {
        return _appEnv.AppSettings.RecentFonts.Count;
      }
    }

    public int MaxCount {
      get {
        return _maxItemCount;
      }
    }

    #region IEnumerable<string> 成员

    /// <summary>
    /// Same newest-first order as GetHistoryFonts, but yielded lazily, so Count is read when
    /// enumeration starts.
    /// </summary>
    public IEnumerator<string> GetEnumerator() {
      int count = _appEnv.AppSettings.RecentFonts.Count;
      for (int i = count - 1; i >= 0; i--) {
        string font = _appEnv.AppSettings.RecentFonts.GetItem(i);
        yield return font;
      }
    }

    #endregion

    #region IEnumerable 成员

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    #endregion
  }
}
