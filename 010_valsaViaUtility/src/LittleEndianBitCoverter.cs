using System;
using System.Linq;
using System.Text;

namespace valsaVia.Utility
{
    /// <summary>
    /// Little-endian bit converter.
    /// </summary>
    public class LittleEndianBitCoverter
    {
        #region char

        /// <summary>
        /// Convert 16-bit integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(char value)
        {
            // The result always holds the least significant byte first. BitConverter uses host
            // order, so the bytes are reversed only on big-endian hosts. For example, 'A' (0x0041)
            // gives {0x41, 0x00}.
            byte[] bufBytes;
            bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert bytes to 16-bit integer.
        /// </summary>
        /// <param name="buf">The buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static char ToChar(byte[] buf)
        {
            char value = '\0';
            // On little-endian hosts the first 2 bytes are read from index 0 and extra bytes are
            // ignored. A shorter buffer throws ArgumentException, and null throws
            // ArgumentNullException.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToChar(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToChar(buf, 0);
            }
            return value;
        }
        #endregion

        #region Int16

        /// <summary>
        /// Convert 16-bit integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(short value)
        {
            byte[] bufBytes;
            // Two bytes, low byte first: -2 (0xFFFE) gives {0xFE, 0xFF}.
            bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert bytes to 16-bit integer.
        /// </summary>
        /// <param name="buf">The buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static short ToInt16(byte[] buf)
        {
            short value = 0;
            // Reads 2 bytes from index 0 with buf[0] as the low byte; buf must hold at least 2
            // bytes.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToInt16(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToInt16(buf, 0);
            }
            return value;
        }

        #endregion

        #region UInt16

        /// <summary>
        /// Convert 16-bit unsigned integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(ushort value)
        {
            byte[] bufBytes;
            // 0x1234 gives {0x34, 0x12}.
            bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert bytes to 16-bit unsigned integer.
        /// </summary>
        /// <param name="buf">The buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static ushort ToUInt16(byte[] buf)
        {
            ushort value = 0;
            // Reads 2 bytes from index 0 with buf[0] as the low byte; buf must hold at least 2
            // bytes.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToUInt16(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToUInt16(buf, 0);
            }
            return value;
        }

        #endregion

        #region Int32

        /// <summary>
        /// Convert 32-bit unsigned integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(int value)
        {
            // Four bytes, low byte first: 0x01020304 gives {0x04, 0x03, 0x02, 0x01}.
            byte[] bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert from bytes to 32-bit integer.
        /// </summary>
        /// <param name="buf">Specific the buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static int ToInt32(byte[] buf)
        {
            int value = 0;
            // Reads 4 bytes from index 0 with buf[0] as the least significant byte. A shorter
            // buffer throws, and extra bytes are ignored.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToInt32(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToInt32(buf, 0);
            }
            return value;
        }

        #endregion

        #region UInt32

        /// <summary>
        /// Convert 32-bit unsigned integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(uint value)
        {
            // Four bytes, low byte first, the same layout as the int overload.
            byte[] bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert from bytes to 32-bit unsigned integer.
        /// </summary>
        /// <param name="buf">Specific the buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static uint ToUInt32(byte[] buf)
        {
            uint value = 0;
            // Reads 4 bytes from index 0 with buf[0] as the least significant byte; buf must hold
            // at least 4 bytes.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToUInt32(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToUInt32(buf, 0);
            }
            return value;
        }

        #endregion

        #region Int64

        /// <summary>
        /// Convert 64-bit unsigned integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(long value)
        {
            // Eight bytes, low byte first: 1L gives 0x01 followed by seven zero bytes.
            byte[] bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert from bytes to 64-bit integer.
        /// </summary>
        /// <param name="buf">Specific the buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static long ToInt64(byte[] buf)
        {
            long value = 0L;
            // Reads 8 bytes from index 0 with buf[0] as the least significant byte; buf must hold
            // at least 8 bytes.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToInt64(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToInt64(buf, 0);
            }
            return value;
        }

        #endregion

        #region UInt64

        /// <summary>
        /// Convert 64-bit unsigned integer to bytes
        /// </summary>
        /// <param name="value">Specific the value.</param>
        /// <returns>Return array of bytes</returns>
        public static byte[] GetBytes(ulong value)
        {
            // Eight bytes, low byte first, the same layout as the long overload.
            byte[] bufBytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(bufBytes);
            }
            return bufBytes;
        }

        /// <summary>
        /// Convert from bytes to 64-bit unsigned integer.
        /// </summary>
        /// <param name="buf">Specific the buffer to be converted.</param>
        /// <returns>Return the converted value.</returns>
        public static ulong ToUInt64(byte[] buf)
        {
            ulong value = 0UL;
            // Reads 8 bytes from index 0 with buf[0] as the least significant byte; buf must hold
            // at least 8 bytes.
            if (BitConverter.IsLittleEndian)
            {
                value = BitConverter.ToUInt64(buf, 0);
            }
            else
            {
                int length = (buf == null) ? 0 : buf.Length;
                byte[] bufRevert = new byte[length];
                System.Array.Copy(buf, bufRevert, length);
                System.Array.Reverse(bufRevert);
                value = BitConverter.ToUInt64(buf, 0);
            }
            return value;
        }

        #endregion
    }
}
