/*
 * Moves a native pointer by a byte offset using 64-bit arithmetic.
 */
using System;

namespace valsaVia.Utility
{
    public class UtilPointer
    {
        public static IntPtr Add(IntPtr ptr, int offSet)
        {
            return new IntPtr(ptr.ToInt64() + (long)offSet);
        }
    }
}
