/*
 * Caches a blurred glow bitmap for a shape's text and draws it around the shape. The mask comes
 * from the shape's text-mask drawing, while ShapeGlowController's static helpers blur, tint and
 * place the bitmap. UpdateGlow rebuilds the bitmap from an explicit style, and DrawGlow does so
 * lazily when nothing is cached.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 图元文本的柔化光晕控制器: 缓存文本光晕位图.
    /// </summary>
    public class TextGlowController : IDisposable
    {
        private Bitmap _bmp;
        private double _margin;
        private bool _disposed = false;

        ~TextGlowController()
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
        /// 按指定样式重新生成文本光晕位图.
        /// </summary>
        public void UpdateGlow(Shape shape, StyleSettings styleSettings)
        {
            Clear();
            // Clear runs first, so a null shape or style leaves no stale bitmap.
            if (shape == null || styleSettings == null) return;

            GlowSettings settings = styleSettings.TextEffect.GlowSettings;
            int window = settings.BlurLevel * 2 + 1;
            // 文本光晕遮罩的轮廓宽度是原轮廓加上光晕宽度 (见 UtilStyleSettings.CreateStyleSettingsForTextGlow).
            double penHalf = (UtilShape.GetActualLineWidth(styleSettings.TextEffect.TextOutline) + settings.Thickness) / 2;
            _margin = penHalf + window + 5;
            _bmp = ShapeGlowController.CreateEffectBitmap(shape.Extent, _margin, window, SimpleColor.ToDotNetColor(settings.Color),
                (g, converter) => shape.DrawTextMask(g, converter, styleSettings, ShapeMaskType.Glow));
        }

        public void DrawGlow(Graphics g, Shape shape, StyleSettings styleSettings, IImageSpaceConverter imageSpaceConverter)
        {
            // The cached bitmap does not follow styleSettings: after a style change, Clear or
            // UpdateGlow must run, or the old glow is drawn.
            if (_bmp == null)
            {
                UpdateGlow(shape, styleSettings);
            }
            if (_bmp == null) return;
            ShapeGlowController.DrawEffectBitmap(g, _bmp, shape, imageSpaceConverter, _margin, 0, 0);
        }

        public void Clear()
        {
            if (_bmp != null)
            {
                _bmp.Dispose();
                _bmp = null;
            }
        }
    }
}
