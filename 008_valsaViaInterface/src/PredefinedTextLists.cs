/*
 * Holds the built-in templates for bulleted and numbered lists: sixteen symbol bullets, each a
 * font and character pair, and eight numbering styles. The static constructor builds both lists
 * once, before the class is first used, and nothing else adds to them. GetBulletedLists and
 * GetNumberedLists hand out fresh copies filled through CopyFrom, so callers can edit their
 * results freely. The BulletedList and NumberedList properties instead return the shared lists
 * themselves, and any change made through them is seen by every later caller. Each entry's Guid is
 * written as a literal, so it stays the same from run to run.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public static class PredefinedTextLists
    {
        private const string FontWebdings = "Webdings";
        private const string FontWingdings = "Wingdings";
        private const string FontWingdings2 = "Wingdings 2";
        private const string FontWingdings3 = "Wingdings 3";

        static PredefinedTextLists()
        {
            // Bulleted templates are built before numbered ones; the two lists do not depend on
            // each other.
            InitBulletedLists();
            InitNumberedLists();
        }

        private static void InitBulletedLists()
        {
            _bulletedLists = new List<BulletedListSettings>();

            // The order of these calls is the order in which callers receive the templates.
            AddBulletdList(Guid.Empty, FontWingdings2, '\u0097');
            AddBulletdList(new Guid("E4CD004E-E85D-4B71-8F05-A8B9AB133C79"), FontWingdings2, '\u00A1');
            AddBulletdList(new Guid("B41926A3-8F7E-4240-B771-50D8D24057F9"), FontWingdings, '\u00FA');
            AddBulletdList(new Guid("3A1CEE3C-6F70-4660-B223-90FD39E08068"), FontWingdings, 'w');
            AddBulletdList(new Guid("5C3055BF-B399-42EC-8082-1CBEF067D86C"), FontWingdings2, '\u00B7');
            AddBulletdList(new Guid("633121C8-8F33-4B3A-80AC-4F6A1253668B"), FontWingdings, 'v');
            AddBulletdList(new Guid("ACB9C816-5BBD-4801-8C69-E1A067985C12"), FontWingdings3, '\u0081');
            AddBulletdList(new Guid("0A729987-4B9B-49C6-ABE6-47F68684B37C"), FontWingdings2, 'P');
            AddBulletdList(new Guid("45A2F0F4-9FF2-4AE6-9354-ADA18508EFF8"), FontWingdings2, 'R');
            AddBulletdList(new Guid("8EA2E026-D82D-45A3-8169-8BB3F518844C"), FontWingdings2, '\u00CE');
            AddBulletdList(new Guid("8A894901-7159-40EC-9988-031D47613DC2"), FontWingdings2, 'S');
            AddBulletdList(new Guid("7FCD835E-4026-4E8E-9C15-A7E6200C5A1C"), FontWingdings2, '\u0099');
            AddBulletdList(new Guid("2BF91F63-D90A-4447-943B-0BC79D0DE77D"), FontWingdings2, '\u00EA');
            AddBulletdList(new Guid("B150645B-EFCA-45C3-98F0-AF0C08A5CFEB"), FontWingdings2, '\u00E8');
            AddBulletdList(new Guid("2E6A85C6-0327-49B2-9ADD-ECC023D98E6F"), FontWingdings3, '\u0086');
            AddBulletdList(new Guid("026A6106-2BE2-4162-8B46-CE3A380537A3"), FontWingdings, '\u00D8');
        }

        /// <summary>
        /// Every template made here is of BulletType.Symbol; only the Guid, font name and character
        /// vary.
        /// </summary>
        private static void AddBulletdList(Guid id, string symbolFont, char symbolChar)
        {
            BulletedListSettings data = new BulletedListSettings();

            data.Id = id;
            data.BulletType = BulletType.Symbol;
            data.SymbolFont = symbolFont;
            data.SymbolChar = symbolChar;

            _bulletedLists.Add(data);
        }

        private static void InitNumberedLists()
        {
            _numberedLists = new List<NumberedListSettings>();

            // All numbered templates use an empty prefix and differ in numeral type, trailing
            // appendix and case flag.
            AddNumberedList(Guid.Empty, NumeralType.Normal, string.Empty, ".");
            AddNumberedList(new Guid("011FEFC5-5F29-4CAB-A39B-4A3AFD1EFDCA"), NumeralType.Normal, string.Empty, ")");
            AddNumberedList(new Guid("3DBC201E-E577-4382-945A-5D5A1451469D"), NumeralType.Alphabetic, string.Empty, ".", true);
            AddNumberedList(new Guid("E507BA8B-D542-421B-BBC5-BD0C39FDFFA2"), NumeralType.Alphabetic, string.Empty, ".", false);
            AddNumberedList(new Guid("652A74EB-860E-45B5-A060-E38C9CCAD99F"), NumeralType.Alphabetic, string.Empty, ")", false);
            AddNumberedList(new Guid("37F389C0-F0C3-43D3-ADB1-D5D042017307"), NumeralType.Roman, string.Empty, ".", true);
            AddNumberedList(new Guid("7397E353-0F7F-4C5E-80BD-9A68A200D42D"), NumeralType.Roman, string.Empty, ".", false);
            AddNumberedList(new Guid("596FC395-0E64-4F07-BC61-543365380F9C"), NumeralType.Roman, string.Empty, ")", false);
        }

        /// <summary>
        /// isUpperCase defaults to false, so entries that omit it, such as the first two Normal
        /// styles, get false.
        /// </summary>
        private static void AddNumberedList(Guid id, 
                                            NumeralType type, 
                                            string prefix, 
                                            string appendix, 
                                            bool isUpperCase = false)
        {
            NumberedListSettings data = new NumberedListSettings();

            data.Id = id;
            data.NumeralType = type;
            data.Prefix = prefix;
            data.Appendix = appendix;
            data.IsUpperCase = isUpperCase;

            _numberedLists.Add(data);
        }

        public static void GetBulletedLists(List<BulletedListSettings> data)
        {
            if (data != null)
            {
                // The caller's list is emptied first, so after the call it holds exactly the
                // templates, in order. A null list is ignored.
                data.Clear();

                foreach (BulletedListSettings item in _bulletedLists)
                {
                    // A new object per template keeps the shared template from being changed
                    // through the returned copies.
                    BulletedListSettings listData = new BulletedListSettings();

                    listData.CopyFrom(item);
                    data.Add(listData);
                }
            }
        }

        public static void GetNumberedLists(List<NumberedListSettings> data)
        {
            if (data != null)
            {
                data.Clear();

                foreach (NumberedListSettings item in _numberedLists)
                {
                    // Same copy-per-item approach as the bulleted version, so edits to the
                    // returned numbered settings leave the templates intact.
                    NumberedListSettings listData = new NumberedListSettings();

                    listData.CopyFrom(item);
                    data.Add(listData);
                }
            }
        }

        public static List<BulletedListSettings> BulletedList
        {
            get {
                    // Returns the shared list, not a copy. Adding, removing or editing entries
                    // here changes what later GetBulletedLists calls return.
                    return _bulletedLists;
                }
        }

        public static List<NumberedListSettings> NumberedList
        {
            get
            {
                // Also the shared list. Changes here affect later GetNumberedLists results.
                return _numberedLists;
            }
        }

        private static List<BulletedListSettings> _bulletedLists;
        private static List<NumberedListSettings> _numberedLists;
    }
}
