/*
 * Holds an ordered list of colour swatches under a group name, with indexed access, enumeration
 * and a deep copy. Swatches keep the order in which they were added.
 */
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// A named row group of colour swatches within a palette; the name may be empty.
    /// </summary>
    public class ColorSwatchGroup : IEnumerable<ColorSwatch>
    {
        private string _name;
        private List<ColorSwatch> _swatches;

        /// <summary>
        /// The default constructor gives an empty name rather than null.
        /// </summary>
        public ColorSwatchGroup()
            : this(string.Empty)
        {
        }

        public ColorSwatchGroup(string name)
        {
            _name = name;
            _swatches = new List<ColorSwatch>();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Count
        {
            get { return _swatches.Count; }
        }

        /// <summary>
        /// Outside 0..Count-1 the list indexer throws ArgumentOutOfRangeException; callers can
        /// check the index first with IsSwatchIndexValid.
        /// </summary>
        public ColorSwatch this[int index]
        {
            get { return _swatches[index]; }
        }

        /// <summary>
        /// Adds an unnamed swatch from a 0xRRGGBB value.
        /// </summary>
        public void AddSwatch(uint hex)
        {
            _swatches.Add(new ColorSwatch(string.Empty, hex));
        }

        public void AddSwatch(string name, uint hex)
        {
            _swatches.Add(new ColorSwatch(name, hex));
        }

        /// <summary>
        /// A null swatch is ignored.
        /// </summary>
        public void AddSwatch(ColorSwatch swatch)
        {
            if (swatch != null)
            {
                _swatches.Add(swatch);
            }
        }

        /// <summary>
        /// With three swatches, indexes 0 to 2 are valid; -1 and 3 are not.
        /// </summary>
        public bool IsSwatchIndexValid(int index)
        {
            return index >= 0 && index < _swatches.Count;
        }

        /// <summary>
        /// Replaces name and swatches with copies of the source's.
        /// </summary>
        public void CopyFrom(ColorSwatchGroup data)
        {
            // Copying from itself is skipped, because the Clear below would empty the very list
            // being enumerated.
            if (data != null && data != this)
            {
                _name = data.Name;
                _swatches.Clear();
                foreach (ColorSwatch swatch in data)
                {
                    // Each swatch is a new ColorSwatch built from the source, so the two groups do
                    // not share swatch instances.
                    _swatches.Add(new ColorSwatch(swatch));
                }
            }
        }

        public IEnumerator<ColorSwatch> GetEnumerator()
        {
            return _swatches.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
