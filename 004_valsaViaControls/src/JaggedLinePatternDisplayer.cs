/*
 * Draws the rows of a list of jagged edge patterns through IListItemsDisplayer. The constructor
 * fixes ten entries in order, and a list index is simply a position in _samples. GetPatternByIndex
 * and GetIndexByPattern convert between index and pattern. DrawItem fills a highlighted background
 * first. Patterns that JaggedLineHelper reports as irregular are then drawn from stored point sets
 * fitted into the row. Every other pattern is drawn as its sample bitmap, centered and clipped to
 * the row.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    internal class JaggedLinePatternDisplayer : IListItemsDisplayer
    {
        /// <summary>
        /// Preferred row size, also the upper bound of the area that irregular lines are fitted
        /// into.
        /// </summary>
        private const int DefaultItemWidth = 100;
        private const int DefaultItemHeight = 25;

        /// <summary>
        /// Constructor order sets the list indices: index 0 is None and index 9 is IrregularLine3.
        /// </summary>
        private List<JaggedSample> _samples;
        private Color _crHighLighted = Constants.DefaultHighLightedItemColor;
        private Color _crHighLightedFrame = Constants.DefaultHighLightedItemFrameColor;

        public JaggedLinePatternDisplayer()
        {
            _samples = new List<JaggedSample>();

            _samples.Add(new JaggedSample(JaggedEdgeType.None, Resources.solidline_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.Wave1, Resources.wave_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.Wave2, Resources.wave2_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.HalfWave, Resources.half_wave_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.ZigZag1, Resources.zigzag_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.ZigZag2, Resources.zigzag2_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.SquareWave, Resources.square_wave_sample));
            // The three irregular entries share one bitmap; any that JaggedLineHelper treats as
            // irregular are drawn from point data instead of it.
            _samples.Add(new JaggedSample(JaggedEdgeType.IrregularLine1, Resources.irregular_line_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.IrregularLine2, Resources.irregular_line_sample));
            _samples.Add(new JaggedSample(JaggedEdgeType.IrregularLine3, Resources.irregular_line_sample));
        }

        public int Count
        {
            get { return _samples.Count; }
        }

        public void DrawItem(Graphics g, int index, Rectangle r, bool highLighted)
        {
            // An index outside 0..Count-1 draws nothing, not even the highlight.
            if (!IsIndexValid(index))
                return;

            JaggedEdgeType type = _samples[index].JaggedEdgeType;
            DrawItem(g, type, r, highLighted);
        }

        public bool IsIndexValid(int index)
        {
            return index >= 0 && index < Count;
        }

        /// <summary>
        /// The pattern at a list index, or None for an index outside the list.
        /// </summary>
        public JaggedEdgeType GetPatternByIndex(int index)
        {
            return IsIndexValid(index) ? _samples[index].JaggedEdgeType : JaggedEdgeType.None;
        }

        /// <summary>
        /// The list index of a pattern, or -1 when it is not listed.
        /// </summary>
        public int GetIndexByPattern(JaggedEdgeType type)
        {
            // FindIndex returns the first match, or -1 when the pattern is not in the list.
            return _samples.FindIndex(ps => ps.JaggedEdgeType == type);
        }

        public int PreferedItemWidth
        {
            get { return DefaultItemWidth; }
        }

        public int PreferedItemHeight
        {
            get { return DefaultItemHeight; }
        }

        /// <summary>
        /// Takes a pattern directly, so it can draw one that has no list index.
        /// </summary>
        public void DrawItem(Graphics g, JaggedEdgeType pattern,
            Rectangle r, bool highLighted)
        {
            // The background goes down first so the sample is drawn over it.
            if (highLighted)
                DrawHighLightedBackground(g, r);

            if (JaggedLineHelper.IsIrregularLine(pattern))
            {
                DrawIrregularLine(g, r, pattern);
            }
            else
            {
                // Returns null for a pattern not in the list; the bitmap is then passed on as it
                // is.
                Bitmap bmpSample = GetImageByPattern(pattern);
                UtilDrawing.DrawImageAtCenterWithClip(g, bmpSample, r);
            }
        }

        private void DrawHighLightedBackground(Graphics g, Rectangle r)
        {
            using (Brush b = new SolidBrush(_crHighLighted))
            {
                using (Pen p = new Pen(_crHighLightedFrame))
                {
                    UtilDrawing.DrawRectangle(g, b, p, r);
                }
            }
        }

        private Bitmap GetImageByIndex(int index)
        {
            Bitmap bmp = null;
            if (IsIndexValid(index))
                bmp = _samples[index].Bitmap;
            return bmp;
        }

        private Bitmap GetImageByPattern(JaggedEdgeType type)
        {
            Bitmap bmp = null;
            // Linear search that stops at the first entry with a matching type.
            foreach (JaggedSample ps in _samples)
            {
                if (ps.JaggedEdgeType == type)
                {
                    bmp = ps.Bitmap;
                    break;
                }
            }
            return bmp;
        }

        private void DrawIrregularLine(Graphics g, Rectangle r, JaggedEdgeType pattern)
        {
            IrregularLinePoints pts = IrregularLineCollection.GetIrregularLine(pattern);
            // Computed before the null check on pts, so it is also computed when there are no
            // points to draw.
            Rectangle drawingRect = DetermineDrawingArea(r);

            if (pts != null)
            {
                List<PointF> ptsToFitRect = pts.GetPointsToFitRect(drawingRect);
                // A null list counts as empty, and nothing is drawn for it.
                int count = (ptsToFitRect == null) ? 0 : ptsToFitRect.Count;
                if (count < 1)
                    return;

                // The clip region uses the full row rectangle r, not the smaller drawingRect, and
                // is released when the using block ends.
                using (ClipRegionSetter clip = new ClipRegionSetter(g, r))
                {
                    UtilDrawing.SetHighQualityForGraphics(g);
                    // Sample lines are always drawn in the default sample color at width 1.
                    UtilDrawing.DrawLines(g, ptsToFitRect.ToArray(),
                        Constants.DefaultSampleLineColor, 1);
                }
            }
        }

        /// <summary>
        /// Caps the row at 100×25 and passes the capped size with r to CreateRectangleAtCenter. For
        /// example, r of 150×40 gives w=100 and h=25. A smaller r such as 80×20 keeps its own
        /// 80×20.
        /// </summary>
        private Rectangle DetermineDrawingArea(Rectangle r)
        {
            double w = (r.Width > DefaultItemWidth) ? DefaultItemWidth : r.Width;
            double h = (r.Height > DefaultItemHeight) ? DefaultItemHeight : r.Height;
            Rectangle drawingRect = UtilGraphic.CreateRectangleAtCenter(r,
                (int)w, (int)h);
            return drawingRect;
        }
    }

    /// <summary>
    /// Pairs a pattern type with the sample bitmap shown for it in the list.
    /// </summary>
    internal class JaggedSample
    {
        public JaggedEdgeType JaggedEdgeType { get; set; }
        public Bitmap Bitmap { get; set; }

        public JaggedSample(JaggedEdgeType type, Bitmap bmp)
        {
            JaggedEdgeType = type;
            Bitmap = bmp;
        }
    }
}
