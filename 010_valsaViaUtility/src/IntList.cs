using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace valsaVia.Utility
{
    /// <summary>
    /// An integer number list.
    /// </summary>
    public class IntList
    {
        /// <summary>
        /// The same separator splits in ParseFromString and joins in ToString, so changing it
        /// between the two breaks a round trip.
        /// </summary>
        private string _separator = " ";

        /// <summary>
        /// Initializes a new instance of the IntList class.
        /// </summary>
        public IntList()
        {
            _vData = new List<int>();
        }

        /// <summary>
        /// Remove all item.
        /// </summary>
        public void Clear()
        {
            _vData.Clear();
        }

        /// <summary>
        /// Append one item to the list.
        /// </summary>
        /// <param name="item">The item to be added.</param>
        public void Add(int item)
        {
            _vData.Add(item);
        }

        /// <summary>
        /// Append a list of the data to this list.
        /// </summary>
        /// <param name="vData">A list of the data to be added.</param>
        public void Add(List<int> vData)
        {
            if (vData != null)
            {
                foreach (int i in vData)
                {
                    _vData.Add(i);
                }
            }
        }

        /// <summary>
        /// Parse a string and add int list to this list.
        /// </summary>
        /// <param name="str">String</param>
        public void ParseFromString(string str)
        {
            // The list is cleared first, so a null or empty string leaves it empty rather than
            // unchanged.
            _vData.Clear();
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            // Empty entries are dropped, so repeated separators count as one: "1  2" with a
            // single-space separator gives 1 and 2.
            string[] buf = str.Split(new string[] { _separator },
                StringSplitOptions.RemoveEmptyEntries);
            int srcCount = (buf == null) ? 0 : buf.Length;
            for (int i = 0; i < srcCount; i++)
            {
                string bufStr = buf[i];
                int value = 0;
                // Tokens that fail to convert are skipped without error, so the result can be
                // shorter than the token count.
                if (UtilConverter.TryConvertToInt32E(bufStr, out value))
                {
                    _vData.Add(value);
                }
            }
        }

        /// <summary>
        /// Obtain a copy of the integer list.
        /// </summary>
        /// <returns>A integer list object.</returns>
        public List<int> GetDataCopy()
        {
            // Returns an independent list; changes to it do not reach this one.
            List<int> cloned = new List<int>();
            foreach (int item in _vData)
            {
                cloned.Add(item);
            }
            return cloned;
        }

        /// <summary>
        /// Format data to string.
        /// </summary>
        /// <returns>A string that represent the integer list .</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            int itemCount = _vData.Count;
            for (int i = 0; i < itemCount; i++)
            {
                string str = UtilConverter.ToStringE(_vData[i]);
                sb.Append(str);
                // The separator goes only between items: 1, 2, 3 with " " give "1 2 3", and an
                // empty list gives an empty string.
                if (i < itemCount - 1)
                {
                    sb.Append(_separator);
                }
            }
            return sb.ToString();
        }

        #region Public Property

        /// <summary>
        /// Gets the count of the items in this list.
        /// </summary>
        public int Count
        {
            get
            {
                return _vData.Count;
            }
        }

        /// <summary>
        /// Gets or sets the separator string when convert to/from string.
        /// </summary>
        public string Separator
        {
            get
            {
                return _separator;
            }
            set
            {
                _separator = value;
            }
        }
        #endregion

        #region Data

        private List<int> _vData;

        #endregion
    }
}
