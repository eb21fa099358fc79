/*
 * Pixelates the picture under a rectangle. PixelationBitmapGenerator renders a bitmap from the
 * attached picture box, this shape and the cell size, and it is cached as the Pixelation image
 * resource. Setting the extent, the data or the rotation, translating the shape, or changing the
 * cell size regenerates it through UpdatePixelationData, unless auto update is suspended or no
 * picture box is attached. DrawShape and DrawShapeInTransformation fetch the cached bitmap,
 * optionally clip it to the rectangle, and place it at the rectangle's rotated extent. Clone and
 * CloneWithoutEffectResources copy the settings while suspended and regenerate once on resume.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Pixelation for rectangular
    /// </summary>
    public class ShapeRectangularPixelation : ShapeRectangle, IPixelationSettings
    {
        #region initialization

        /// <summary>
        /// False until the constructor body sets it, so overrides reached during base construction
        /// skip regeneration.
        /// </summary>
        private bool _autoUpdate = false;
        protected int _cellSize = Constants.DefaultPixelationCellSize;
        protected bool _bConstrainCellInBoundary = true;
        public ShapeRectangularPixelation()
            : base()
        {
            _type = ShapeType.PixelationRectangle;
            _autoUpdate = true;
        }

        #endregion

        #region IPixelationProperties 成员
        /// <summary>
        /// Non-positive values are replaced by the default. For example, 0 becomes
        /// Constants.DefaultPixelationCellSize, while 10 stays 10. The bitmap is rebuilt for the
        /// new size.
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
            // Read only when drawing, so changing it leaves the cached bitmap alone.
            set { _bConstrainCellInBoundary = value; }
        }
        #endregion
        #region override

        public override object Clone()
        {
            // Suspension keeps SetData, Rotation and CellSize from each triggering a rebuild. The
            // picture box is attached last because generation needs it, and resuming then builds
            // the bitmap once.
            ShapeRectangularPixelation shape = new ShapeRectangularPixelation();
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
            // Follows the same suspend, copy, attach and resume order as Clone, so a bitmap is
            // still produced.
            ShapeRectangularPixelation shape = new ShapeRectangularPixelation();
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
                // Writes _rect directly instead of calling SetData, then rebuilds the bitmap.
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
                // Stored, then clamped by ClampAngle, so the getter may return a normalized value
                // rather than the one assigned.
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
            // The rectangle is converted from image to view coordinates so the clip region lines
            // up with the drawn bitmap.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

            //draw.
            if (_bConstrainCellInBoundary == true)
            {
                // When constraining, the clip is applied only for the using block around
                // DrawImage.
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
            RectangleF rect = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            PointF centePoint = Center;
            // The center is taken into view space, and the rectangle is then made relative to it,
            // the same space the transformed drawing uses.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
            //relate these points to the center, therefore we make them all relative.
            UtilGraphic.RelateToPoint(ref rect, centePoint);
                 
            if (_bConstrainCellInBoundary == true)
            {
                // The clip path here comes from the center-relative rectangle.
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
            // Rebuilds at once so that changes made while suspended show up together.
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
            // Replaces the cached image that DrawImage reads.
            _resManager.UpdateImage(ImageResourceType.Pixelation, bmp);
        }
        #endregion
        #region private help
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Restoring in finally keeps the counter-rotation from affecting later drawing on the
            // same Graphics.
            GraphicsState oldState = g.Save();
            try
            {
                PointF centePoint = Center;
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centePoint);
                // With prepend order, points are shifted by minus the center and then rotated by
                // minus the rotation, so the view-positioned bitmap is drawn without the shape's
                // rotation.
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
            // The view rectangle's extent under the rotation. Its top-left is used as the bitmap's
            // position.
            return (UtilShape.CalcRectangleExtent(rect,_rotation));
        }
        private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            //firstly get the result image.
            Bitmap bmp = _resManager.GetImage(ImageResourceType.Pixelation) as Bitmap;
            // No cached bitmap means nothing has been generated yet, so nothing is drawn.
            if (bmp == null)
            {
                return;
            }
            //calc the target location of the image.
            RectangleF clipRegion = CalcDrawingRegion(imageSpaceConverter);
            RectangleF bmpExtent = new RectangleF(0, 0, bmp.Width, bmp.Height );
            // Converts only to get the bitmap's size in view units; X and Y are then replaced by
            // the region's corner. Nearest-neighbour drawing keeps each cell a solid block.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref bmpExtent);
            bmpExtent.X = clipRegion.X;
            bmpExtent.Y = clipRegion.Y;
            //draw image.
            UtilDrawing.DrawImageWithSettings(g, bmp, bmpExtent, InterpolationMode.NearestNeighbor);
        }
        #endregion
    }
}
