/*
 * Converts byte buffers to strings with a shared ASCII encoding, returning an empty string without
 * decoding when the buffer is null or empty or the requested length is not positive.
 */
using System.Text;

namespace valsaVia.Utility
{
    public class UtilEncoding
    {
        /// <summary>
        /// One ASCIIEncoding instance is shared by all three overloads.
        /// </summary>
        private static Encoding _encoding = new ASCIIEncoding();

        public static string GetStringFromBuffer(byte[] buf)
        {
            if (buf == null || buf.Length == 0)
                return "";
            return _encoding.GetString(buf);
        }

        public static string GetStringFromBuffer(byte[] buf, int len)
        {
            if (buf == null || buf.Length == 0 || len <= 0)
                return "";
            return _encoding.GetString(buf, 0, len);
        }

        public static string GetStringFromBuffer(byte[] buf, int nPos, int len)
        {
            if (buf == null || buf.Length == 0 || len <= 0)
                return "";
            return _encoding.GetString(buf, nPos, len);
        }
    }
}
