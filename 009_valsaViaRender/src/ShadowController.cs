/*
 * Keeps the soft-shadow resources for one shape. The body shadow is delegated to a
 * ShapeSoftShadowController. The text shadow is a blurred bitmap cached here, rebuilt by
 * UpdateShadowResource or lazily on the first draw. Line label shadows are built and thrown away
 * on each draw. UpdateShadowResource decides from the shape type and its style whether each cached
 * shadow is regenerated or cleared, while Clear and Dispose release the cached bitmaps. The shape
 * is passed into each call rather than stored.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 图元的柔化投影控制器: 图元本体的投影由 ShapeSoftShadowController 负责,
    /// 图元文本的投影位图缓存在这里, 线条标签文字的投影在绘制时生成.
    /// </summary>
    public class ShadowController : IDisposable
    {
        /// <summary>
        /// Owns the shape-body shadow state and is disposed together with this controller.
        /// </summary>
        private ShapeSoftShadowController _shapeShadowController;
        private SoftShadowCreator _shadowCreator;

        // 缓存的文本投影位图及其扩张边际.
        private Bitmap _bmpText;
        /// <summary>
        /// Margins reported by the creator together with _bmpText; they are meaningful only while
        /// _bmpText is non-null.
        /// </summary>
        private double _xMarginText;
        private double _yMarginText;

        private bool _disposed = false;

        public ShadowController()
        {
            _shapeShadowController = new ShapeSoftShadowController();
            _shadowCreator = new SoftShadowCreator();
        }

        /// <summary>
        /// The finalizer passes false, so the managed bitmaps are not touched from the finalizer
        /// thread; only the disposed flag is set.
        /// </summary>
        ~ShadowController()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls harmless.
            if (_disposed) return;
            if (disposing)
            {
                ClearTextShadow();
                if (_shapeShadowController != null)
                {
                    _shapeShadowController.Dispose();
                    _shapeShadowController = null;
                }
            }
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // After a full dispose the finalizer is suppressed, so Dispose(false) does not run
            // again later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 清除图元和文本的投影位图.
        /// </summary>
        public void Clear()
        {
            _shapeShadowController.Clear();
            ClearTextShadow();
        }

        /// <summary>
        /// 按图元当前的样式重新生成柔化投影; 不需要柔化投影时清除旧的.
        /// </summary>
        public void UpdateShadowResource(Shape shape)
        {
            // A null shape leaves both cached shadows as they were.
            if (shape == null) return;

            // Body and text shadows are decided independently, so a shape may get one, both or
            // neither.
            if (ShapeTypeInfo.SupportShadow(shape) && UtilStyleSettings.IsSoftShadow(shape.StyleSettings.EffectSettings.ShadowSettings))
            {
                _shapeShadowController.UpdateShadow(shape);
            }
            else
            {
                _shapeShadowController.Clear();
            }

            // This check reads shape.StyleSettings, whereas DrawTextShadow may rebuild the bitmap
            // from a style supplied by the caller.
            if (ShapeTypeInfo.SupportBlockText(shape.Type) && UtilStyleSettings.IsSoftShadow(shape.StyleSettings.TextEffect.ShadowSettings))
            {
                UpdateTextShadow(shape, shape.StyleSettings);
            }
            else
            {
                ClearTextShadow();
            }
        }

        public void DrawShapeShadow(Graphics g, Shape shape, IImageSpaceConverter imageSpaceConverter)
        {
            _shapeShadowController.DrawShadow(g, shape, imageSpaceConverter);
        }

        public void DrawTextShadow(Graphics g, Shape shape, StyleSettings styleSettings, IImageSpaceConverter imageSpaceConverter)
        {
            // Lazy rebuild: after Clear, or when UpdateShadowResource never ran, the first draw
            // regenerates the text shadow from the given style. If the creator returns null,
            // nothing is drawn.
            if (_bmpText == null)
            {
                UpdateTextShadow(shape, styleSettings);
            }
            if (_bmpText == null) return;

            double xOffset, yOffset;
            // A zoom of 1 keeps the offset in image units, because DrawEffectBitmap adds it to the
            // image-space position before converting to view coordinates.
            ShadowDrawer.CalcShadowOffset(styleSettings.TextEffect.ShadowSettings, 1, out xOffset, out yOffset);
            // 位图按 x 方向的边际定位; 生成器的 x, y 边际相同.
            ShapeGlowController.DrawEffectBitmap(g, _bmpText, shape, imageSpaceConverter, _xMarginText, xOffset, yOffset);
        }

        /// <summary>
        /// 绘制线条标签文字 (尺寸线, 引线等) 的柔化投影. ptCenter 是文字中心在视图坐标系下的位置.
        /// </summary>
        public void DrawLineLabelTextShadow(Graphics g, Shape shape, TextEffectSettings textEffect, IImageSpaceConverter imageSpaceConverter, PointF ptCenter)
        {
            LineLabel label = GetLineLabel(shape);
            // Only linear dimension, leader line and angular dimension shapes yield a label; any
            // other shape, or an empty label, draws nothing.
            if (label == null || string.IsNullOrEmpty(label.Text)) return;

            ShadowSettings settings = textEffect.ShadowSettings;
            // The blur window is always odd; for example, BlurLevel 3 gives 7 pixels.
            int window = settings.BlurLevel * 2 + 1;

            // 遮罩用不透明黑色绘制, 着色时再使用投影颜色.
            ShadowSettings maskSettings = (ShadowSettings)settings.Clone();
            // Cloning leaves the caller's settings unchanged while the mask copy is recolored
            // black.
            maskSettings.Color.SetColor(Color.Black);

            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, shape.StyleSettings.FontSettings))
            using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(label.Text, fnt, label.RightToLeft, ptCenter))
            {
                RectangleF bounds = path.GetBounds();
                // This bitmap is built in view coordinates, so the outline width is scaled by the
                // zoom. The margin covers half the outline, the blur window and 5 spare pixels.
                // Example: outline 2, zoom 1.5 and BlurLevel 3 give 1.5 + 7 + 5 = 13.5.
                double margin = UtilShape.GetActualLineWidth(textEffect.TextOutline) * imageSpaceConverter.ZoomFactor / 2 + window + 5;
                int width = (int)(bounds.Width + margin * 2 + 0.5);
                int height = (int)(bounds.Height + margin * 2 + 0.5);
                // A Bitmap cannot have a zero or negative size, so such a size returns before
                // allocation.
                if (width <= 0 || height <= 0) return;

                float left = (float)(bounds.X - margin);
                float top = (float)(bounds.Y - margin);
                Bitmap bmpShadow;
                using (Bitmap bmpMask = new Bitmap(width, height))
                {
                    using (Graphics gMask = Graphics.FromImage(bmpMask))
                    {
                        // Starting fully transparent means only the drawn text contributes alpha
                        // to the mask.
                        gMask.Clear(Color.Transparent);
                        // Shifting by the bitmap's top-left corner lets the text be drawn at its
                        // view position ptCenter and still land inside the mask.
                        gMask.TranslateTransform(-left, -top);
                        ShadowDrawer.DrawTextPlainShadow(gMask, imageSpaceConverter, fnt, label.Text, textEffect.TextOutline,
                            maskSettings, label.RightToLeft, ptCenter);
                    }

                    byte[,] vAlpha = UtilBitmap.GetAlphaFromBitmap(bmpMask);
                    GaussianFilter filter = new GaussianFilter();
                    // If InitParameters returns false, the alpha is used unblurred.
                    if (filter.InitParameters(width, height, window))
                    {
                        filter.ProcessData(vAlpha, (byte)0);
                    }
                    // The blurred alpha is tinted with the real shadow color here, not the black
                    // used for the mask.
                    bmpShadow = UtilBitmap.CreateBitmap32FromPixels(UtilColor.ConstructColorBlock2(vAlpha, SimpleColor.ToDotNetColor(settings.Color)));
                }

                using (bmpShadow)
                {
                    double xOffset, yOffset;
                    // Here the offset is scaled by the zoom, because the bitmap is drawn directly
                    // in view coordinates.
                    ShadowDrawer.CalcShadowOffset(settings, imageSpaceConverter.ZoomFactor, out xOffset, out yOffset);
                    g.DrawImage(bmpShadow, (float)(left + xOffset), (float)(top + yOffset), width, height);
                }
            }
        }

        private void UpdateTextShadow(Shape shape, StyleSettings styleSettings)
        {
            ClearTextShadow();
            // The creator also returns the margins, which are kept with the bitmap for
            // DrawTextShadow.
            _bmpText = _shadowCreator.CreateTextShadowBitmap(shape, styleSettings, out _xMarginText, out _yMarginText);
        }

        private void ClearTextShadow()
        {
            if (_bmpText != null)
            {
                _bmpText.Dispose();
                _bmpText = null;
            }
        }

        private static LineLabel GetLineLabel(Shape shape)
        {
            if (shape is ShapeLinearDimension)
            {
                return ((ShapeLinearDimension)shape).LineLabel;
            }
            if (shape is ShapeLeaderLine)
            {
                return ((ShapeLeaderLine)shape).LineLabel;
            }
            if (shape is ShapeAngularDimension)
            {
                return ((ShapeAngularDimension)shape).AngularDimensionSettings.LineLabel;
            }
            return null;
        }
    }
}
