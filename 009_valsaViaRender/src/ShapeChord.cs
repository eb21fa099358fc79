/*
 * Draws the closed region between an arc and its chord, defined by a box and start and sweep
 * angles held in the ShapeArc base. Each drawing route builds the outline from the box and stored
 * angles through DrawHelper, fills or clips with it, then strokes the border.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    public class ShapeChord : ShapeArc
    {
        public ShapeChord()
        {
            _type = ShapeType.Chord;
            // The default angles come from shared constants, so a new chord has its angles set
            // before any data is supplied.
            _angleStart = valsaVia.Interface.Constants.DefaultChordStartAngle;
            _angleSweep = valsaVia.Interface.Constants.DefaultChordSweepAngle;
        }

        #region IShape Members

        public override object Clone()
        {
            ShapeChord clone = new ShapeChord();
            clone.SetData(this._rect);
            clone.StartAngle = this._angleStart;
            clone.SweepAngle = this._angleSweep;
            clone.CopyCommonDataFrom(this);
            return clone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeChord clone = new ShapeChord();
            clone.SetData(this._rect);
            clone.StartAngle = this._angleStart;
            clone.SweepAngle = this._angleSweep;
            clone.CopyCommonDataWithoutEffectFrom(this);
            return clone;
        }

        /// <summary>
        /// Returns a new path that the caller must dispose.
        /// </summary>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            GraphicsPath path = DrawHelper.CreateChordPath(r, _angleStart, _angleSweep);
            return path;
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The temporary path is disposed once the content is drawn.
            using (GraphicsPath path = DrawHelper.CreateChordPath(r, _angleStart, _angleSweep))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, _styleSettings);
            }
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            using (GraphicsPath path = DrawHelper.CreateChordPath(r, _angleStart, _angleSweep))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, styleSettings);
            }
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, IShapeBodyDrawer bodyDrawer)
        {
            // The body is painted inside the chord-shaped clip, and the border is drawn after the
            // using block ends, outside the clipping scope.
            using (AutoClipRegionSetter tmpClipRegionSetter = new AutoClipRegionSetter(g, CreateGraphicsPathForContent(rBox)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }
            DrawBorder(g, imageSpaceConverter, rBox, bodyDrawer.LineSettings);
        }

        protected override void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox)
        {
            DrawBorder(g, imageSpaceConverter, rBox, _styleSettings.LineSettings);
        }

        protected override void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, OutlineSettings lineSettings)
        {
            using (GraphicsPath path = DrawHelper.CreateChordPath(rBox, _angleStart, _angleSweep))
            {
                // The point list is null unless the line style needs a flattened path, in which
                // case it holds the chord outline points passed alongside the path.
                System.Collections.Generic.List<PointF> ptList = ConstructOutlinePathPoints(rBox, lineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, lineSettings, path, ptList, true);
            }
        }

        protected override System.Collections.Generic.List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            if (!LineStyleHelper.NeedFlattenGraphicsPath(settings))
            {
                return null;
            }
            return DrawHelper.CreateChordPathPoints(r, _angleStart, _angleSweep);
        }

        #endregion
    }
}
