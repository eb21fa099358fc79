using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// Array utility class.
    /// </summary>
    public class UtilArray
    {
        /// <summary>
        /// Copy an array to another array. The target array size can not less than
        /// the source array size.
        /// </summary>
        /// <param name="bufSrc">Specific the source array</param>
        /// <param name="bufDest">Specific the destination array</param>
        /// <param name="colStartAt">Specific the column index, where the source array start</param>
        /// <param name="rowStartAt">Specific the row index, where the source array start</param>
        public static void CopyArray(byte[,] bufSrc, byte[,] bufDest, int colStartAt, int rowStartAt)
        {
            // Null arrays or negative offsets make this a no-op.
            if (bufSrc == null || bufDest == null)
            {
                return;
            }
            if (colStartAt < 0 || rowStartAt < 0)
            {
                return;
            }
            // Arrays are indexed [row, column]. The destination is not bounds-checked: it must
            // hold rowStartAt plus the source rows and colStartAt plus the source columns.
            // Otherwise indexing throws partway, leaving the destination partly written.
            int srcRowCount = bufSrc.GetLength((int)RankInfo.Row);
            int srcColCount = bufSrc.GetLength((int)RankInfo.Column);
            for (int r = 0; r < srcRowCount; r++)
            {
                for (int c = 0; c < srcColCount; c++)
                {
                    bufDest[rowStartAt + r, colStartAt + c] = bufSrc[r, c];
                }
            }
        }

        /// <summary>
        /// Loop copy array a segment from srcArray to destArray.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="srcArray">Specific the source array.</param>
        /// <param name="destArray">Specific the destination array.</param>
        /// <param name="startIndex">Specific the start index.</param>
        /// <param name="endIndex">Specific the end index.</param>
        public static void LoopCopyArray<T>(List<T> srcArray, List<T> destArray, int startIndex, int endIndex)
        {
            if (srcArray == null || destArray == null)
            {
                return;
            }
            int srcCount = srcArray.Count;
            // Out-of-range indices return before Clear, leaving destArray untouched.
            if (startIndex < 0 || startIndex >= srcCount || endIndex < 0 || endIndex >= srcCount)
            {
                return;
            }
            // srcArray and destArray must be different lists, or clearing would empty the source.
            destArray.Clear();
            if (startIndex == endIndex)
            {
                destArray.Add(srcArray[startIndex]);
                return;
            }
            if (startIndex < endIndex)
            {
                destArray.Capacity = endIndex - startIndex + 1;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    destArray.Add(srcArray[i]);
                }
                return;
            }
            // When start is after end, the copy wraps past the end. With 5 items, start 3 and end
            // 1 copy indices 3, 4, 0, 1, and the capacity is 1 - 3 + 1 + 5 = 4.
            destArray.Capacity = endIndex - startIndex + 1 + srcCount;
            for (int i = startIndex; i < srcCount; i++)
            {
                destArray.Add(srcArray[i]);
            }
            for (int i = 0; i <= endIndex; i++)
            {
                destArray.Add(srcArray[i]);
            }
        }

        #region Generic Array function

        /// <summary>
        /// Fill array item to the same value.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="buf">Specific the array.</param>
        /// <param name="value">Specific the value.</param>
        public static void InitArray<T>(T[] buf, T value)
        {
            // A null array is ignored.
            int count = (buf == null) ? 0 : buf.Length;
            for (int i = 0; i < count; i++)
            {
                buf[i] = value;
            }
        }

        /// <summary>
        /// Fill array item to the same value.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="buf">Specific the array.</param>
        /// <param name="value">Specific the value.</param>
        public static void InitArray<T>(T[,] buf, T value)
        {
            int rowCount = (buf == null) ? 0 : buf.GetLength((int)RankInfo.Row);
            int colCount = (buf == null) ? 0 : buf.GetLength((int)RankInfo.Column);
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < colCount; c++)
                {
                    buf[r, c] = value;
                }
            }
        }

        /// <summary>
        /// Vertical flip array value.
        /// </summary>
        /// <typeparam name="T">The item tpe.</typeparam>
        /// <param name="buf">Specific the array.</param>
        /// <param name="width">Specific the array width.</param>
        /// <param name="height">Specific the array height.</param>
        public static void VerticalFlipArray<T>(T[] buf, int width, int height)
        {
            int rowIndex;
            int topIndex;
            int bottomIndex;
            int colIndex;
            // buf is row-major and must hold at least width * height items; no null or length
            // check is made. An odd height leaves the middle row in place.
            int halfRows = height / 2;
            int arrayCount = width * height;
            for (rowIndex = 0; rowIndex < halfRows; rowIndex++)
            {
                topIndex = rowIndex * width;
                // Start of the mirror row. With width 3 and height 4, row 0 swaps with index 9 and
                // row 1 with index 6.
                bottomIndex = arrayCount - topIndex - width;
                for (colIndex = 0; colIndex < width; colIndex++)
                {
                    T item = buf[bottomIndex];
                    buf[bottomIndex] = buf[topIndex];
                    buf[topIndex] = item;
                    topIndex++;
                    bottomIndex++;
                }
            }
        }

        /// <summary>
        /// Vertical flip array value.
        /// </summary>
        /// <typeparam name="T">The item tpe.</typeparam>
        /// <param name="buf">Specific the array.</param>
        /// <param name="width">Specific the array width.</param>
        /// <param name="height">Specific the array height.</param>
        public static void HorizontalFlipArray<T>(T[] buf, int width, int height)
        {
            // Swaps column c with column width - 1 - c in every row; an odd width leaves the
            // middle column in place. The layout and length rule are the same as in
            // VerticalFlipArray.
            int halfCols = width / 2;
            int currentCol;
            for (currentCol = 0; currentCol < halfCols; currentCol++)
            {
                int leftStartAt = currentCol;
                int rightStartAt = width - leftStartAt - 1;
                int i;
                for (i = 0; i < height; i++)
                {
                    T temp = buf[rightStartAt];
                    buf[rightStartAt] = buf[leftStartAt];
                    buf[leftStartAt] = temp;
                    // Adding width moves both indices down one row in the same column.
                    leftStartAt += width;
                    rightStartAt += width;
                }
            }
        }

        /// <summary>
        /// Revert array item.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="buf">Specific the array.</param>
        public static void RevertArray<T>(T[] buf)
        {
            // A null array is ignored, and an odd count leaves the middle item in place.
            int count = (buf == null) ? 0 : buf.Length;
            int halfCount = count / 2;
            T item;
            for (int i = 0; i < halfCount; i++)
            {
                item = buf[i];
                int index = count - 1 - i;
                buf[i] = buf[index];
                buf[index] = item;
            }
        }

        /// <summary>
        /// Rotate array elements for 90 degree. For example, the following square
        /// 5 6<br />
        /// 7 8<br />
        /// The result should be.
        /// 7 5<br />
        /// 8 6<br />
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="buf">Specific array.</param>
        /// <param name="width">Specific the array width.</param>
        /// <param name="height">Specific the array height.</param>
        public static void RotateArray90<T>(T[] buf, int width, int height)
        {
            if (buf == null || width <= 0 || height <= 0)
            {
                return;
            }
            int count = width * height;
            // A length that does not match width * height leaves buf unchanged instead of
            // throwing.
            if (count != buf.Length)
            {
                return;
            }
            // A scratch array is needed because each source element is read after others are
            // written. The result is height wide and width tall, so callers must swap width and
            // height for a non-square array.
            T[] bufRev = new T[count];
            int currentRow;
            int currentCol;
            int leftIndex = height;
            int sourceIndex = 0;
            for (currentRow = 0; currentRow < height; currentRow++)
            {
                // Source row r becomes destination column height - 1 - r. Each source column steps
                // one destination row, which is height items long.
                int destIndex = leftIndex - currentRow - 1;
                for (currentCol = 0; currentCol < width; currentCol++)
                {
                    bufRev[destIndex] = buf[sourceIndex];
                    sourceIndex++;
                    destIndex += leftIndex;
                }
            }
            bufRev.CopyTo(buf, 0);
        }

        /// <summary>
        /// Rotate array elements for 270 degree. For example, the following square
        /// 5 6<br />
        /// 7 8<br />
        /// The result should be.
        /// 6 8<br />
        /// 5 7<br />
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="buf">Specific array.</param>
        /// <param name="width">Specific the array width.</param>
        /// <param name="height">Specific the array height.</param>
        public static void RotateArray270<T>(T[] buf, int width, int height)
        {
            if (buf == null || width <= 0 || height <= 0)
            {
                return;
            }
            int count = width * height;
            if (count != buf.Length)
            {
                return;
            }
            T[] bufRev = new T[count];
            int currentRow;
            int currentCol;
            int leftIndex = height;
            int sourceIndex = 0;
            for (currentRow = 0; currentRow < height; currentRow++)
            {
                // Each source row is read from its last element backwards into destination column
                // r.
                sourceIndex = (currentRow + 1) * width - 1;
                int destIndex = currentRow;
                for (currentCol = 0; currentCol < width; currentCol++)
                {
                    bufRev[destIndex] = buf[sourceIndex];
                    sourceIndex--;
                    destIndex += leftIndex;
                }
            }
            bufRev.CopyTo(buf, 0);
        }

        /// <summary>
        /// Swap two items.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="array">Specific the array.</param>
        /// <param name="index1">Specific the first index.</param>
        /// <param name="index2">Specific the second index.</param>
        /// <returns>True if swap is success.</returns>
        public static bool SwapItems<T>(List<T> array, int index1, int index2)
        {
            bool swaped = false;
            if (array == null)
            {
                return false;
            }
            int arrayCount = array.Count;
            if (index1 >= 0 && index1 < arrayCount && index2 >= 0 && index2 < arrayCount)
            {
                // Equal valid indices count as success without touching the list.
                if (index1 != index2)
                {
                    T item = array[index1];
                    array[index1] = array[index2];
                    array[index2] = item;
                }
                swaped = true;
            }
            return swaped;
        }
        #endregion

        /// <summary>
        /// Append a point to the end of the array.
        /// </summary>
        /// <param name="pts">Specific the point array.</param>
        /// <param name="x">Specific the x value.</param>
        /// <param name="y">Specific the y value.</param>
        public static void AddPoint(List<PointF> pts, double x, double y)
        {
            // Coordinates are narrowed to float, and pts must not be null.
            pts.Add(new PointF((float)x, (float)y));
        }

        /// <summary>
        /// Clone array item.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="array">Specific the array.</param>
        /// <returns>The cloned array.</returns>
        public static List<T> CloneArray<T>(List<T> array)
        {
            if (array == null)
            {
                return null;
            }
            // Shallow copy: reference-type items are shared with the source list.
            List<T> clone = new List<T>();
            clone.AddRange(array);
            return clone;
        }
    }
}
