/*
 * Holds one shared list of the cultures the user can pick, each a code with a display name read
 * from the resources. ApplyCulture and ApplyCultureToThread look a code up with SearchItem and
 * switch the thread to that culture. They then call UpdateCultureItemNames, so every built-in
 * display name and the separate auto-detect entry are read again in the new UI language. Callers
 * reach the object only through GetInstance, and read the list through the indexer, Count and
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Application supported cultures
    /// </summary>
    public class CultureManager : IEnumerable<CultureItem>
    {
        /// <summary>
        /// Created lazily by GetInstance and then returned to every caller, so the list and any
        /// names set on it are shared by all of them.
        /// </summary>
        private static CultureManager _instance;
        List<CultureItem> _vItems;

        private CultureItem _autoCulture;

        public static CultureManager GetInstance()
        {
            // The lock ensures that concurrent first calls create only one instance.
            lock (typeof(CultureManager))
            {
                if (_instance == null)
                {
                    _instance = new CultureManager();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so instances come only from GetInstance; the display names are first read in
        /// whatever UI culture is current at that first call.
        /// </summary>
        private CultureManager()
        {
            _vItems = new List<CultureItem>();
            _vItems.Add(new CultureItem("en", Properties.Resources.CultureManager_English));
            _vItems.Add(new CultureItem("zh-CHS", Properties.Resources.CultureManager_SimplifiedChinese));
            _vItems.Add(new CultureItem("zh-CHT", Properties.Resources.CultureManager_TraditionalChinese));
            _vItems.Add(new CultureItem("ar", Properties.Resources.CultureManager_Arabic));
            _vItems.Add(new CultureItem("cs-CZ", Properties.Resources.CultureManager_Czech));
            _vItems.Add(new CultureItem("fr-FR", Properties.Resources.CultureManager_French));
            _vItems.Add(new CultureItem("de-DE", Properties.Resources.CultureManager_German));
            _vItems.Add(new CultureItem("he-IL", Properties.Resources.CultureManager_Hebrew));
            _vItems.Add(new CultureItem("hu-HU", Properties.Resources.CultureManager_Hungarian));
            _vItems.Add(new CultureItem("ja-JP", Properties.Resources.CultureManager_Japanese));
            _vItems.Add(new CultureItem("pl-PL", Properties.Resources.CultureManager_Polish));
            _vItems.Add(new CultureItem("ru-RU", Properties.Resources.CultureManager_Russian));
            _vItems.Add(new CultureItem("es-ES", Properties.Resources.CultureManager_Spanish));
            _vItems.Add(new CultureItem("sv-SE", Properties.Resources.CultureManager_Swedish));
            // "auto" is kept outside the list, so it is not counted, enumerated or found by
            // SearchItem.
            _autoCulture = new CultureItem("auto", Properties.Resources.CultureManager_AutoDetect);
        }

        /// <summary>
        /// Appends without checking for a duplicate code, and SearchItem returns the first match,
        /// so a repeated code is never reached by ApplyCulture. A name added here is never
        /// refreshed, because UpdateCultureItemNames renames only the first item holding each
        /// built-in code.
        /// </summary>
        public void Add(string code, string name)
        {
            _vItems.Add(new CultureItem(code, name));
        } 

        /// <summary>
        /// Indexes follow insertion order: 0 is "en", 13 is "sv-SE", and items from Add come after
        /// those; an out-of-range index throws from the list.
        /// </summary>
        public CultureItem this[int index]
        {
            get
            {
                return _vItems[index];
            }
        }

        public void ApplyCulture(string strCode)
        {
            // Codes match without regard to case, so "ZH-chs" finds "zh-CHS".
            int index = SearchItem(strCode);
            if (index >= 0)
            {
                CultureItem item = _vItems[index];
                // Only explicit cultures change the UI culture, and unknown codes are ignored;
                // resources loaded after this use the new culture.
                if (!IsAutoDetectCulture(item) )
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(strCode);

                    // Display names are reloaded from resources so that they appear in the new
                    // language.
                    UpdateCultureItemNames();
                }
            }
        }

        /// <summary>
        /// Sets both the culture and the UI culture of the given thread to a listed, explicit
        /// culture; "auto" and unknown codes leave the thread as it is.
        /// </summary>
        public void ApplyCultureToThread(string strCode, Thread thread)
        {
            int index = SearchItem(strCode);
            // Unlike ApplyCulture, this also sets CurrentCulture, which governs number and date
            // formatting, and it can target any thread passed in; a null thread leaves everything
            // unchanged.
            if (index >= 0 && thread != null && !IsAutoDetectCulture(_vItems[index]))
            {
                CultureInfo culture = new CultureInfo(strCode);
                thread.CurrentUICulture = culture;
                thread.CurrentCulture = culture;
                UpdateCultureItemNames();
            }
        }

        public int Count
        {
            get
            {
                return _vItems.Count;
            }
        }

        public CultureItem AutoCulture
        {
            get
            {
                return _autoCulture;
            }
        }

        /// <summary>
        /// Linear scan that returns the index of the first code match, or -1 when none matches; a
        /// null code compares unequal to every item, so it also yields -1.
        /// </summary>
        private int SearchItem(string strCultureCode)
        {
            int iCount = _vItems.Count;
            for (int i = 0; i < iCount; i++ )
            {
                if (_vItems[i].Code.Equals(strCultureCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Unknown codes are skipped silently, so the refresh can name codes that are missing from
        /// the list.
        /// </summary>
        private void SetCultureItemName(string strCode, string strName)
        {
            int index = SearchItem(strCode);
            if (index >= 0)
            {
                _vItems[index].Name = strName;
            }
        }

        /// <summary>
        /// Lists the same codes as the constructor; a code missing here would keep its display name
        /// in the language it was last loaded in.
        /// </summary>
        private void UpdateCultureItemNames()
        {
            SetCultureItemName("en", Properties.Resources.CultureManager_English);
            SetCultureItemName("zh-CHS", Properties.Resources.CultureManager_SimplifiedChinese);
            SetCultureItemName("zh-CHT", Properties.Resources.CultureManager_TraditionalChinese);
            SetCultureItemName("ar", Properties.Resources.CultureManager_Arabic);
            SetCultureItemName("cs-CZ", Properties.Resources.CultureManager_Czech);
            SetCultureItemName("fr-FR", Properties.Resources.CultureManager_French);
            SetCultureItemName("de-DE", Properties.Resources.CultureManager_German);
            SetCultureItemName("he-IL", Properties.Resources.CultureManager_Hebrew);
            SetCultureItemName("hu-HU", Properties.Resources.CultureManager_Hungarian);
            SetCultureItemName("ja-JP", Properties.Resources.CultureManager_Japanese);
            SetCultureItemName("pl-PL", Properties.Resources.CultureManager_Polish);
            SetCultureItemName("ru-RU", Properties.Resources.CultureManager_Russian);
            SetCultureItemName("es-ES", Properties.Resources.CultureManager_Spanish);
            SetCultureItemName("sv-SE", Properties.Resources.CultureManager_Swedish);
            // The auto entry is not in the list, so SetCultureItemName cannot reach it, and its
            // name is set directly.
            _autoCulture.Name = Properties.Resources.CultureManager_AutoDetect;
        }

        /// <summary>
        /// Compares ordinally and with case, so an item coded "AUTO" is not treated as auto-detect
        /// here, even though SearchItem would match it without regard to case.
        /// </summary>
        public static bool IsAutoDetectCulture(CultureItem item)
        {
            return item != null && 
                   !string.IsNullOrEmpty(item.Code) &&
                   item.Code.Equals("auto");
        }

        /// <summary>
        /// Same rule for a bare code: "auto" gives true, while "Auto", null and an empty string
        /// give false.
        /// </summary>
        public static bool IsAutoDetectCulture(string strCode)
        {
            return !string.IsNullOrEmpty(strCode) &&
                   strCode.Equals("auto");
        }

        #region IEnumerable 成员

        /// <summary>
        /// Yields from the live list, so calling Add during an enumeration makes the list
        /// enumerator throw on its next step.
        /// </summary>
        public IEnumerator<CultureItem> GetEnumerator()
        {
            foreach (CultureItem item in _vItems)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
