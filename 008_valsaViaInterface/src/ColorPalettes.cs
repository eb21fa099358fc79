using System;
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// All colour palettes the colour pickers offer, the id of the one they show (the default
    /// palette) and whether swatch names are shown.
    /// </summary>
    public class ColorPalettes : IEnumerable<MyColorPalette>
    {
        private List<MyColorPalette> _palettes;
        private Guid _defaultPaletteId;
        private bool _showColorName;

        public ColorPalettes()
        {
            _palettes = new List<MyColorPalette>();
            _defaultPaletteId = Guid.Empty;
            _showColorName = false;
        }

        public int Count
        {
            get { return _palettes.Count; }
        }

        public MyColorPalette this[int index]
        {
            get { return _palettes[index]; }
        }

        public Guid DefaultPaletteId
        {
            get { return _defaultPaletteId; }
            set { _defaultPaletteId = value; }
        }

        public bool ShowColorName
        {
            get { return _showColorName; }
            set { _showColorName = value; }
        }

        /// <summary>
        /// The palette whose id is DefaultPaletteId, else the first palette, else null.
        /// </summary>
        public MyColorPalette DefaultPalette
        {
            get
            {
                MyColorPalette palette = SearchPalette(_defaultPaletteId);
                if (palette == null && _palettes.Count > 0)
                {
                    palette = _palettes[0];
                }
                return palette;
            }
        }

        public MyColorPalette SearchPalette(Guid id)
        {
            foreach (MyColorPalette palette in _palettes)
            {
                if (palette.Id == id)
                {
                    return palette;
                }
            }
            return null;
        }

        public void AddPalette(MyColorPalette palette)
        {
            if (palette != null)
            {
                _palettes.Add(palette);
            }
        }

        public void RemovePalette(MyColorPalette palette)
        {
            _palettes.Remove(palette);
        }

        public void Clear()
        {
            _palettes.Clear();
        }

        /// <summary>
        /// Replaces the palettes with copies of the source's and takes its default and options.
        /// </summary>
        public void CopyFrom(ColorPalettes data)
        {
            if (data != null && data != this)
            {
                _palettes.Clear();
                foreach (MyColorPalette palette in data)
                {
                    MyColorPalette copy = new MyColorPalette();
                    copy.CopyFrom(palette);
                    _palettes.Add(copy);
                }
                _defaultPaletteId = data.DefaultPaletteId;
                _showColorName = data.ShowColorName;
            }
        }

        /// <summary>
        /// Goes back to the predefined palettes with the basic one shown.
        /// </summary>
        public void Reset()
        {
            PredefinedColorPalettes.CopyPalettesTo(this);
        }

        public IEnumerator<MyColorPalette> GetEnumerator()
        {
            return _palettes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
