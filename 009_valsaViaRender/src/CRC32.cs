/*
 * Checksums a byte array through a 256-entry table built once on first use. The running value
 * starts with all bits set and is inverted at the end, so null or empty input gives 0.
 */
namespace valsaVia.Render
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, polynomial 0xEDB88320) of a byte block; used to tell whether an embedded image changed.
    /// </summary>
    internal static class CRC32
    {
        private static readonly uint[] _table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    // Shifts one bit per pass, folding in the polynomial whenever the low bit is
                    // set; eight passes give the entry for byte i.
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }

        public static uint CalcCrc32(byte[] data)
        {
            uint crc = 0xFFFFFFFFu;
            if (data != null)
            {
                foreach (byte b in data)
                {
                    crc = _table[(crc ^ b) & 0xFF] ^ (crc >> 8);
                }
            }
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
