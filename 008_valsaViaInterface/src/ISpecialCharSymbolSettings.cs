/*
 * Declares an indexed, enumerable SpecialCharSymbol list with add, delete, name lookup, swapping
 * and copying, plus a ShowNameAsHint option.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public interface ISpecialCharSymbolSettings : IEnumerable<SpecialCharSymbol>
    {
        int Count { get; }

        SpecialCharSymbol this[int index] { get; set; }


        List<SpecialCharSymbol> Items { get; set; }

        bool ShowNameAsHint { get; set; }

        void Clear();

        void AddItem(SpecialCharSymbol item);

        void SetValue(List<SpecialCharSymbol> vItems);

        bool DeleteItem(int index);

        /// <summary>
        /// FindByName returns an int, so callers get a position to use with the indexer rather than
        /// the item itself.
        /// </summary>
        int FindByName(String name);


        /// <summary>
        /// SwitchItems and DeleteItem report their outcome as bool results.
        /// </summary>
        bool SwitchItems(int index0, int index1);
        void CopyFrom(ISpecialCharSymbolSettings data);
    }
}
