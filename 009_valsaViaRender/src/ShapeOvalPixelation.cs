/*
 * Pixelates the picture under an ellipse. PixelationBitmapGenerator renders a bitmap from the
 * picture box, this shape and the cell size. The bitmap is stored in the resource manager under
 * the Pixelation key, and drawing later fetches that cached bitmap. Every geometry, rotation or
 * cell-size change calls UpdatePixelationData, which does nothing while auto update is suspended
 * or no picture box is set. The clones suspend updates, assign all properties, set the picture box
 * and then resume, so the bitmap is generated once at the end. Both draw paths can clip the bitmap
 * to the ellipse when ConstrainCellsInBoundary is true.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Pixelation for ellipse
    /// </summary>
    public class ShapeOvalPixelation : ShapeOval, IPixelationSettings
    {
        #region initialization

        /// <summary>
        /// Stays false until the constructor body runs, so any override reached during base
        /// construction skips bitmap generation.
        /// </summary>
        private bool _autoUpdate = false;
        protected int _cellSize = Constants.DefaultPixelationCellSize;
        protected bool _bConstrainCellInBoundary = true;
        public ShapeOvalPixelation()
            : base()
        {
            _type = ShapeType.PixelationOval;
            _autoUpdate = true;
        }

        #endregion

        #region IPixelationProperties 成员
        /// <summary>
        /// Values of zero or below are replaced by the default. For example, setting 0 or -3 stores
        /// Constants.DefaultPixelationCellSize, while 8 is kept. Each assignment regenerates the
        /// bitmap.
        /// </summary>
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
                UpdatePixelationData();
            }
        }
        public bool ConstrainCellsInBoundary
        {
            get { return _bConstrainCellInBoundary; }
            // Only read at draw time to decide on clipping, so changing it does not regenerate the
            // bitmap.
            set { _bConstrainCellInBoundary = value; }
        }
        #endregion
        #region override

        public override object Clone()
        {
            // Suspending first stops SetData, Rotation and CellSize from each regenerating. PicBox
            // is assigned before ResumeAutoUpdate because UpdatePixelationData returns early while
            // _picBox is null.
            ShapeOvalPixelation shape = new ShapeOvalPixelation();
            shape.SuspendAutoUpdate();
            shape.SetData(_rect);
            shape.Rotation = _rotation;
            shape.CellSize = this.CellSize;
            shape.ConstrainCellsInBoundary = this.ConstrainCellsInBoundary;
            shape.PicBox = this._picBox;
            shape.ResumeAutoUpdate();
            return shape;
        }
        public override IShape CloneWithoutEffectResources()
        {
            // Built the same way as Clone, so a pixelation bitmap is still generated on resume.
            ShapeOvalPixelation shape = new ShapeOvalPixelation();
            shape.SuspendAutoUpdate();
            shape.SetData(_rect);
            shape.Rotation = this.Rotation;
            shape.CellSize = this.CellSize;
            shape.ConstrainCellsInBoundary = this.ConstrainCellsInBoundary;
            shape.PicBox = this._picBox;
            shape.ResumeAutoUpdate();
            return (shape);
        }
        public override RectangleF Extent
        {
            get { return _rect; }
            set
            {
                // Assigns _rect directly rather than going through SetData, then regenerates.
                _rect = value;
                UpdatePixelationData();
            }
        }
        public override void SetData(RectangleF rect)
        {
            base.SetData(rect);
            UpdatePixelationData();
        }
        public override void SetData(float left, float top, float right, float bottom)
        {
            base.SetData(left, top, right, bottom);
            UpdatePixelationData();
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
                // The angle is normalized by ClampAngle before regeneration, so the getter returns
                // the clamped value, not necessarily the one assigned.
                _rotation = value;
                UtilValueRange.ClampAngle(ref _rotation);
                UpdatePixelationData();

            }
        }
        public override void UpdateFilterResource()
        {
            UpdatePixelationData();
        }
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            //申明：输入的图像空间在图像坐标空间

            //next convert to view coordinate.
            RectangleF rect = _rect;
            // _rect is in image coordinates. The copy is converted to view coordinates so the clip
            // ellipse matches what is drawn on screen.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

            //draw directly without rotation.
            if (_bConstrainCellInBoundary == true)
            {
                // When constraining, the clip set for this using block limits the bitmap to the
                // ellipse. Otherwise the whole bitmap rectangle is drawn.
                using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(rect)))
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
            if (g == null || _rect == null)
            {
                return;
            }
            //申明：输入的图像空间在图像坐标空间

            //next convert to view coordinate.
            RectangleF rect = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            PointF centePoint = Center;
            // The center is converted to view coordinates as well, so the rectangle can be made
            // relative to it in the same space.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
            //relate these points to the center, therefore we make them all relative.
            UtilGraphic.RelateToPoint(ref rect, centePoint);

            // The clip path here is built from the center-relative rectangle, matching the
            // transformed space this method draws in.
            if (_bConstrainCellInBoundary == true)
            {
                using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(rect)))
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
            // Regenerates immediately so changes made while suspended take effect in a single
            // bitmap build.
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
            // The new bitmap replaces the cached Pixelation image that DrawImage reads.
            _resManager.UpdateImage(ImageResourceType.Pixelation, bmp);
        }
        #endregion
        #region private helper

        /// <summary>
        /// Builds an ellipse path from _rect converted to view coordinates.
        /// </summary>
        private GraphicsPath CreateGraphicsPathForContent(IImageSpaceConverter imageSpaceConverter)
        {
            RectangleF rect = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            GraphicsPath pathCircle = new GraphicsPath();
            pathCircle.AddEllipse(rect);
            return (pathCircle);
        }
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // The graphics state is saved and restored in finally, so the extra transform does not
            // leak to later drawing, even if DrawImage throws.
            GraphicsState oldState = g.Save();
            try
            {
                PointF centePoint = Center;
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
                // With the default prepend order, points are first shifted by minus the center and
                // then rotated by minus the rotation. This counter-rotates, so the bitmap, which
                // is placed in view coordinates, keeps its cells aligned to the picture.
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
            RectangleF rect = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            // Takes the view rectangle's extent under the current rotation. Its top-left is where
            // the bitmap is placed.
            return (UtilShape.CalcRectangleExtent(rect, _rotation));
        }
        private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            //firstly get the result image.
            Bitmap bmp = _resManager.GetImage(ImageResourceType.Pixelation) as Bitmap;
            // No bitmap is drawn until one has been generated, for example while no picture box is
            // set.
            if (bmp == null)
            {
                return;
            }
            //calc the target location of the image.
            RectangleF clipRegion = CalcDrawingRegion(imageSpaceConverter);
            RectangleF bmpExtent = new RectangleF(0, 0, bmp.Width, bmp.Height);
            // The conversion is used for its scaling of the bitmap size. If the converter doubles
            // sizes, a 200 by 100 bitmap becomes 400 by 200, and X and Y are then replaced by the
            // region's corner.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref bmpExtent);
            bmpExtent.X = clipRegion.X;
            bmpExtent.Y = clipRegion.Y;
            //draw image.
            UtilDrawing.DrawImageWithSettings(g, bmp, bmpExtent, InterpolationMode.NearestNeighbor);
        }
        #endregion
    }
}
