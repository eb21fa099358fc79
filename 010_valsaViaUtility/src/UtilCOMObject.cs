/*
 * Releases the runtime wrapper around a COM object, doing nothing when given null.
 */
using System.Runtime.InteropServices;

namespace valsaVia.Utility
{
    public class UtilCOMObject
    { 
        public static void ReleaseCOMObject(object obj)
        {
            if (obj != null)
            {
                Marshal.ReleaseComObject(obj);
            }
        }
    }
}
