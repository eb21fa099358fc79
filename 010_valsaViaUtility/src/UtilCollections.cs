/*
 * Helpers for generic lists and a dictionary: reordering and removing by index, copying and
 * appending lists, building point lists, finding where a maximum or minimum sits, and setting a
 * dictionary entry. Index-based methods report bad input with a false result instead of throwing,
 * and most helpers do nothing when a list argument is null. List copies are shallow except for
 * DashDef and SpecialCharSymbol lists, whose elements are duplicated through CopyFrom so the copy
 * holds no source element objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilCollections
    {
        /// <summary>
        /// Moves the item at indexFrom so it ends at indexTo, shifting the items between them by
        /// one. Returns false for a null list or either index out of range.
        /// </summary>
        public static bool MoveItem<T>(List<T> vItems, int indexFrom, int indexTo)
        {
            if (vItems == null)
            {
                return false;
            }

            int n = vItems.Count;
            if (indexFrom < 0 || indexFrom >= n ||
                indexTo < 0 || indexTo >= n)
            {
                return false;
            }

            if (indexFrom == indexTo)
            {
                return true;
            }

            T tmp = vItems[indexFrom];
            if (indexFrom < indexTo)
            {
                // Inserting before removing keeps indexTo+1 valid. For [A,B,C,D] moving 1 to 3,
                // inserting B at 4 gives [A,B,C,D,B], and removing index 1 leaves [A,C,D,B].
                vItems.Insert(indexTo + 1, tmp);
                vItems.RemoveAt(indexFrom);
            }
            else
            {
                // Removing first is fine here because indexTo lies before the removed slot and is
                // not shifted: moving 3 to 1 in [A,B,C,D] gives [A,B,C], then [A,D,B,C].
                vItems.RemoveAt(indexFrom);
                vItems.Insert(indexTo, tmp);
            }

            return true;
        }

        public static bool RemoveItem<T>(List<T> vItems, int index )
        {
            bool bRet = false;
            if (vItems == null)
            {
                return false;
            }
            if (index >= 0 && index < vItems.Count)
            {
                vItems.RemoveAt(index);
                bRet = true;
            }

            return bRet;
        }

        
        public static void CopyArray<T>(
            List<T> arrayFrom,
            List<T> arrayTo)
        {
            if (arrayTo == null)
            {
                return ;
            }

            // The target is cleared before the source null check, so a null source leaves an empty
            // target.
            arrayTo.Clear();
            if (arrayFrom == null)
            {
                return;
            }

            arrayTo.Capacity = arrayFrom.Count;
            foreach (T item in arrayFrom)
            {
                arrayTo.Add(item);
            }
        }
        /// <summary>
        /// should be handled separately, since 
        /// the dash list contains an element reference
        /// </summary>
        /// <param name="arrayFrom"></param>
        /// <param name="arrayTo"></param>
        public static void CopyArray(
            List<DashDef> arrayFrom,
            List<DashDef> arrayTo)
        {
            // When the argument's static type is List<DashDef>, C# picks this non-generic overload
            // over the generic one.
            if (arrayTo == null)
            {
                return;
            }

            arrayTo.Clear();
            if (arrayFrom == null)
            {
                return;
            }

            arrayTo.Capacity = arrayFrom.Count;
            foreach (DashDef item in arrayFrom)
            {
                DashDef newItem = null ;
                // Null entries stay null in the copy, so positions match the source.
                if (item != null)
                {
                    newItem = new DashDef();
                    newItem.CopyFrom(item);
                }

                arrayTo.Add(newItem);
            }
        }
        /// <summary>
        /// should be handled separately, since 
        /// the special char list contains an element reference
        /// </summary>
        /// <param name="arrayFrom"></param>
        /// <param name="arrayTo"></param>
        public static void CopyArray(
            List<SpecialCharSymbol> arrayFrom,
            List<SpecialCharSymbol> arrayTo)
        {
            if (arrayTo == null)
            {
                return;
            }

            arrayTo.Clear();
            if (arrayFrom == null)
            {
                return;
            }

            arrayTo.Capacity = arrayFrom.Count;
            foreach (SpecialCharSymbol item in arrayFrom)
            {
                SpecialCharSymbol newItem = null ;
                if (item != null)
                {
                    // Each element is a new SpecialCharSymbol filled by CopyFrom, not the source
                    // reference.
                    newItem = new SpecialCharSymbol();
                    newItem.CopyFrom(item);
                }

                arrayTo.Add(newItem);
            }
        }

        /// <summary>
        /// Appends source items to the end of the target in order; nothing happens if either list
        /// is null.
        /// </summary>
        public static void AddToArray<T>(List<T> arrayTarget, List<T> arraySource)
        {
            if (arrayTarget == null || arraySource == null)
            {
                return;
            }
            foreach (T item in arraySource)
            {
                arrayTarget.Add(item);
            }
        }
        public static List<PointF> CreateList(params PointF[] vData)
        {
            List<PointF> vRet = new List<PointF>();
            // This branch is reached only by an explicit null array; a call with no points yields
            // an empty array and so an empty list.
            if (vData == null)
            {
                return vRet;
            }
            foreach (PointF item in vData)
            {
                vRet.Add(item);
            }

            return vRet;
        }

        public static void AddPointsToList(List<PointF> ptsArray, params PointF[] pts)
        {
            if (ptsArray == null || pts == null)
            {
                return;
            }

            foreach (PointF item in pts)
            {
                ptsArray.Add(item);
            }
        }
        
        /// <summary>
        /// Returns the index of the largest value, or -1 for a null or empty list.
        /// </summary>
        public static int SearchMaxValue(List<double> v)
        {
            int index = -1;
            if (v == null)
            {
                return -1;
            }

            double dMax = double.MinValue;
            int count = v.Count;
            for (int i = 0; i < count; ++i )
            {
                // Using >= makes ties resolve to the last index: [3, 7, 7] returns 2.
                if (v[i] >= dMax)
                {
                    dMax = v[i];
                    index = i;
                }
            }

            return index;
        }

        public static int SearchMinValue(List<double> v)
        {
            int index = -1;
            if (v == null)
            {
                return -1;
            }

            double dMin = double.MaxValue;
            int count = v.Count;
            for (int i = 0; i < count; ++i)
            {
                // Using <= likewise picks the last of equal minima: [1, 4, 1] returns 2.
                if (v[i] <= dMin)
                {
                    dMin = v[i];
                    index = i;
                }
            }

            return index;
        }

        public static void SetDictionaryValue(
            Dictionary<int, int> vDict, 
            int key, 
            int value)
        {
            if (vDict.ContainsKey(key))
            {
                vDict[key] = value;
                return;
            }

            vDict.Add(key, value);
        }
    }
}
