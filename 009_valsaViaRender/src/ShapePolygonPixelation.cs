/*
 * Pixelates the picture under an arbitrary polygon. The polygon's points live in the inherited
 * _pts list. Every operation that changes them is overridden to call the base behaviour and then
 * UpdatePixelationData: assigning Points, SetData, AddPoint, MovePointTo, RemoveRedundantVertices,
 * SetNewExtent, TranslateShape, and setting Rotation or CellSize. UpdatePixelationData asks
 * PixelationBitmapGenerator for a bitmap of the picture under this shape at the current cell size
 * and caches it as the Pixelation image resource. Drawing reads that cached bitmap, optionally
 * clipped to the polygon, and places it at the extent of the body box under the current rotation.
 * Clones suspend regeneration while copying and resume once at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Pixelation for general polygon
    /// </summary>
    public class ShapePolygonPixelation : ShapePolygon, IPixelationSettings
    {
        #region initialization

        /// <summary>
        /// Remains false until the constructor body runs, so overrides reached during base
        /// construction do not try to build a bitmap.
        /// </summary>
        private bool _autoUpdate = false;
        protected int _cellSize = Constants.DefaultPixelationCellSize;
        protected bool _bConstrainCellInBoundary = true;
        public ShapePolygonPixelation()
            : base()
        {
            // Marks this shape as the polygon pixelation type before regeneration is enabled.
            _type = ShapeType.PixelationPolygon;
            _autoUpdate = true;
        }

        #endregion

        #region override

        public override object Clone()
        {
            ShapePolygonPixelation shape = new ShapePolygonPixelation();
            shape.SuspendAutoUpdate();
            // The points are passed through ClonePoints, so the clone does not share its list with
            // this shape. The Points setter keeps whatever list it receives.
            shape.Points = UtilData.ClonePoints(_pts);
            shape.Rotation = this._rotation;
            shape.CellSize = this.CellSize;
            shape.ConstrainCellsInBoundary = this.ConstrainCellsInBoundary;
            // The picture box must be set before ResumeAutoUpdate, because generation is skipped
            // while _picBox is null.
            shape.PicBox = this._picBox;
            shape.ResumeAutoUpdate();
            return shape;
        }
        public override IShape CloneWithoutEffectResources()
        {
            ShapePolygonPixelation shape = new ShapePolygonPixelation();
            shape.SuspendAutoUpdate();
            // Same sequence as Clone: suspend, copy geometry and settings, attach the picture box,
            // then resume to generate once.
            shape.Points = UtilData.ClonePoints(_pts);
            shape.Rotation = this.Rotation;
            shape.CellSize = this.CellSize;
            shape.ConstrainCellsInBoundary = this.ConstrainCellsInBoundary;
            shape.PicBox = this._picBox;
            shape.ResumeAutoUpdate();
            return (shape);
        }
        public override void TranslateShape(float xDelta, float yDelta)
        {
            base.TranslateShape(xDelta, yDelta);
            UpdatePixelationData();
        }
        public override double Rotation
        {
            get
            {
                return (_rotation);
            }
            set
            {
                _rotation = value;
                // ClampAngle normalizes the stored angle before the bitmap is rebuilt for the new
                // orientation.
                UtilValueRange.ClampAngle(ref _rotation);
                UpdatePixelationData();
            }
        }
        public override List<PointF> Points
        {
            get
            {
                return _pts;
            }
            set
            {
                // Stores the given list reference itself and regenerates. Later edits to that list
                // bypass regeneration until another update call.
                _pts = value;
                UpdatePixelationData();
            }
        }
        public override void SetData(List<PointF> pts)
        {
            base.SetData(pts);
            UpdatePixelationData();
        }
        public override void AddPoint(PointF pt)
        {
            // Each added vertex changes the region to pixelate, so the bitmap is rebuilt after the
            // base adds it.
            base.AddPoint(pt);
            UpdatePixelationData();
        }

        public override bool MovePointTo(int index, float x, float y)
        {
            // Regenerates whether or not the base reports success, and passes the base result
            // through unchanged.
            bool success = base.MovePointTo(index, x, y);
            UpdatePixelationData();
            return (success);
        }
        public override void RemoveRedundantVertices()
        {
            base.RemoveRedundantVertices();
            // Removing vertices can change the covered area, so the cached bitmap is rebuilt
            // afterwards.
            UpdatePixelationData();
        }
        public override void SetNewExtent(RectangleF r)
        {
            // Resizing to a new extent changes every vertex, so regeneration follows the base
            // call.
            base.SetNewExtent(r);
            UpdatePixelationData();
        }
        public override void UpdateFilterResource()
        {
            UpdatePixelationData();
        }
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }

            // A polygon with zero or one point has no area to clip or pixelate, so nothing is
            // drawn.
            if (_pts == null || _pts.Count <= 1)
            {
                return;
            }

            //申明：输入的图像空间在图像坐标空间

            //next convert to view coordinate.
            PointF[] pts = _pts.ToArray();
            // The array copy is converted to view coordinates in place, leaving the stored
            // image-space points untouched.
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);

            //draw.
            if (_bConstrainCellInBoundary == true)
            {
                //for clipping
                using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(pts)))
                {
                    DrawImage(g, imageSpaceConverter);
                }
            }
            else
            {
                DrawImage(g, imageSpaceConverter);
            }
        }
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }
            if (_pts == null || _pts.Count <= 1)
            {
                return;
            }

            //申明：输入的图像空间在图像坐标空间

            //next convert to view coordinate.
            PointF[] pts = _pts.ToArray();
            // Both the vertices and the center are moved into view space before the vertices are
            // made relative to the center.
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
            PointF centePoint = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
            //relate these points to the center, therefore we make them all relative.
            UtilGraphic.RelateToPoint(pts, centePoint);

            // The clip path uses the center-relative vertices, matching the transformed space in
            // which the bitmap is drawn.
            if (_bConstrainCellInBoundary == true)
            {
                //for clipping
                using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(pts)))
                {
                    DrawContentWithTransformation(g, imageSpaceConverter);
                }
            }
            else
            {
                DrawContentWithTransformation(g, imageSpaceConverter);
            }
        }

        #endregion
        #region IPixelationSettings member
        public int CellSize
        {
            get { return _cellSize; }
            set
            {
                _cellSize = value;
                if (_cellSize <= 0)
                {
                    _cellSize = Constants.DefaultPixelationCellSize;
                }
                // Values of zero or less fall back to the default. For example, -1 becomes
                // Constants.DefaultPixelationCellSize, while 6 stays 6. Any change rebuilds the
                // bitmap.
                UpdatePixelationData();
            }
        }
        public bool ConstrainCellsInBoundary
        {
            get { return _bConstrainCellInBoundary; }
            set
            {
                // Only consulted while drawing, so no regeneration is needed here.
                _bConstrainCellInBoundary = value;
            }
        }
        #endregion
        #region method : AutoResetPixelationData

        /// <summary>
        /// suspend auto update for large change include property for pixelation.Resume auto reset for resuming
        /// </summary>
        public void SuspendAutoUpdate()
        {
            this._autoUpdate = false;
        }
        /// <summary>
        /// Resume auto update for large change include property for pixelation.
        /// </summary>
        public void ResumeAutoUpdate()
        {
            this._autoUpdate = true;
            // Rebuilds once so every change made while suspended appears in one bitmap.
            UpdatePixelationData();
        }

        private void UpdatePixelationData()
        {
            //auto update is suspended
            if (this._autoUpdate == false || this._picBox == null)
            {
                return;
            }
            //we render the merged picture into bitmap.
            Bitmap bmp = PixelationBitmapGenerator.GenerateBitmapForShape(this._picBox, this, _cellSize);
            // Replaces the Pixelation image that DrawImage later fetches.
            _resManager.UpdateImage(ImageResourceType.Pixelation, bmp);
        }
        #endregion
        #region private help
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // The saved state is restored in finally, so the counter-transform applies only to
            // this one image draw.
            GraphicsState oldState = g.Save();
            try
            {
                PointF centePoint = Center;
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
                // Under the default prepend order, drawing is shifted by minus the center and then
                // rotated by minus the rotation. This undoes a rotation about the center for the
                // view-positioned bitmap.
                g.RotateTransform((float)-_rotation);
                g.TranslateTransform(-centePoint.X, -centePoint.Y);
                DrawImage(g, imageSpaceConverter);
            }
            finally
            {
                g.Restore(oldState);
            }
        }
        private RectangleF CalcDrawingRegion(IImageSpaceConverter imageSpaceConverter)
        {
            // Uses BodyBox as the polygon's rectangle, converted to view space and expanded for
            // the current rotation. Its top-left becomes the bitmap position.
            RectangleF rect = BodyBox;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            return (UtilShape.CalcRectangleExtent(rect, _rotation));
        }
        private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            //firstly get the result image.
            Bitmap bmp = _resManager.GetImage(ImageResourceType.Pixelation) as Bitmap;
            // Nothing is drawn until a bitmap has been generated and cached.
            if (bmp == null)
            {
                return;
            }
            //calc the target location of the image.
            RectangleF clipRegion = CalcDrawingRegion(imageSpaceConverter);
            RectangleF bmpExtent = new RectangleF(0, 0, bmp.Width, bmp.Height);
            // The conversion serves to scale the bitmap size to view space. The position is then
            // overwritten with the drawing region's corner, and nearest-neighbour interpolation
            // keeps the cell edges hard.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref bmpExtent);
            bmpExtent.X = clipRegion.X;
            bmpExtent.Y = clipRegion.Y;
            //draw image.
            UtilDrawing.DrawImageWithSettings(g, bmp, bmpExtent, InterpolationMode.NearestNeighbor);
        }
        #endregion
    }
}
