/*
 * Supplies the built-in table of special characters, each paired with a localized display name
 * read from the project resources. A new list is built on every call, so callers may change it
 * freely; the order of the AddItem calls sets the order the caller sees.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    internal class SystemSpecialCharSymbols
    {
        /// <summary>
        /// Returns 30 entries: legal marks, currency signs, degree, bullet and section signs, Greek
        /// letters, math symbols, fractions, circled digits and a smiley.
        /// </summary>
        public static List<SpecialCharSymbol> GetSystemSpecialCharSymbols()
        {
            // A fresh list per call, so no state is shared between callers.
            List<SpecialCharSymbol> lstResult=new List<SpecialCharSymbol>();
            AddItem(lstResult,'©',Properties.Resources.SystemSpecialCharSymbols_Copyright);
            AddItem(lstResult, '®', Properties.Resources.SystemSpecialCharSymbols_RT);
            AddItem(lstResult, '™', Properties.Resources.SystemSpecialCharSymbols_Trademark);
            AddItem(lstResult, '€', Properties.Resources.SystemSpecialCharSymbols_Euro);
            AddItem(lstResult, '£', Properties.Resources.SystemSpecialCharSymbols_Pound);
            AddItem(lstResult, '¥', Properties.Resources.SystemSpecialCharSymbols_Yen);
            AddItem(lstResult, '¢', Properties.Resources.SystemSpecialCharSymbols_Cent);
            AddItem(lstResult, '°',  Properties.Resources.SystemSpecialCharSymbols_Degree);
            AddItem(lstResult, '•', Properties.Resources.SystemSpecialCharSymbols_Dot);
            AddItem(lstResult, '§', Properties.Resources.SystemSpecialCharSymbols_Section);
            AddItem(lstResult, 'α', Properties.Resources.SystemSpecialCharSymbols_SmallAlpha);
            AddItem(lstResult, 'β', Properties.Resources.SystemSpecialCharSymbols_SmallBeta);
            AddItem(lstResult, 'μ', Properties.Resources.SystemSpecialCharSymbols_SmallMu);
            AddItem(lstResult, 'λ', Properties.Resources.SystemSpecialCharSymbols_SmallMu);
            AddItem(lstResult, 'π', Properties.Resources.SystemSpecialCharSymbols_SmallPi);
            AddItem(lstResult, 'ɸ', Properties.Resources.SystemSpecialCharSymbols_SmallLatinPhi);
            AddItem(lstResult, 'Σ', Properties.Resources.SystemSpecialCharSymbols_CapitalSigma);
            AddItem(lstResult, 'Ω', Properties.Resources.SystemSpecialCharSymbols_CapitalOmega);
            AddItem(lstResult, '∞', Properties.Resources.SystemSpecialCharSymbols_Infinity);
            AddItem(lstResult, '×', Properties.Resources.SystemSpecialCharSymbols_Multiplication);
            AddItem(lstResult, '÷', Properties.Resources.SystemSpecialCharSymbols_Division);
            AddItem(lstResult, '≠', Properties.Resources.SystemSpecialCharSymbols_NotEqual);
            AddItem(lstResult, '±', Properties.Resources.SystemSpecialCharSymbols_PlusMinus);
            AddItem(lstResult, '½', Properties.Resources.SystemSpecialCharSymbols_OneHalf);
            AddItem(lstResult, '¼', Properties.Resources.SystemSpecialCharSymbols_OneQuarter);
            AddItem(lstResult, '➀', Properties.Resources.SystemSpecialCharSymbols_Circle1);
            AddItem(lstResult, '➁', Properties.Resources.SystemSpecialCharSymbols_Circle2);
            AddItem(lstResult, '➂', Properties.Resources.SystemSpecialCharSymbols_Circle3);
            AddItem(lstResult, '➃', Properties.Resources.SystemSpecialCharSymbols_Circle4);
            AddItem(lstResult, '☺', Properties.Resources.SystemSpecialCharSymbols_SmileFace);
            return lstResult;
        }
        /// <summary>
        /// Wraps the SpecialCharSymbol constructor so each table row is one short call; it does not
        /// check for duplicate symbols.
        /// </summary>
        static void AddItem(List<SpecialCharSymbol> lst,char symbol,string name)
        {
            var item = new SpecialCharSymbol(symbol,name);
            lst.Add(item);
        }
    }
}
