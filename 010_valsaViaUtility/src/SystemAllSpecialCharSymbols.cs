using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// All characters of the Basic Multilingual Plane, grouped by Unicode category, for the
    /// special-character chooser. Control characters and surrogates are left out.
    /// </summary>
    public class SystemAllSpecialCharSymbols
    {
        private const int LowBoundary = 0x0020;
        private const int HighBoundary = 0xFFFD;

        private static SystemAllSpecialCharSymbols _instance;
        private static readonly object _lock = new object();

        private Dictionary<UnicodeCategory, SpecialCharSymbolCategory> _categories;

        private SystemAllSpecialCharSymbols()
        {
            _categories = new Dictionary<UnicodeCategory, SpecialCharSymbolCategory>();
        }

        public static SystemAllSpecialCharSymbols GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new SystemAllSpecialCharSymbols();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The category's name in words, e.g. "Currency Symbol" for CurrencySymbol.
        /// </summary>
        public string GetCategoryName(UnicodeCategory cat)
        {
            return GetCategory(cat).Name;
        }

        /// <summary>
        /// Clears vItems and fills it with every character of the category, in code order.
        /// </summary>
        public void GetSymbolsForCategory(UnicodeCategory cat, List<SpecialCharSymbol> vItems)
        {
            if (vItems == null)
            {
                return;
            }
            vItems.Clear();

            SpecialCharSymbolCategory category = GetCategory(cat);
            for (int code = category.LowBoundary; code <= category.HighBoundary; code++)
            {
                char c = (char)code;
                if (char.IsSurrogate(c))
                {
                    continue;
                }
                if (CharUnicodeInfo.GetUnicodeCategory(c) == cat)
                {
                    vItems.Add(new SpecialCharSymbol(c));
                }
            }
        }

        private SpecialCharSymbolCategory GetCategory(UnicodeCategory cat)
        {
            lock (_lock)
            {
                SpecialCharSymbolCategory category;
                if (!_categories.TryGetValue(cat, out category))
                {
                    category = new SpecialCharSymbolCategory(cat, SplitWords(cat.ToString()), LowBoundary, HighBoundary);
                    _categories.Add(cat, category);
                }
                return category;
            }
        }

        private static string SplitWords(string name)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]))
                {
                    sb.Append(' ');
                }
                sb.Append(name[i]);
            }
            return sb.ToString();
        }
    }
}
