/*
 * Supplies line-style items for a style dropdown and paints a preview of each one. SetData
 * replaces the held BasicLine list from a LineStyle, and Count and the enumerators then expose
 * that list. DrawItem draws one item across the vertical centre of its rectangle, picking the
 * solid, track or marker drawer by the item's BasicLineType. Before drawing,
 * CalcLineThicknessFactor works out a scale so a preview is no taller than the sample thickness.
 * CreateNewItem returns a new BasicLine without adding it to the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;


namespace valsaVia.Domain
{
    /// <summary>
    ///     线条笔触种类选择列表处理类；
    /// </summary>
    public class BasicLinesProvider : IStyleItemsProvider, IEnumerable<IDataSettings>, System.Collections.IEnumerable
    {
        #region Member Variables

        /// <summary>
        ///     存储当前线条笔触种类的集合；
        /// </summary>
        private List<BasicLine> _vItems;

        /// <summary>
        /// Upper bound, in the same units as Thickness, for the size a preview may show;
        /// CalcLineThicknessFactor scales larger lines down to it.
        /// </summary>
        private double _sampleLineThickness = 24;

        #endregion


        #region Constructors

        /// <summary>
        ///     初始化 BasicLinesProvider 类型的新实例；
        /// </summary>
        public BasicLinesProvider()
        {
            // Starts empty, so Count and enumeration give nothing until SetData fills the list.
            _vItems = new List<BasicLine>();
        }

        #endregion


        #region 实现IStyleItemsProvider接口

        /// <summary>
        ///     获取线条步骤数据集合；
        /// </summary>
        public List<IDataSettings> GetItems()
        {
            return new List<IDataSettings>();
        }

        /// <summary>
        ///     获取新创建线条笔触种类；
        /// </summary>
        public IDataSettings CreateNewItem()
        {
            return new BasicLine();
        }

        /// <summary>
        ///     获取当前线条笔触种类总数；
        /// </summary>
        public int Count
        {
            get
            {
                // Returns 0 when the list is null instead of throwing.
                if (_vItems != null)
                {
                    return _vItems.Count;
                }
                return 0;
            }
        }

        /// <summary>
        ///     重写选择样式下拉列表项的绘制函数；
        /// </summary>
        public void DrawItem(Graphics g, Rectangle r, IDataSettings item)
        {
            BasicLine basicLine = item as BasicLine;
            // The preview is drawn inside the scope of an AutoRestoreGraphics created with
            // HighSpeedAliasing quality.
            using (new AutoRestoreGraphics(g, GraphicsQuality.HighSpeedAliasing))
            {
                // Items that are not BasicLine, and lines whose Thickness is zero or negative,
                // leave the rectangle unpainted.
                if (basicLine != null && basicLine.Thickness > 0)
                {
                    Point p1, p2;
                    UtilGraphic.CalcRectangleVCentralLine(r, out p1, out p2);
                    // One factor is computed per item and passed to whichever drawer the switch
                    // picks.
                    var lineThicknessFactor = CalcLineThicknessFactor(basicLine);
                    switch (basicLine.BasicLineType)
                    {
                        case BasicLineType.SolidLine:
                            BasicLineDrawer.DrawLine(g, p1, p2, basicLine, lineThicknessFactor);
                            break;
                        case BasicLineType.BasicTrack:
                            TrackLineDrawer.DrawTrackLine(g, basicLine.Color, p1, p2,
                                                          basicLine.BasicTrack.Height,
                                                          basicLine.Thickness, basicLine.BasicTrack.Offset,
                                                          basicLine.BasicTrack.Spacing,
                                                          lineThicknessFactor);
                            break;
                        case BasicLineType.Marker:
                            MarkerLineDrawer.DrawLine(g, p1, p2, basicLine.Thickness, lineThicknessFactor,
                                                      basicLine.Marker);
                            break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns min(size, 24) / size, where size is the Thickness, the track Height or the
        /// marker height, depending on the type. For example, a solid line of thickness 48 gives 24
        /// / 48 = 0.5, and thickness 10 gives 1. A size of zero also gives 1. A type not listed in
        /// the switch keeps the initial 0.
        /// </summary>
        private double CalcLineThicknessFactor(BasicLine line)
        {
            double lineThicknessFactor = 0;
            switch (line.BasicLineType)
            {
                case BasicLineType.SolidLine:
                    {
                        var temp = Math.Min(line.Thickness, _sampleLineThickness);
                        lineThicknessFactor = line.Thickness > 0 ? temp / line.Thickness : 1;
                    }
                    break;
                case BasicLineType.BasicTrack:
                    {
                        var temp = Math.Min(line.BasicTrack.Height, _sampleLineThickness);
                        lineThicknessFactor = line.BasicTrack.Height > 0 ? temp / line.BasicTrack.Height : 1;
                    }
                    break;
                case BasicLineType.Marker:
                    {
                        var markerHeight = MarkerDataHelper.GetMarkerHeight(line.Marker);
                        var temp = Math.Min(markerHeight, _sampleLineThickness);
                        lineThicknessFactor = markerHeight > 0 ? temp / markerHeight : 1;
                    }
                    break;
            }
            return lineThicknessFactor;
        }

        #region IEnumerable<IDataSettings> Members

        /// <summary>
        ///     外部遍历数据源；
        /// </summary>
        public IEnumerator<IDataSettings> GetEnumerator()
        {
            // Iterates the live list lazily; calling SetData during an enumeration makes the List
            // enumerator throw InvalidOperationException.
            foreach (var t in _vItems)
            {
                yield return t;
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        ///     外部遍历数据源；
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        ///     设置UI线条样式数据；
        /// </summary>
        public void SetData(LineStyle data)
        {
            // Clearing first means a null argument leaves the provider empty rather than keeping
            // the old items.
            _vItems.Clear();
            if (data != null)
            {
                // The explicit loop type casts each element to BasicLine, so any other element
                // type throws InvalidCastException.
                foreach (BasicLine basicLine in data)
                {
                    _vItems.Add(basicLine);
                }
            }
        }
    }
}
