/*
 * Static helpers that move fixed-size integers and UTF-8 text between a FileStream and raw bytes,
 * with byte order handled by LittleEndianBitCoverter. Each reader asks for exactly the type's size
 * from Constants, converts the bytes, and reports success as a bool, leaving the out value 0 when
 * the bytes are not all there. Each writer converts the value and writes the type's fixed size.
 * Strings are written with no length prefix, so the reader must learn the byte count some other
 * way. Every call advances the stream position, so reads must follow the same order as the writes.
 */
using System.IO;
using System.Text;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// 流操作辅助类
    /// </summary>
    internal class StreamHelper
    {
        #region Reader
        /// <summary>
        /// 从文件流中读取2位整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadInt16(System.IO.FileStream stream, out short value)
        {
            // The flag stays false unless all the requested bytes arrive, so callers can stop
            // parsing on the first short field.
            bool b = false;
            // The buffer is sized from Constants.Int16Size, so the number of bytes read is set in
            // one shared place and not written out here.
            byte[] buffer = new byte[Constants.Int16Size];
            value = 0;
            // Stream.Read may return fewer bytes than asked, as at end of file. With one byte
            // left, for example, Read returns 1, the result is false, and value stays 0, yet the
            // position still moves past that byte.
            if (stream.Read(buffer, 0, Constants.Int16Size) == Constants.Int16Size)
            {
                value = LittleEndianBitCoverter.ToInt16(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 从文件流中读取2位无符号整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadUInt16(System.IO.FileStream stream, out ushort value)
        {
            bool b = false;
            // The unsigned form reuses the 2-byte size, because signed and unsigned share one
            // width.
            byte[] buffer = new byte[Constants.Int16Size];
            value = 0;
            if (stream.Read(buffer, 0, Constants.Int16Size) == Constants.Int16Size)
            {
                value = LittleEndianBitCoverter.ToUInt16(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 从文件流中读取4位整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadInt32(System.IO.FileStream stream, out int value)
        {
            bool b = false;
            // Int32Size is shared by ReadInt32 and ReadUInt32, so both always consume the same
            // number of bytes per field.
            byte[] buffer = new byte[Constants.Int32Size];
            value = 0;
            if (stream.Read(buffer, 0, Constants.Int32Size) == Constants.Int32Size)
            {
                value = LittleEndianBitCoverter.ToInt32(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        ///  从文件流中读取4位无符号整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadUInt32(System.IO.FileStream stream, out uint value)
        {
            bool b = false;
            byte[] buffer = new byte[Constants.Int32Size];
            value = 0;
            if (stream.Read(buffer, 0, Constants.Int32Size) == Constants.Int32Size)
            {
                value = LittleEndianBitCoverter.ToUInt32(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 从文件流中读取8位整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadInt64(System.IO.FileStream stream, out long value)
        {
            bool b = false;
            // The 8-byte readers follow the same all-or-nothing rule, so a file cut short inside a
            // 64-bit field yields false.
            byte[] buffer = new byte[Constants.Int64Size];
            value = 0;
            if (stream.Read(buffer, 0, Constants.Int64Size) == Constants.Int64Size)
            {
                value = LittleEndianBitCoverter.ToInt64(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 从文件流中读取8位无符号整形
        /// </summary>
        /// <returns></returns>
        public static bool ReadUInt64(System.IO.FileStream stream, out ulong value)
        {
            bool b = false;
            byte[] buffer = new byte[Constants.Int64Size];
            value = 0;
            if (stream.Read(buffer, 0, Constants.Int64Size) == Constants.Int64Size)
            {
                value = LittleEndianBitCoverter.ToUInt64(buffer);
                b = true;
            }
            return b;
        }

        /// <summary>
        ///  从文件流中读取字符串
        /// </summary>
        /// <returns></returns>
        public static bool ReadString(System.IO.FileStream stream, int length, out string value)
        {
            bool b = false;
            value = string.Empty;
            // A length of zero or below reads nothing, returns false and leaves value empty, so
            // the stream position does not move.
            if (length > 0)
            {
                byte[] buffer = new byte[length];
                stream.Read(buffer, 0, length);
                // length counts bytes, not characters. "文档" takes 6 UTF-8 bytes, so 6 must be
                // passed to get both characters back.
                value = Encoding.UTF8.GetString(buffer);
                b = true;
            }
            return b;
        }
        #endregion

        #region Writer
        /// <summary>
        /// 写入2为整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteInt16(System.IO.FileStream stream, short value)
        {
            bool b = false;
            // Only the first Constants.Int16Size bytes of the converted buffer are written, so the
            // stream size of each field depends on the constant and not on the buffer's length.
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            stream.Write(buffer, 0, Constants.Int16Size);
            b = true;

            return b;
        }

        /// <summary>
        /// 写入2为无符号整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteUInt16(System.IO.FileStream stream, ushort value)
        {
            bool b = false;
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            // If the converter returns null, nothing is written and false is returned, so the
            // stream is left unchanged.
            if (buffer != null)
            {
                stream.Write(buffer, 0, Constants.Int16Size);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 写入4位整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteInt32(System.IO.FileStream stream, int value)
        {
            bool b = false;
            // A 4-byte int is written as exactly Constants.Int32Size bytes, which matches the
            // count ReadInt32 expects.
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            if (buffer != null)
            {
                stream.Write(buffer, 0, Constants.Int32Size);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 写入4位无符号整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteUInt32(System.IO.FileStream stream, uint value)
        {
            bool b = true;
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            if (buffer != null)
            {
                stream.Write(buffer, 0, Constants.Int32Size);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// 写入8为整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteInt64(System.IO.FileStream stream, long value)
        {
            bool b = false;
            // Writes the 8 bytes that ReadInt64 later reads back, so writes and reads must use the
            // same field order.
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            if (buffer != null)
            {
                stream.Write(buffer, 0, Constants.Int64Size);
                b = true;
            }

            return b;
        }

        /// <summary>
        /// 写入8位无符号整形数
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteUInt64(System.IO.FileStream stream, ulong value)
        {
            bool b = false;
            byte[] buffer = LittleEndianBitCoverter.GetBytes(value);
            if (buffer != null)
            {
                stream.Write(buffer, 0, Constants.Int64Size);
                b = true;
            }

            return b;
        }

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteString(System.IO.FileStream stream, string value)
        {
            bool b = false;
            // Null and empty strings count as success but write zero bytes. Reading that field
            // back with ReadString and length 0 gives empty text but returns false.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // The UTF-8 byte count, not the string length, is what a reader must pass later. "ab文"
            // gives 5 bytes from 3 characters.
            byte[] buffer = Encoding.UTF8.GetBytes(value);
            int length = (buffer != null ? buffer.Length : 0);
            // Only the bytes of the text are written, with no length in front, so any length field
            // has to be written separately before this call.
            if (length > 0)
            {
                stream.Write(buffer, 0, length);
                b = true;
            }
            return b;
        }
        #endregion
    }
}
