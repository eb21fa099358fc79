/*
 * Holds one static check that rejects a null document or empty path and otherwise returns true
 * without touching disk.
 */
using valsaVia.Interface;

namespace valsaVia.Document
{
    public class IPHDFileWriter
    {
        public static bool WriteToFile(IPHDFile data, string file)
        {
            if (data == null || string.IsNullOrEmpty(file))
            {
                return false;
            }
            return true;
        }
    }
}
