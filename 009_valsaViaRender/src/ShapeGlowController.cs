/*
 * Produces and caches a blurred, tinted glow bitmap for a shape and draws it around the shape in
 * view coordinates. UpdateGlow has the shape draw a black mask with widened lines into an
 * image-space bitmap through CreateEffectBitmap, which blurs the alpha with a Gaussian filter and
 * tints it. DrawGlow rebuilds the bitmap when none is cached and places it with DrawEffectBitmap.
 * ShadowController and TextGlowController also use both static helpers, so the layout they share
 * (bitmap origin at extent minus margin) must stay in step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 图元柔化光晕控制器: 缓存光晕位图, 在图元周围绘制.
    /// </summary>
    public class ShapeGlowController : IDisposable
    {
        // 缓存的光晕位图以及它在图像坐标系下向左上方扩张的边际.
        private Bitmap _bmp;
        /// <summary>
        /// Set together with _bmp; DrawGlow passes it to DrawEffectBitmap to move the bitmap back
        /// up and left by the border that was added around the shape.
        /// </summary>
        private double _margin;
        private bool _disposed = false;

        ~ShapeGlowController()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                Clear();
            }
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 重新生成图元的光晕位图.
        /// </summary>
        public void UpdateGlow(Shape shape)
        {
            // Clearing first means a null shape leaves nothing cached.
            Clear();
            if (shape == null) return;

            GlowSettings settings = shape.StyleSettings.EffectSettings.GlowSettings;
            int window = settings.BlurLevel * 2 + 1;
            // 光晕遮罩的线宽是原线宽加上两倍光晕宽度 (见 UtilStyleSettings.CreateStyleSettingsForGlow).
            double penHalf = (UtilShape.GetActualLineWidth(shape.StyleSettings.LineSettings) + settings.Thickness * 2) / 2;
            // The margin covers half the widened pen, the blur spread and 5 spare pixels. Example:
            // line width 2, thickness 3 and BlurLevel 2 give penHalf 4 and window 5, so the margin
            // is 14.
            _margin = penHalf + window + 5;
            _bmp = CreateEffectBitmap(shape.Extent, _margin, window, SimpleColor.ToDotNetColor(settings.Color),
                (g, converter) => shape.DrawShapeMask(g, converter, ShapeMaskType.Glow));
        }

        public void DrawGlow(Graphics g, Shape shape, IImageSpaceConverter imageSpaceConverter)
        {
            // While no bitmap is cached, each draw tries to rebuild it; if it is still null,
            // nothing is drawn.
            if (_bmp == null)
            {
                UpdateGlow(shape);
            }
            if (_bmp == null) return;
            DrawEffectBitmap(g, _bmp, shape, imageSpaceConverter, _margin, 0, 0);
        }

        /// <summary>
        /// 清除已经生成的光晕位图.
        /// </summary>
        public void Clear()
        {
            if (_bmp != null)
            {
                _bmp.Dispose();
                _bmp = null;
            }
        }

        /// <summary>
        /// 在一块比图元外框大 margin 的位图上绘制黑色遮罩, 模糊其透明度, 再以指定颜色着色.
        /// 位图的 (0,0) 对应图像坐标 (extent.X - margin, extent.Y - margin).
        /// </summary>
        internal static Bitmap CreateEffectBitmap(RectangleF extent, double margin, int window, Color color,
            Action<Graphics, ImageSpaceConverter> drawMask)
        {
            int width = (int)(extent.Width + margin * 2 + 0.5);
            int height = (int)(extent.Height + margin * 2 + 0.5);
            // Sizes are rounded to the nearest pixel; for example, an extent width of 100.3 with
            // margin 14 gives (int)(128.3 + 0.5) = 128.
            if (width <= 0 || height <= 0) return null;

            using (Bitmap bmpMask = new Bitmap(width, height))
            {
                using (Graphics gMask = Graphics.FromImage(bmpMask))
                {
                    gMask.Clear(Color.Transparent);
                    ImageSpaceConverter converter = new ImageSpaceConverter(width, height);
                    // Zoom 1 together with a display position of minus the rounded top-left corner
                    // maps image point (extent.X - margin, extent.Y - margin) onto pixel (0,0) of
                    // the mask.
                    converter.ZoomFactor = 1;
                    int x = (int)(extent.X - margin + 0.5);
                    int y = (int)(extent.Y - margin + 0.5);
                    converter.SetDisplayPosition(-x, -y);
                    drawMask(gMask, converter);
                }

                byte[,] vAlpha = UtilBitmap.GetAlphaFromBitmap(bmpMask);
                GaussianFilter filter = new GaussianFilter();
                // If the filter cannot be set up for this size and window, the unblurred mask is
                // tinted as it is.
                if (filter.InitParameters(width, height, window))
                {
                    filter.ProcessData(vAlpha, (byte)0);
                }
                // Only the mask's alpha is kept; its color is replaced by the given color.
                return UtilBitmap.CreateBitmap32FromPixels(UtilColor.ConstructColorBlock2(vAlpha, color));
            }
        }

        /// <summary>
        /// 绘制由 CreateEffectBitmap 生成的位图, 偏移 (xOffset, yOffset) 个图像单位; 图元旋转时绕图元中心旋转.
        /// </summary>
        internal static void DrawEffectBitmap(Graphics g, Bitmap bmp, Shape shape, IImageSpaceConverter converter,
            double margin, double xOffset, double yOffset)
        {
            RectangleF shapeRect = shape.Extent;
            // Offsets are added in image units before conversion, so they scale with the zoom
            // together with the bitmap.
            PointF pt = new PointF((float)(shapeRect.X - margin + xOffset), (float)(shapeRect.Y - margin + yOffset));
            CoordHelper.ConvertPoint2ViewCoord(converter, ref pt);
            RectangleF r = new RectangleF(pt.X, pt.Y, (float)converter.DistanceImageToView(bmp.Width),
                (float)converter.DistanceImageToView(bmp.Height));

            // An unrotated shape needs no change to the transform.
            if (!shape.InRotation)
            {
                g.DrawImage(bmp, r);
                return;
            }

            // The state is saved and restored in finally, so the caller's transform comes back
            // even if drawing throws.
            GraphicsState state = g.Save();
            try
            {
                PointF ptCtr = shape.Center;
                CoordHelper.ConvertPoint2ViewCoord(converter, ref ptCtr);
                // The old transform is dropped and the rotation is applied about the shape center
                // converted to view coordinates; r is then placed relative to that center.
                g.ResetTransform();
                g.TranslateTransform(ptCtr.X, ptCtr.Y);
                g.RotateTransform((float)shape.Rotation);
                UtilGraphic.RelateToPoint(ref r, ptCtr);
                g.DrawImage(bmp, r);
            }
            finally
            {
                g.Restore(state);
            }
        }
    }
}
