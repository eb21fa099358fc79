/*
 * Sets a Graphics object to a chosen quality preset for the length of a using block and puts its
 * earlier settings back afterwards. The constructor saves the smoothing, interpolation, pixel
 * offset and text rendering values, then applies the preset. Dispose writes the four saved values
 * back to the same Graphics. Restoring happens only through an explicit Dispose, and at most once.
 * The finalizer only marks the instance as disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 此类的实例析构时会自动恢复设置的Graphics的相关设置值
    /// 
    /// 实现IDisposable接口，是为了可以借助于局部的using语句来
    /// 简化Graphics状态设置的相关代码。
    /// </summary>
    public class AutoRestoreGraphics : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call, so a second Dispose or the later finalizer leaves the
        /// Graphics alone.
        /// </summary>
        private bool _disposed = false;

        private Graphics _graphics;
        private SmoothingMode _smoothingMode;
        private InterpolationMode _interpolationMode;
        private PixelOffsetMode _pixelOffsetMode;
        private TextRenderingHint _textRenderingHint;

        // 记录Graphics原始值
        public AutoRestoreGraphics(Graphics g, GraphicsQuality quality)
        {
            // 记录Graphics的需要的原始对象
            this._graphics = g;
            // Saved before the switch below, so the values restored later are the caller's own and
            // not the preset's.
            this._smoothingMode = g.SmoothingMode;
            this._interpolationMode = g.InterpolationMode;
            this._pixelOffsetMode = g.PixelOffsetMode;
            this._textRenderingHint = g.TextRenderingHint;

            // 记录并设置为当前值
            switch (quality)
            {
                case GraphicsQuality.Lowest:
                    UtilDrawing.SetLowestQualityForGraphics(g);
                    break;
                case GraphicsQuality.High:
                    UtilDrawing.SetHighQualityForGraphics(g);
                    break;
                // Any other quality value leaves the Graphics unchanged, so Dispose writes back
                // the values it already has.
                default:
                    // 不设置，保留原来的数据
                    break;
            }
        }

        ~AutoRestoreGraphics()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // note the body of this method and the method finalize 
            // will only be called once throughout the process. 
            if (_disposed)
            {
                return;
            }

            // Only the Dispose() path (disposing true) writes the saved values back; the finalizer
            // path sets the flag and touches nothing.
            if (disposing)
            {
                RestoreOriginalValues();
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // Restoring is already done here, so the finalizer is not needed after this.
            GC.SuppressFinalize(this);
        }

        // 费函数是为了方便多次赋值而考虑
        // 注意：如果以后再设计本类的析构函数，可能还需要调用此处的代码
        private void RestoreOriginalValues()
        {
            // 恢复原来的状态
            this._graphics.SmoothingMode = _smoothingMode;
            this._graphics.InterpolationMode = _interpolationMode;
            this._graphics.PixelOffsetMode = _pixelOffsetMode;
            this._graphics.TextRenderingHint = _textRenderingHint;
        }
    }
}
