/*
 * Holds a fixed, ordered list of five dash styles, each paired with a display name and a preview
 * image from the project resources, and answers lookups by list position or by DashStyle. The
 * constructor fills the list once, and nothing here adds or removes items afterwards, so positions
 * 0 to 4 map to Solid, Dot, Dash, DashDot and DashDotDot. Both index-based getters check bounds
 * and return a fallback instead of throwing.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Controls
{
    class LineStyleItemManager
    {
        /// <summary>
        /// Insertion order fixes the index by which each style is found.
        /// </summary>
        private List<LineStyleItem> _lineItems;

        public LineStyleItemManager()
        {
            _lineItems = new List<LineStyleItem>();

            // One variable is reused, but each new expression creates a separate instance before
            // it is added.
            LineStyleItem item = new LineStyleItem();
            item._name = "Solid";
            item._dashStyle = DashStyle.Solid;
            item._img = Properties.Resources.PenSolid;
            _lineItems.Add(item);

            item = new LineStyleItem();
            item._name = "Dot";
            item._dashStyle = DashStyle.Dot;
            item._img = Properties.Resources.PenDot;
            _lineItems.Add(item);

            item = new LineStyleItem();
            item._name = "Dash";
            item._dashStyle = DashStyle.Dash;
            item._img = Properties.Resources.PenDash;
            _lineItems.Add(item);

            item = new LineStyleItem();
            item._name = "Dash Dot";
            item._dashStyle = DashStyle.DashDot;
            item._img = Properties.Resources.PenDashDot;
            _lineItems.Add(item);

            item = new LineStyleItem();
            item._name = "Dash Dot Dot";
            item._dashStyle = DashStyle.DashDotDot;
            item._img = Properties.Resources.PenDashDotDot;
            _lineItems.Add(item);
        }

        public int Count
        {
            get
            {
                return _lineItems.Count;
            }
        }

        public Size ItemSize
        {
            get
            {
                // Starting at Int32.MinValue means a list with no images yields Size(MinValue,
                // MinValue), not zero.
                int width = Int32.MinValue;
                int height = Int32.MinValue;
                // Width and height are maximized independently, so images of 16x8 and 12x10 give
                // 16x10.
                foreach (LineStyleItem lineItem in _lineItems)
                {
                    if (lineItem._img != null)
                    {
                        if (lineItem._img.Width >= width)
                            width = lineItem._img.Width;
                        if (lineItem._img.Height >= height)
                            height = lineItem._img.Height;
                    }
                }

                return new Size(width, height);
            }
        }

        /// <summary>
        /// Linear scan returning the position of the first item with the given style, or -1 when
        /// none matches, as for Custom.
        /// </summary>
        public Int32 SearchStyle(DashStyle style)
        {
            Int32 index = -1;
            Int32 innerIndex = 0;
            foreach (LineStyleItem item in _lineItems)
            {
                if (item._dashStyle == style)
                {
                    index = innerIndex;
                    break;
                }
                innerIndex++;
            }

            return index;
        }

        public DashStyle GetDashStyleByIndex(Int32 index)
        {
            // No item holds Custom, so this fallback marks an out-of-range index.
            DashStyle t = DashStyle.Custom;
            if (index >= 0 && index < _lineItems.Count)
            {
                t = _lineItems[index]._dashStyle;
            }

            return t;
        }

        public Image GetItemImage(Int32 index)
        {
            if (index >= 0 && index < this.Count)
            {
                return _lineItems[index]._img;
            }
            return null;
        }

        public Image GetItemImage(DashStyle dash)
        {
            // A -1 from SearchStyle fails the bounds check and yields null.
            Int32 index = this.SearchStyle(dash);
            if (index >= 0 && index < this.Count)
            {
                return _lineItems[index]._img;
            }
            return null;
        }
    }
}
