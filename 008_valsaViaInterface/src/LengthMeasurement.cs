/*
 * Stores a measured length as an ordered list of segment lengths and sums them on demand in
 * TotalLength. AddSegment replaces negative lengths with zero. SetOneSegment, the indexer and the
 * Segments setter store values as given. The class enumerates its own segments, and CopyFrom reads
 * another measurement this way.
 */
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class LengthMeasurement : IEnumerable<double>
    {       
        public LengthMeasurement()
        {
            _segments = new List<double>();
        }

        public void AddSegment(double length)
        {
            if (length < 0)
            {
                length = 0;
            }

            // Example: adding 3, -2 and 4.5 stores 3, 0 and 4.5.
            _segments.Add(length);
        }

        public void Clear()
        {
            _segments.Clear();
        }

        public void SetOneSegment(double length)
        {
            // Replaces all existing segments with the single given length.
            _segments.Clear();

            _segments.Add(length);
        }

        public void CopyFrom(LengthMeasurement data)
        {
            if (data != null)
            {
                // The existing list is emptied and refilled rather than replaced, so a list
                // obtained earlier through Segments sees the new values.
                _segments.Clear();

                foreach (double item in data)
                {
                    _segments.Add(item);
                }
            }
        }

        public List<double> Segments 
        { 
            get
            {
                return _segments;
            }

            set
            {
                // Stores the given list itself, so later changes to that list show up here.
                _segments = value;
            }
        }

        public double TotalLength
        {
            get
            {
                // Summed on every read; for segments 3, 0 and 4.5 the total is 7.5, and an empty
                // list gives 0.
                double total = 0;

                foreach (double len in _segments)
                {
                    total += len;
                }

                return total;
            }
        }

        public int Count
        {
            get
            {
                if (_segments != null)
                {
                    return _segments.Count;
                }

                return 0;
            }
        }

        public bool HasData
        {
            get
            {
                return Count > 0;
            }
        }

        public double this[int index]
        {
            get
            {
                // An index outside 0 to Count - 1 makes the List indexer throw
                // ArgumentOutOfRangeException.
                return (_segments[index]);
            }

            set
            {
                _segments[index] = value;
            }
        }

        #region IEnumerable<double> 成员

        public IEnumerator<double> GetEnumerator()
        {
            // Yields lazily from the live list, so changing the segments while enumerating makes
            // the List enumerator throw InvalidOperationException.
            foreach (double item in _segments)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        private List<double> _segments;
    }
}
