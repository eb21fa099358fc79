/*
 * Formats a byte count as a short size string in B, K, M, G or T, using powers of 1024. ToString
 * asks ConvertBytes for the largest unit not above the count, which splits the count into whole
 * units and a leftover. The leftover is then added back as a fraction of that unit. If rounding to
 * the requested decimals would push that fraction to a whole unit, the integer is bumped and
 * converted again, so the result can move up to the next unit.
 */
namespace valsaVia.Utility
{
    public class UtilByteConvert
    {
        /// <summary>
        /// Ordered ascending by base, which DeterminUnitCategory relies on. The T entry multiplies
        /// by a long because 1024^4 does not fit in an int.
        /// </summary>
        static ByteUnitDefinition[] _units = new ByteUnitDefinition[] {
                    new ByteUnitDefinition(1, "B"),
                    new ByteUnitDefinition(1024, "K"),
                    new ByteUnitDefinition(1024 * 1024, "M"),
                    new ByteUnitDefinition(1024 * 1024 * 1024, "G"),
                    new ByteUnitDefinition(1024 * 1024 * 1024 * (long)1024, "T"),
                };

        public static string ToString(long bytes, int decimals)
        {
            if (decimals < 0)
            {
                decimals = 0;
            }

            int nIndex;
            long nInteger, nRemaining;
            ConvertBytes(bytes, out nIndex, out nInteger, out nRemaining);

            if (nIndex < 0 || nIndex >= _units.Length)
            {
                return "";
            }

            double dRemaining = (double)nRemaining / (double)(_units[nIndex]._base);
            if (CalcRoundValue(dRemaining, decimals) >= 1.0)
            {
                dRemaining = 0.0;
                ++nInteger;
                // Example: 1048575 bytes at 1 decimal is 1023K plus 1023/1024 of a K. The bump
                // gives 1024K, which reconverts to 1M with nothing left over.
                ConvertBytes(nInteger * _units[nIndex]._base, out nIndex, out nInteger, out nRemaining);
            }
            
            // Example: 1536 bytes at 1 decimal gives unit K, integer 1 and leftover 512, so the
            // fraction is 0.5 and the value 1.5 is formatted with K appended.
            return UtilConverter.ToString((nInteger + dRemaining), decimals) + _units[nIndex]._unitSymbol;
        }
        static int DeterminUnitCategory(long bytes)
        {
            int nIndex;
            int nCategory = -1;

            int nCount = _units.Length;
            for (nIndex = 0; nIndex < nCount; ++nIndex)
            {
                // Stops at the first unit larger than the count, so the unit before it is the
                // largest that fits. Counts of 1T or more run past the end and land on T.
                if (bytes < _units[nIndex]._base)
                {
                    break;
                }
            }

            nCategory = nIndex - 1;
            if (nCategory < 0)
            { 
                nCategory = 0;
            }

            return nCategory;
        }
        static void ConvertBytes(long bytes, out int indexUnit, out long nInteger, out long nRemaining)
        {
            indexUnit = 0;
            nInteger = 0;
            nRemaining = 0;
            // Zero and negative counts both report zero in unit B.
            if (bytes <= 0)
            {
                return;
            }

            indexUnit = DeterminUnitCategory(bytes);
            nInteger = bytes / _units[indexUnit]._base;
            nRemaining = bytes % _units[indexUnit]._base;
        }
        static double CalcRoundValue(double value, int nDecimals)
        {
            double nDigital = 1.0;
            for (int i = 0; i < nDecimals; ++i)
            {
                nDigital *= 10;
            }

            // Adds half a step of the last shown decimal. With 2 decimals this adds 0.005, so
            // 0.996 becomes 1.001 and triggers the carry.
            return value + ( 0.5 / nDigital);
        }
    }

    /// <summary>
    /// Pairs a unit's size in bytes with the symbol appended to formatted values.
    /// </summary>
    class ByteUnitDefinition
    {
        public ByteUnitDefinition(long numBytes, string unitSymbol)
        {
            _base = numBytes;
            _unitSymbol = unitSymbol;
        }
        public long _base;
        public string _unitSymbol;
    }
}
