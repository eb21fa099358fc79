/*
 * Keeps one cloud outline as a border polyline plus the inner curve polylines, all filled from the
 * shared template in CloudDataProvider and then fitted to a target rectangle. SetExtents resets to
 * the template before scaling, so repeated calls never compound, and the flip variant flips only
 * after scaling. Translate, Flip and CopyFrom then change the points in place. Extent is
 * recomputed from the border points on every read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class CloudData
    {
        /// <summary>
        /// 初始化实例
        /// </summary>
        public CloudData()
        {
            InitData();
        }

        /// <summary>
        /// 调整到指定区域
        /// </summary>
        /// <param name="r"></param>
        public void SetExtents(RectangleF r)
        {
            InitData();
            ScaleToExtent(r);
        }

        /// <summary>
        /// 翻转包含的点数据
        /// </summary>
        public void SetExtents(RectangleF r, FlipResult flip)
        {
            InitData();
            ScaleToExtent(r);
            // Flip reads Extent after scaling, so the mirror is taken about the scaled border's
            // bounding box rather than the template's.
            Flip(flip);
        }

        /// <summary>
        /// 从其他云形状实例中拷贝数据
        /// </summary>
        public void CopyFrom(CloudData data)
        {
            if (data == null)
                return;

            _border.CopyFrom(data.Border);
            // The list is rebuilt with fresh PolylineData objects, so after the copy it holds as
            // many lines as data does, whatever it held before.
            _lines.Clear();
            foreach (PolylineData line in data.CurveLines)
            {
                PolylineData newLine = new PolylineData();
                newLine.CopyFrom(line);
                _lines.Add(newLine);
            }
        }

        /// <summary>
        /// 平移包含的点数据
        /// </summary>
        /// <param name="xDelta"></param>
        /// <param name="yDelta"></param>
        public void Translate(double xDelta, double yDelta)
        {
            UtilGraphic.TranslatePolylineData(_border, (float)xDelta, (float)yDelta);

            if (_lines == null)
                return;

            foreach (PolylineData line in _lines)
            {
                UtilGraphic.TranslatePolylineData(line, (float)xDelta, (float)yDelta);
            }
        }

        /// <summary>
        /// 翻转包含的点数据
        /// </summary>
        public void Flip(FlipResult flip)
        {            
            // The rectangle is taken once, before any point moves, so the border and every curve
            // line are flipped about the same box.
            RectangleF rect = this.Extent;
            UtilFlip.FlipPoints(this.Border.Points, flip, rect);

            if (_lines == null)
                return;

            foreach (PolylineData line in _lines)
            {
                UtilFlip.FlipPoints(line.Points, flip, rect);
            }            
        }

        PolylineData _border;
        /// <summary>
        /// 外边界
        /// </summary>
        public PolylineData Border
        {
            get { return _border; }
        }

        List<PolylineData> _lines;
        /// <summary>
        /// 构成形状的所有数据线段（外部围线除外）
        /// </summary>
        public List<PolylineData> CurveLines
        {
            get { return _lines; }
        }

        /// <summary>
        /// 云形状的外形矩形（外部围线的包围矩形）
        /// </summary>
        public RectangleF Extent
        {
            // Computed on each read from the border points alone, so curve line points never widen
            // it.
            get { return UtilGraphic.CalcExtents(this.Border.Points); }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            int count = CloudDataProvider.CurveLineCount;

            // The list is built only once, with as many empty lines as the template has; later
            // calls refill those same objects through CopyFrom.
            if (_lines == null)
            {
                _lines = new List<PolylineData>();
                for (int i = 0; i < count; ++ i )
                {
                    _lines.Add(new PolylineData());
                }
            }

            for (int i = 0; i < count; ++i)
            {
                _lines[i].CopyFrom(CloudDataProvider.CurveLines[i]);
            }

            if (_border == null)
            {
                _border = new PolylineData();
            }

            _border.CopyFrom(CloudDataProvider.Border);
        }

        /// <summary>
        /// 将云形状的数据调整到指定的区域
        /// </summary>
        /// <param name="r"></param>
        private void ScaleToExtent(RectangleF r)
        {
            foreach (PolylineData line in _lines)
            {
                ScalePolyline(line, r);
            }
            ScalePolyline(_border, r);
        }

        /// <summary>
        /// 调整折线数据到指定矩形
        /// </summary>
        /// <param name="line"></param>
        /// <param name="r"></param>
        private void ScalePolyline(PolylineData line, RectangleF r)
        {
            RectangleF r0 = CloudDataProvider.Extent;
            double originalWidth = r0.Width;
            double originalHeight = r0.Height;
            double newWidth = r.Width;
            double newHeight = r.Height;
            double newLeft = r.Left;
            double newTop = r.Top;
            double x, y;

            int count = line.PointCount;
            for (int j = 0; j < count; ++j)
            {
                PointF pt = line[j];
                // Template coordinates are divided by the template size without subtracting its
                // left and top, so the template origin lands on the top-left corner of r. Example:
                // a point at half the template width, with r.Left 10 and r.Width 100, maps to 0.5
                // * 100 + 10 = 60.
                x = pt.X / originalWidth * newWidth + newLeft;
                y = pt.Y / originalHeight * newHeight + newTop;

                line[j] = new PointF((float)x, (float)y);
            }
        }
    }
}
