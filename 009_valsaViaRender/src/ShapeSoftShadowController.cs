/*
 * Caches one blurred shadow bitmap for a shape and paints it into a view. DrawShadow builds the
 * bitmap on first use through SoftShadowCreator, which also reports how far the bitmap reaches
 * past the shape. Each draw maps that margin, the shape's shadow offset and the bitmap size into
 * view coordinates. It then draws either directly or rotated about the shape's center. The cache
 * does not refresh itself: UpdateShadow must be called after the shape's geometry or style
 * changes, and Clear or Dispose releases the bitmap.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    /// <summary>
    /// 具有柔化投影效果的图元投影控制器.
    /// </summary>
    public class ShapeSoftShadowController : IDisposable
    {
        /// <summary>
        /// Cached shadow bitmap in image pixels. It is null until the first draw or UpdateShadow,
        /// and null again after Clear.
        /// </summary>
        private Bitmap _bmp;

        /// <summary>
        /// 表示当前对象是否已经被释放.
        /// </summary>
        private bool _disposed = false;

        // 投影生成器.
        private SoftShadowCreator _shadowCreator;

        // 投影位图的扩张边际大小.
        private double _xMarginShadowBitmap;
        /// <summary>
        /// Both margins arrive as out values together with the bitmap and are only meaningful
        /// paired with the current _bmp; the creator sets them to the same value.
        /// </summary>
        private double _yMarginShadowBitmap;

        #region 构造函数

        public ShapeSoftShadowController()
        {
            this._shadowCreator = new SoftShadowCreator();
        }

        #endregion

        #region 析构函数

        ~ShapeSoftShadowController()
        {
            // The finalizer path passes false, so the bitmap, itself a managed object, is left
            // alone and only the flag is set.
            Dispose(false);
        }

        #endregion

        #region 方法 - IDisposable成员

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing, so Dispose may run more than once.
            if (_disposed) return;

            if (disposing)
            {
                // 清除之前缓存的投影位图.
                Clear();
            }

            _disposed = true;
        }

        #endregion

        #region 方法 - 公共方法

        /// <summary>
        /// 绘制图元的投影.
        /// </summary>
        /// <param name="g">GDI+绘图图面.</param>
        /// <param name="shape">所要应用投影效果的图元.</param>
        /// <param name="imageSpaceConverter">图像坐标系转换器.</param>
        public void DrawShadow(System.Drawing.Graphics g, Shape shape, IImageSpaceConverter imageSpaceConverter)
        {
            if (_bmp == null)
            {
                // Only the first draw builds the bitmap. Later draws reuse it even if the shape
                // was restyled, although its position is recomputed every time.
                this.UpdateShadow(shape);
            }

            // 按照投影偏移扩张投影位图.
            RectangleF rBmp = this.CalcShadowBitmapSizeInViewCoord(shape, imageSpaceConverter);

            // Rotated shapes go through a transformed draw; otherwise the view rectangle is used
            // as computed.
            if (shape.InRotation)
                // 如果图元处于旋转态.
                this.DrawShadowBitmapWithRotation(g, rBmp, shape, imageSpaceConverter);
            else
                // 用计算得到的大小绘制投影.
                this.DrawShadowBitmap(g, rBmp);
        }

        /// <summary>
        /// 更新投影.
        /// </summary>
        public void UpdateShadow(Shape shape)
        {
            // 清除之前缓存的投影位图.
            this.Clear();

            // 构造图元的投影全尺寸位图.
            this._bmp = this._shadowCreator.CreateShapeShadowBitmap(shape, shape.StyleSettings, out this._xMarginShadowBitmap, out this._yMarginShadowBitmap);
        }

        /// <summary>
        /// 清除已经生成的投影位图.
        /// </summary>
        public void Clear()
        {
            // Disposing immediately frees the GDI+ bitmap without waiting for garbage collection.
            // Nulling the field makes the next DrawShadow rebuild it.
            if (this._bmp != null)
            {
                // 立即回收已经生成的投影位图，以提高内存使用效率.
                this._bmp.Dispose();
                this._bmp = null;
            }
        }

        #endregion

        #region 方法 - 私有方法
        /// <summary>
        /// 按照图元视图大小计算阴影在视图坐标系下的大小.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="converter">坐标系转换器.</param>
        /// <returns>阴影在视图坐标系下的大小.</returns>
        private RectangleF CalcShadowBitmapSizeInViewCoord(Shape shape, IImageSpaceConverter converter)
        {
            RectangleF shapeRect = shape.Extent;

            // 计算图元外框矩形的阴影偏移.
            double xShadowOffset, yShadowOffset;
            // The offsets come back in image units and are converted to view units below, together
            // with the margins.
            ShadowDrawer.CalcShapeShadowOffset(shape, out xShadowOffset, out yShadowOffset);

            // 计算阴影投影位图的延伸大小（视图坐标系下）.
            var xMarginView = converter.DistanceImageToView(this._xMarginShadowBitmap);
            var yMarginView = converter.DistanceImageToView(this._yMarginShadowBitmap);

            var xShadowOffsetView = converter.DistanceImageToView(xShadowOffset);
            var yShadowOffsetView = converter.DistanceImageToView(yShadowOffset);

            // Only the extent's top-left corner is converted as a point; the margins, offsets and
            // sizes go through DistanceImageToView as distances.
            PointF pt = new PointF(shapeRect.X, shapeRect.Y);
            CoordHelper.ConvertPoint2ViewCoord(converter, ref pt);

            /* 因为在生成图元阴影的时候，通过CalcShapeShadowSize计算得到在图像坐标系下的阴影大小，
             * 该大小的左上角坐标是沿水平方向向左延伸this._xMarginShadowBitmap，沿竖直方向向上延伸this._yMarginShadowBitmap
             * 然后再在水平方向上右偏xShadowOffset，在竖直方向下偏yShadowOffset，因此在视图坐标系下左顶点坐标计算式如下：
             */
            double xDisplace = pt.X - xMarginView + xShadowOffsetView;
            // At a view scale of 1, a shape corner at (100,50) with margins of 13 and an offset of
            // (4,4) gives a bitmap top-left of (91,41).
            double yDisplace = pt.Y - yMarginView + yShadowOffsetView;

            // 计算投影大小.
            double wDest = converter.DistanceImageToView(this._bmp.Width);
            // The bitmap's pixel size is treated as an image-space distance and scaled to the
            // view, like the margins.
            double hDest = converter.DistanceImageToView(this._bmp.Height);

            return new RectangleF((float)xDisplace, (float)yDisplace, (float)wDest, (float)hDest);
        }

        /// <summary>
        /// 以旋转态绘制Bitmap.
        /// </summary>
        /// <param name="g">GDI+绘图工具.</param>
        /// <param name="r">投影在视图坐标系下的矩形大小.</param>
        /// <param name="shape">对投影应用视图旋转的图元对象.</param>
        /// <param name="imageSpaceConverter">坐标系转换器.</param>
        private void DrawShadowBitmapWithRotation(System.Drawing.Graphics g, RectangleF r, Shape shape, IImageSpaceConverter imageSpaceConverter)
        {
            // Saving here and restoring in finally keeps the caller's transform intact even if
            // drawing throws.
            GraphicsState currState = g.Save();

            try
            {
                // 获得旋转的中心位置.
                PointF ptCtr = this.CalcShadowCenterInViewCoord(shape, imageSpaceConverter);

                // 重置变换.
                g.ResetTransform();

                // 然后将坐标系的原点移动到旋转的中心.
                g.TranslateTransform(ptCtr.X, ptCtr.Y);

                // 应用图元的旋转角度到变换中.
                g.RotateTransform((float)shape.Rotation);

                // 将目标矩形以旋转中心处于坐标原点，这样调整投影矩形，以备后面的绘制使用.
                UtilGraphic.RelateToPoint(ref r, ptCtr);

                // Rotation is about the shape's center rather than the bitmap's center, so the
                // shadow turns with the shape. r has been shifted to coordinates relative to that
                // center, which is now the origin.
                this.DrawShadowBitmap(g, r);
            }
            finally
            {
                // 恢复坐标系变换.
                g.Restore(currState);
            }
        }

        /// <summary>
        /// 绘制投影.
        /// </summary>
        /// <param name="g">GDI+绘图工具.</param>
        /// <param name="r">投影在视图坐标系下的矩形大小.</param>
        private void DrawShadowBitmap(System.Drawing.Graphics g, RectangleF r)
        {
            // DrawImage stretches the bitmap to r, so a view zoom rescales the cached pixels
            // instead of regenerating them.
            g.DrawImage(this._bmp, r);
        }

        /// <summary>
        /// 计算投影的中心点坐标.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="imageSpaceConverter">图像坐标系转换器.</param>
        /// <returns>投影的中心点坐标.</returns>
        private PointF CalcShadowCenterInViewCoord(Shape shape, IImageSpaceConverter imageSpaceConverter)
        {
            //计算中心点的坐标.
            PointF ptOrigin = new PointF((float)shape.Center.X, (float)shape.Center.Y);

            // 将坐标转换到视图坐标系下.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptOrigin);

            // This is the shape's center converted to view coordinates; the shadow offset is not
            // added to it.
            return ptOrigin;
        }
        #endregion

        #region 方法 - IDisposable成员

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is suppressed, since it has nothing left to
            // do.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
