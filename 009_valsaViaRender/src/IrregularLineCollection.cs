/*
 * Static registry of named jagged-edge point patterns, filled once by the static constructor with
 * three predefined coordinate tables. Lookups scan the list in insertion order and compare names
 * case-insensitively with the invariant culture. The JaggedEdgeType overload first maps the enum
 * to a name through JaggedLineHelper. A name that matches no entry yields null.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public static class IrregularLineCollection
    {
        private static List<IrregularLineItem> _items;

        static IrregularLineCollection()
        {
            _items = new List<IrregularLineItem>();
            AddLine("SlashLine", PredefinedIrregularLinePoints.SlashLinePoints);
            AddLine("IrregularLine1", PredefinedIrregularLinePoints.IrregularLine1Points);
            AddLine("IrregularLine2", PredefinedIrregularLinePoints.IrregularLine2Points);
        }

        public static IrregularLinePoints GetIrregularLine(string name)
        {
            IrregularLinePoints line = null;
            foreach (IrregularLineItem item in _items)
            {
                // The first matching entry wins, so a later entry with the same name would never
                // be returned.
                if (string.Equals(item.Name, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The stored instance itself is returned, so every caller asking for a name
                    // gets the same object.
                    line = item.Points; break;
                }
            }
            return line;
        }

        public static IrregularLinePoints GetIrregularLine(JaggedEdgeType pattern)
        {
            return GetIrregularLine(JaggedLineHelper.GetIrregularLinePatternName(pattern));
        }

        /// <summary>
        /// A table with fewer than two rows or without exactly two columns is still registered, but
        /// its points stay empty because UpdatePoints returns early.
        /// </summary>
        private static void AddLine(string name, double[,] pts)
        {
            IrregularLinePoints line = new IrregularLinePoints();
            line.UpdatePoints(pts);
            IrregularLineItem item = new IrregularLineItem();
            item.Name = name; item.Points = line;
            _items.Add(item);
        }
    }
}
