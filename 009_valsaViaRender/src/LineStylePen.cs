/*
 * Draws lines, polylines and polygons with a stack of GDI+ pens built from a LineStyle, one pen
 * per BasicLine it holds. The constructor fills a fresh LineStyle from the given one by CopyFrom
 * and builds the pens at once. Each draw call strokes the same geometry with every pen, last pen
 * first. Dispose releases the pens, after which draw calls find an empty list and paint nothing.
 */
namespace valsaVia.Render
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using valsaVia.Interface;
    using valsaVia.Utility;

	/// <summary>
	/// 线条渲染笔
	/// </summary>
	public class LineStylePen : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call, from code or from the finalizer, so later calls return at
        /// once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 线条
        /// </summary>
        private readonly List<Pen> _vPens;

        /// <summary>
        /// 设置
        /// </summary>
        private readonly LineStyle _settings;

        public LineStylePen(LineStyle line)
        {
            _vPens = new List<Pen>();
            _settings = new LineStyle();

            _settings.CopyFrom(line);

            SetupResources();
        }

        ~LineStylePen()
        {
            // Passes false, so the finalizer never touches the pens and only marks the instance as
            // disposed.
            Dispose(false);
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Only the explicit Dispose path reaches here and disposes the pens.
            if (disposing)
            {
                ReleaseResources();
            }

            _disposed = true;
        }

        /// <summary>
        /// 划多边形
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pts"></param>
	    public void DrawPolygon(Graphics g, PointF[] pts)
        {
            if (g == null || pts == null)
            {
                return;
            }


            int delta = _vPens.Count;
            for (int i = delta - 1; i >= 0; i--)
            {
                Pen p = _vPens[i];
                // Null entries are skipped rather than passed to Graphics.
                if (p != null)
                {
                    g.DrawPolygon(p, pts);
                }
            }
        }

        /// <summary>
        /// 划线框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pts"></param>
        public void DrawPolyline(Graphics g, PointF[] pts)
        {
            if (g == null || pts == null)
            {
                return;
            }


            int delta = _vPens.Count;
            // Same back-to-front order as DrawPolygon, so open and closed shapes stack their
            // layers alike.
            for (int i = delta - 1; i >= 0; i--)
            {
                Pen p = _vPens[i];
                if (p != null)
                {
                    g.DrawLines(p, pts);
                }
            }
        }

        /// <summary>
        /// 划线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        /// <remarks>不在迭代中change资源，不必同步</remarks>
        public void DrawLine(Graphics g, PointF pt0, PointF pt1)
        {
            if (g == null)
            {
                return;
            }

            int delta = _vPens.Count;

            for (int i = delta - 1; i >= 0; i--)
            {
                Pen p = _vPens[i];
                if (p != null)
                {
                    g.DrawLine(p, pt0, pt1);
                }
            }
        }

        private void SetupResources()
        {
            // Empties the list first, so no earlier pens remain mixed with the new ones.
            ReleaseResources();

            // With no items the list stays empty and every draw method becomes a no-op.
            if (_settings.ItemCount <= 0)
            {
                return;
            }
            foreach (BasicLine item in _settings)
            {
                // Every pen is created with 1 as the second argument.
                var pen = UtilPen.CreatePen(item, 1);
                _vPens.Add(pen);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void ReleaseResources()
        {
            if (_vPens != null)
            {
                foreach (Pen p in _vPens)
                {
                    if (p != null)
                    {
                        p.Dispose();
                    }
                }
            }

            // Clearing after disposal keeps later draw calls from using disposed pens.
            _vPens.Clear();
        }

        #region IDisposable Members

        /// <summary>
        /// 释放
        ///</summary>
	    public void Dispose()
        {
            Dispose(true);
            // The pens are already released here, so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
