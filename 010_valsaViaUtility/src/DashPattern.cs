/*
 * Holds a dash pattern as an even-length list of positive integer interval lengths, together with
 * a pair count and a cached total length. Setting Pattern parses a space- or comma-separated
 * string, and IntervalNum grows or shrinks the list two entries at a time. Every change to the
 * list or to one length recomputes the cached total. FromPosToIntervalIndex reads that total to
 * map a position within one repetition to an interval and an offset. GetDashArray copies the
 * lengths, optionally scaled, into a float array.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace valsaVia.Utility
{
	/// <summary>
	/// Summary description for DashPattern.
	/// </summary>
	public class DashPattern
	{
		/// <summary>
		/// Length given to each interval that the IntervalNum setter adds when it grows the
		/// pattern.
		/// </summary>
		private const int DEFAULT_DASH_LENGTH = 2;

		// pair
		private int _pair;
		/// <summary>
		/// Sum of the first IntervalNum lengths, i.e. one full repetition; rebuilt by
		/// UpdateTotalLength after each change.
		/// </summary>
		private int _totalLen;
		
		/// <summary>
		/// Boxed int lengths, read back with (int) casts; its Count always equals _pair * 2.
		/// </summary>
		ArrayList _vPattern = new ArrayList();

		public DashPattern()
		{
			_vPattern.Clear();
		}

		#region method
		private void ParsePattern(string strPattern)
		{
			Regex regex = new Regex(@" |,");
			String [] arrStr= null;
			int nTmpLen;

			_vPattern.Clear();
			
			arrStr= regex.Split( strPattern );
			if (arrStr != null)
			{
				int i,nPatternNum = arrStr.Length;
				// Only whole pairs are kept, so an odd token count drops the last token. The
				// Pattern getter's trailing space relies on this: "4 2 " splits into "4", "2" and
				// an empty token, and those 3 tokens become the 2 values 4 and 2.
				if ((nPatternNum % 2) != 0)
				{
					nPatternNum--;
				}

				for (i = 0 ; i < nPatternNum ; i++)
				{
					nTmpLen = UtilConverter.ToInt32E(arrStr[i]);

					// A zero or negative value becomes 1, so every stored interval has a positive
					// length.
					if (nTmpLen <= 0)
					{
						nTmpLen = 1;
					}

					_vPattern.Add(nTmpLen);					
				}
			}

			_pair = _vPattern.Count / 2;

			UpdateTotalLength();
		}

		private void UpdateTotalLength()
		{
			int i;
			int nTotalPatternIntervalNum = IntervalNum;

			_totalLen = 0;
			for (i = 0 ; i < nTotalPatternIntervalNum ; i ++)
			{
				int nTmpLen = (int)_vPattern[i];
				_totalLen += nTmpLen;
			}
		}
		#endregion

		#region public method for DashPattern
		/// <summary>
		/// Both outputs stay -1 when nPos lies outside [0, TotalLen). Example: lengths 4,2,3,1 and
		/// nPos 5 give running sums 4 then 6. Since 5 &lt; 6, nInterval is 1 and nIndex is 2 - (6 -
		/// 5) = 1.
		/// </summary>
		public void FromPosToIntervalIndex(int nPos,ref int nInterval,ref int nIndex)
		{
			nInterval = -1;
			nIndex = -1;

			int i;
			int nTotalIntervalNum = IntervalNum;

			if (nPos < 0 || nPos >= _totalLen)
			{
				return ;
			}
		
			int nCurPos = 0;
			for ( i = 0 ; i < nTotalIntervalNum ; i ++ )
			{
				nCurPos += this[i];

				if (nPos < nCurPos)
				{
					nInterval = i;
					nIndex = this[i] - (nCurPos - nPos);
					return ;
				}
			}
		}

		/// <summary>
		/// Returns true only if the stored length really changed. An invalid index, an nLen of 0 or
		/// less (the indexer setter ignores it) or an equal length all return false.
		/// </summary>
		public bool ChangeIntervalLength(int nIndex,int nLen)
		{
			if (!IsDashIndexValid(nIndex))
			{
				return false;
			}

			int i = this[nIndex];
			this[nIndex] = nLen;
			if (i != this[nIndex])
			{
				return true;
			}
			
			return false;
		}
		#endregion

		#region Properties
		public string Pattern
		{
			get
			{
				// Each length is followed by a space, so the text ends with a trailing space that
				// ParsePattern later drops.
				int i,nTotalLen,nTmpLen;
				String strResult="";

				nTotalLen = _vPattern.Count;
				for (i = 0 ; i < nTotalLen ; i ++)
				{
					nTmpLen = (int)_vPattern[i];

					strResult = strResult + nTmpLen + " ";
				}

				return strResult;
			}

			set
			{
				ParsePattern(value);
			}
		}

		public int IntervalNum
		{
			get
			{
				return (_pair * 2);
			}

			set
			{
				// An odd request rounds down to even, e.g. 5 becomes 4.
				int nDesPatternIntervalNum = value;
				int nCurPatternIntervalNum = _pair * 2 ;

				if (nDesPatternIntervalNum % 2 != 0)
				{
					nDesPatternIntervalNum--;
				}

				if (nDesPatternIntervalNum == nCurPatternIntervalNum)
				{
					return;
				}

				// Zero or negative clears every interval and makes TotalLen 0.
				if (nDesPatternIntervalNum <= 0)
				{
					_pair = 0;
					_vPattern.Clear();
				}
				else
				{
					if (nDesPatternIntervalNum > nCurPatternIntervalNum)
					{
						int i;
						for (i = nCurPatternIntervalNum ; i < nDesPatternIntervalNum ; i ++)
						{
							_vPattern.Add(DEFAULT_DASH_LENGTH);
						}
					}
					else
					{
						// Shrinking removes intervals from the end; growing appends
						// DEFAULT_DASH_LENGTH entries.
						_vPattern.RemoveRange(nDesPatternIntervalNum,nCurPatternIntervalNum-nDesPatternIntervalNum);
					}
					_pair =nDesPatternIntervalNum / 2;				
				}
				UpdateTotalLength();
			}
		}

		/// <summary>
		/// The getter returns 0 for an out-of-range index. The setter checks only the value and
		/// ignores values of 0 or less.
		/// </summary>
		public int this[int nIndex]
		{
			get
			{
				int nValue = 0;
				if (nIndex>=0 && nIndex<IntervalNum)
				{
					nValue = (int)_vPattern[nIndex];
				}
				return nValue;
			}

			set
			{
				if (value > 0)
				{
					_vPattern[nIndex] = value;
					UpdateTotalLength();
				}
			}
		}

		public int TotalLen
		{
			get
			{
				return _totalLen;
			}
		}
		#endregion

		#region private method for DashPattern

        /// <summary>
        /// Sums the lengths before nIndex, e.g. lengths 4,2,3 and index 2 give 6. Returns -1 for an
        /// invalid index.
        /// </summary>
        public int GetDashStartPos(int nIndex)
        {
            if (!IsDashIndexValid(nIndex))
            {
                return -1;
            }

            int i;
            int nStartPos = 0;
            for (i = 0 ; i < nIndex ; i ++)
            {
                nStartPos += this[i];
            }
            return nStartPos;
        }

		public bool IsDashIndexValid(int nIndex)
		{
			return ( (nIndex >= 0 && nIndex < IntervalNum) );
		}

		#endregion

		#region Get Dash Pattern method
		public float[] GetDashArray()
        {
            float[] arrDashResult = null;
            int i;

            int nPatternNum = _vPattern.Count;

            arrDashResult = new float[nPatternNum];
           
            for (i=0; i<nPatternNum; i++)
            {
                arrDashResult[i] = (int)_vPattern[i];
            }

			return arrDashResult;
		}


        /// <summary>
        /// Multiplies each length by factor, e.g. 3 with factor 1.5 becomes 4.5.
        /// </summary>
        public float[] GetDashArray(double factor)
        {
            float[] arrDashResult = null;
            int i;

            int nPatternNum = _vPattern.Count;

            arrDashResult = new float[nPatternNum];
           
            for (i=0; i<nPatternNum; i++)
            {
                arrDashResult[i] = (float)((int)_vPattern[i] * factor);
            }

			return arrDashResult;
		}
		#endregion
	}
}
