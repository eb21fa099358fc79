/*
 * Models a palette as a list of ColorSwatchGroup objects, addressed by a group index and a swatch
 * index within that group. IsGroupIndexValid and IsValidSwatch do the bounds checks, and
 * GetColorSwatch relies on them to return null instead of throwing. CopyFrom copies the header
 * fields and rebuilds the group list from fresh copies.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// A colour palette: name, id, kind and its swatch groups in display order.
    /// </summary>
    public class MyColorPalette
    {
        private string _name;
        private Guid _id;
        private ColorPaletteType _paletteType;
        private List<ColorSwatchGroup> _swatchGroups;

        public MyColorPalette()
        {
            _name = string.Empty;
            // Each palette built with the parameterless constructor gets a new random id.
            _id = Guid.NewGuid();
            _paletteType = ColorPaletteType.Custom;
            _swatchGroups = new List<ColorSwatchGroup>();
        }

        public MyColorPalette(string name, string id, ColorPaletteType paletteType)
        {
            _name = name;
            // new Guid(string) throws on null or on text that is not in a GUID format, so this
            // constructor needs a valid id string.
            _id = new Guid(id);
            _paletteType = paletteType;
            _swatchGroups = new List<ColorSwatchGroup>();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ColorPaletteType PaletteType
        {
            get { return _paletteType; }
            set { _paletteType = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers can add or remove groups without going
        /// through AddSwatchGroup's null check.
        /// </summary>
        public List<ColorSwatchGroup> SwatchGroups
        {
            get { return _swatchGroups; }
        }

        public int GroupCount
        {
            get { return _swatchGroups.Count; }
        }

        public void AddSwatchGroup(ColorSwatchGroup group)
        {
            if (group != null)
            {
                _swatchGroups.Add(group);
            }
        }

        public bool IsGroupIndexValid(int groupIndex)
        {
            return groupIndex >= 0 && groupIndex < _swatchGroups.Count;
        }

        public bool IsValidSwatch(int groupIndex, int swatchIndex)
        {
            // The short-circuit matters: the group is indexed only after its index passes, so
            // group 3 of a three-group palette returns false without touching the list.
            return IsGroupIndexValid(groupIndex) && _swatchGroups[groupIndex].IsSwatchIndexValid(swatchIndex);
        }

        /// <summary>
        /// Returns null when either index is out of range.
        /// </summary>
        public ColorSwatch GetColorSwatch(int groupIndex, int swatchIndex)
        {
            if (!IsValidSwatch(groupIndex, swatchIndex))
            {
                return null;
            }

            return _swatchGroups[groupIndex][swatchIndex];
        }

        /// <summary>
        /// Copies name, id, kind and copies of all groups.
        /// </summary>
        public void CopyFrom(MyColorPalette data)
        {
            // Skipping a copy from itself keeps Clear from emptying the list that the loop would
            // then read from.
            if (data != null && data != this)
            {
                _name = data.Name;
                _id = data.Id;
                _paletteType = data.PaletteType;
                _swatchGroups.Clear();
                foreach (ColorSwatchGroup group in data.SwatchGroups)
                {
                    ColorSwatchGroup copy = new ColorSwatchGroup();
                    copy.CopyFrom(group);
                    _swatchGroups.Add(copy);
                }
            }
        }
    }
}
