/*
 * Builds two shared lists of SpecialCharSymbol, one for every UTF-16 code unit from 0 to 65535 and
 * one for the first 256, each entry made from its character code in order.
 */
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public static class SpecialCharSymbolHelper
    {
        /// <summary>
        /// Runs once, before the class is first used, so both lists are ready before either
        /// property is read.
        /// </summary>
        static SpecialCharSymbolHelper()
        {
            s_fullList = new List<SpecialCharSymbol>();
            PopulateList( s_fullList, 65536 );

            s_basicList = new List<SpecialCharSymbol>();
            PopulateList( s_basicList, 256 );
        }

        /// <summary>
        /// Returns the shared list itself, so any change made through it is seen by every caller.
        /// BasicList behaves the same way.
        /// </summary>
        public static List<SpecialCharSymbol> FullList
        {
            get { return s_fullList; }
        }

        public static List<SpecialCharSymbol> BasicList
        {
            get { return s_basicList; }
        }

        /// <summary>
        /// Reserving the capacity up front avoids repeated growth while adding up to 65536 entries.
        /// </summary>
        private static void PopulateList( List<SpecialCharSymbol> items, int count )
        {
            items.Clear();
            items.Capacity = count;
            for (int i = 0; i < count; ++i) {
                SpecialCharSymbol symbol = new SpecialCharSymbol( (char)i );
                items.Add( symbol );
            }
        }

        private static List<SpecialCharSymbol> s_fullList;

        private static List<SpecialCharSymbol> s_basicList;
    }
}
