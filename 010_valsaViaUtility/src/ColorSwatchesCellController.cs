/*
 * Maps the colour groups of a palette onto a grid of rows and columns for display. UpdateLayout
 * must run first. It takes a width and works out the column count. It then builds a list with one
 * entry per group, each holding that group's row count, and a one-row spacing entry after every
 * group that has colours. The other members walk that list to turn a row into a group, a row and
 * column into a colour, a colour back into a row and column, and to add up the total height. The
 * cell size setters only store values, so Cols, Rows and the lookups change after the next
 * UpdateLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 计算每个颜色片相应的尺寸和每个颜色组占据的行数
    /// 
    /// 注意：本类的实例都只在内部使用，所以相关的参数信息都不做
    /// 合法性的验证
    /// </summary>
    public class ColorSwatchesCellController
    {
        /// <summary>
        /// 默认值
        /// </summary>
        private const int DefaultCellWidth = 40;
        /// <summary>
        /// 最小值
        /// </summary>
        private const int MinCellWidth = 5;

        /// <summary>
        /// 默认值
        /// </summary>
        private const int DefaultCellHeight = 40;
        /// <summary>
        /// 最小值
        /// </summary>
        private const int MinCellHeight = 5;

        /// <summary>
        /// 默认值
        /// </summary>
        private const int DefaultGroupSpacing = 5;
        /// <summary>
        /// 最小值
        /// </summary>
        private const int MinGroupSpacing = 0;

        /// <summary>
        /// 颜色点板数据
        /// </summary>
        private MyColorPalette _data;

        /// <summary>
        /// 颜色地块实际宽度
        /// </summary>
        private int _cellWidth = DefaultCellWidth;

        /// <summary>
        /// 颜色地块实际高度
        /// </summary>
        private int _cellHeight = DefaultCellHeight;

        /// <summary>
        /// 颜色地块之间的纵向间距
        /// </summary>
        private int _groupSpacing = DefaultGroupSpacing;

        /// <summary>
        /// 总行数
        /// </summary>
        private int _totalRows;

        /// <summary>
        /// 总列数
        /// </summary>
        private int _totalCols;

        /// <summary>
        /// 必须确定此数据是否能显示垂直滚动条，依此来计算调色板的列数
        /// </summary>
        private bool _hasSpaceForVerticalScrollBar = true;

        /// <summary>
        /// 各个颜色组分别占据的数据行数
        /// </summary>
        private List<GroupRowRelationship> _groupRows;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public ColorSwatchesCellController(MyColorPalette data)
        {
            _data = data;
            _groupRows = new List<GroupRowRelationship>();
        }

        /// <summary>
        /// 布局为某个宽度后调用此函数调整相应数据
        /// </summary>
        /// <param name="layoutWidth"></param>
        public void UpdateLayout(int layoutWidth)
        {
            //防止在最小宽度下出现问题
            if ((layoutWidth < _cellWidth) && (_totalCols > 0))
            {
                // Narrower than one cell after an earlier layout: the previous columns and rows
                // are kept, so lookups keep using the last layout.
                return;
            }

            //确定列数
            DetermineCols(layoutWidth);

            //确定每个颜色组占据的行数
            DetermineRows();
        }

        /// <summary>
        /// 根据行索引定位颜色组索引
        /// 
        /// 如果返回-1，说明这是间隔行。其中还有一个情况：即相应的颜色组是空，
        /// 为了避免用户误操作，这里直接根据方块的尺寸，定位到了空的颜色位置。
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <returns></returns>
        public int FindGroupIndex(int rowIndex)
        {
            // Stays -1 for a row outside 0…Rows-1 and for a spacing row.
            int groupIndex = -1;

            if (IsRowIndexValid(rowIndex))
            {
                int rowCount = 0;
                int currGroupIndex = 0;
                // Runs through the entries and adds up their rows until the running total passes
                // rowIndex. Example: 5 columns and groups of 12, 0 and 3 colours give entries
                // (group 0, 3 rows), spacing 1, (group 1, 0 rows), (group 2, 1 row). Row 3 is
                // spacing, so the result is -1. Row 4 reaches group 2.
                foreach (var item in _groupRows)
                {
                    bool isGroupSpacing = IsGroupSpacing(item);

                    rowCount += item.Rows;
                    if (rowIndex < rowCount)
                    {
                        if (isGroupSpacing)
                        {
                            groupIndex = -1;
                        }
                        else
                        {
                            groupIndex = currGroupIndex;
                        }

                        break;
                    }

                    // Counts group entries only, so an empty group with 0 rows still moves the
                    // index on even though it never matches a row.
                    if (!isGroupSpacing)
                    {
                        ++currGroupIndex;
                    }
                }
            }

            return groupIndex;
        }

        /// <summary>
        /// 判断是否是组间隙行
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns>返回true说明是组间隙行</returns>
        public bool IsGroupSpacing(int rowIndex)
        {
            // Also true for any row outside the valid range, because FindGroupIndex returns -1
            // there too.
            return (FindGroupIndex(rowIndex) < 0);
        }

        /// <summary>
        /// 根据行列索引定位颜色索引
        /// 
        /// 注意：这个函数返回的索引与尺寸无关，仅表示颜色的索引信息。
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="colIndex">列索引</param>
        /// <param name="groupIndex">返回颜色组索引</param>
        /// <param name="colorSwatchIndex">颜色块索引</param>
        public void FindColorIndex(int rowIndex, int colIndex,
            out int groupIndex, out int colorSwatchIndex)
        {
            colorSwatchIndex = -1;

            // 1. 寻找对应的颜色组
            groupIndex = FindGroupIndex(rowIndex);
            // A spacing row or an invalid row leaves both outputs at -1.
            if (groupIndex < 0)
            {
                return;
            }

            // 2. 根据颜色组信息查找具体的颜色
            ColorSwatchGroup group = _data.SwatchGroups[groupIndex];
            int rowIndexOfGroup = CalRowIndexForGroup(groupIndex);
            // Row offset inside the group times the column count, plus the column. With 5 columns
            // and group 0 holding 12 colours, row 1, column 2 gives 7. Row 2, column 3 gives 13,
            // which is past the end of the group's last row, so the result stays -1.
            int currColorSwatchIndex = (rowIndex - rowIndexOfGroup) * this.Cols + colIndex;
            if ((currColorSwatchIndex >= 0) && (currColorSwatchIndex < group.Count))
            {
                colorSwatchIndex = currColorSwatchIndex;
            }
        }

        /// <summary>
        /// 获取指定颜色组中的指定颜色块对应的二维矩阵中的行列索引
        /// </summary>
        /// <param name="groupIndex">组索引</param>
        /// <param name="colorSwatchIndex">颜色块在组中的索引</param>
        /// <param name="rowIndex">返回矩阵行索引</param>
        /// <param name="colIndex">返回矩阵列索引</param>
        public void CalcSwatchCell(int groupIndex, int colorSwatchIndex, out int rowIndex, out int colIndex)
        {
            rowIndex = -1;
            colIndex = -1;

            // An invalid group or colour index leaves both outputs at -1.
            if (!_data.IsGroupIndexValid(groupIndex))
            {
                return;
            }

            ColorSwatchGroup group = _data.SwatchGroups[groupIndex];
            if ((colorSwatchIndex < 0) || (colorSwatchIndex >= group.Count))
            {
                return;
            }

            int rowIndexOfGroup = CalRowIndexForGroup(groupIndex);
            // The reverse of FindColorIndex: colour 7 of group 0 with 5 columns lands at row
            // 7/5+0=1, column 7%5=2. It relies on UpdateLayout having set the column count.
            rowIndex = colorSwatchIndex / _totalCols + rowIndexOfGroup;
            colIndex = colorSwatchIndex % _totalCols;
        }

        /// <summary>
        /// 计算颜色片一次性显示出来所需要的高度
        /// </summary>
        /// <returns></returns>
        public int CalcSwatchesHeight()
        {
            // 计算显示颜色数据点板所需要的高度
            int rowCnt;
            int height = 0;
            // Each row calls IsGroupSpacing, which scans the group list again. With the defaults,
            // the example layout of 3 group rows, 1 spacing row and 1 group row adds up to
            // 40·3+5+40=165.
            for (rowCnt = 0; rowCnt < _totalRows; rowCnt++)
            {
                if (IsGroupSpacing(rowCnt))
                {
                    height += _groupSpacing;
                }
                else
                {
                    height += _cellHeight;
                }
            }

            return height;
        }

        /// <summary>
        /// 缺省宽度为 DefaultCellWidth
        /// 最小宽度为 MinCellWidth（小于此值则恢复为此值）
        /// </summary>
        public int CellWidth
        {
            get
            {
                return _cellWidth;
            }
            set
            {
                // Values below the minimum are raised to it, so a negative or zero width becomes
                // 5.
                _cellWidth = value;
                if (_cellWidth < MinCellWidth)
                {
                    _cellWidth = MinCellWidth;
                }
            }
        }

        /// <summary>
        /// 缺省高度为 DefaultCellHeight
        /// 最小高度为 MinCellHeight（小于此值则恢复为此值）
        /// </summary>
        public int CellHeight
        {
            get
            {
                return _cellHeight;
            }
            set
            {
                _cellHeight = value;

                if (_cellHeight < MinCellHeight)
                {
                    _cellHeight = MinCellHeight;
                }
            }
        }

        /// <summary>
        /// 缺省高度为 DefaultGroupSpacing
        /// 最小高度为 MinGroupSpacing（小于此值则恢复为此值）
        /// </summary>
        public int GroupSpacing
        {
            get
            {
                return _groupSpacing;
            }
            set
            {
                _groupSpacing = value;

                if (_groupSpacing < MinGroupSpacing)
                {
                    _groupSpacing = MinGroupSpacing;
                }
            }
        }

        /// <summary>
        /// 行数
        /// </summary>
        public int Rows
        {
            get
            {
                return _totalRows;
            }
        }

        /// <summary>
        /// 列数
        /// </summary>
        public int Cols
        {
            get
            {
                return _totalCols;
            }
        }

        /// <summary>
        /// 决定是否扣除垂直滚动条所占的宽度
        /// </summary>
        public bool HasSpaceForVerticalScrollBar
        {
            get{ return _hasSpaceForVerticalScrollBar;}
            set { _hasSpaceForVerticalScrollBar = value;}
        }

        /// <summary>
        /// 确定列数为多少
        /// 
        /// 注意：应该使用“剔除了调色板垂直滚动条的宽度”来决定调色板的列数
        /// </summary>
        /// <param name="layoutWidth"></param>
        private void DetermineCols(int layoutWidth)
        {
            // 滚动条宽度是不确定的，在窗格的布局发生变化之前，无法准确地评估；
            // 所以这里直接调用函数判断滚动条的宽度。
            int excludeVertSCroallBarWidth = _hasSpaceForVerticalScrollBar ?
                layoutWidth - SystemInformation.VerticalScrollBarWidth : layoutWidth;

            // Integer division drops the leftover pixels. A width of 200 with no scroll bar space
            // taken off gives 200/40=5 columns.
            _totalCols = excludeVertSCroallBarWidth / _cellWidth;

            // 至少保留一列，避免后续按列数计算时除以0
            if (_totalCols < 1)
            {
                _totalCols = 1;
            }
        }

        /// <summary>
        /// 确定并累计每个组占据的行数信息
        /// </summary>
        private void DetermineRows()
        {
            _groupRows.Clear();

            // 1. 统计每个组占据的行数
            int rows = 0;
            foreach (var item in _data.SwatchGroups)
            {
                int cnt = item.Count;
                // Rounds up, so 12 colours in 5 columns need 3 rows and an empty group needs 0.
                int rowsOfItem = (cnt + _totalCols - 1) / _totalCols;
                // Group entries get 0,1,2… in palette order. This index must stay equal to the
                // group's position in SwatchGroups, because FindGroupIndex and CalRowIndexForGroup
                // rely on it.
                var row = new GroupRowRelationship(rows++, rowsOfItem);
                _groupRows.Add(row);

                // 有颜色才需要间距
                if (rowsOfItem > 0)
                {
                    // Groups without colours get no spacing, so two spacing rows never sit next to
                    // each other.
                    AddGroupSpacing();
                }
            }

            int lastIndex = _groupRows.Count - 1;
            // The spacing after the last group with colours is removed, so the grid never ends
            // with a gap. Any empty groups after it have no spacing of their own, so the gap being
            // checked is the last entry.
            if ((_groupRows.Count > 0) &&
                IsGroupSpacing(_groupRows[lastIndex]))
            {
                _groupRows.RemoveAt(lastIndex);
            }

            // 2. 统计所有占据的总行数
            UpdateTotalRows();
        }

        /// <summary>
        /// 判断指定的行索引是否是有效的索引
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool IsRowIndexValid(int rowIndex)
        {
            return ((rowIndex >= 0) && (rowIndex < _totalRows));
        }

        /// <summary>
        /// 给组行关系列表中添加一项组间距
        /// </summary>
        private void AddGroupSpacing()
        {
            // Index -1 marks a spacing entry, and it is one row high.
            var item = new GroupRowRelationship(-1, 1);
            _groupRows.Add(item);
        }

        /// <summary>
        /// 在把_groupRows统计计算完成后，据此统计总行数
        /// </summary>
        private void UpdateTotalRows()
        {
            _totalRows = 0;
            foreach (var item in _groupRows)
            {
                _totalRows += item.Rows;
            }
        }

        /// <summary>
        /// 判断是否是组间隙行
        /// </summary>
        /// <param name="item"></param>
        /// <returns>返回true说明是组间隙行</returns>
        private bool IsGroupSpacing(GroupRowRelationship item)
        {
            return (item.Index < 0);
        }

        /// <summary>
        /// 根据颜色组索引计算本组第一个相应行的索引
        /// </summary>
        /// <param name="groupIndex">颜色组索引</param>
        /// <returns></returns>
        private int CalRowIndexForGroup(int groupIndex)
        {
            // 颜色组索引无效时返回-1。

            if ((groupIndex < 0) ||
                (groupIndex >= _data.GroupCount))
            {
                return -1;
            }

            // Adds up the rows of every entry before the group's own entry. Spacing entries have
            // Index -1 and are always counted. In the example, group 2 starts at 3+1+0=4.
            int rowCounter = 0;
            foreach (var item in _groupRows)
            {
                if (item.Index >= groupIndex)
                {
                    break;
                }

                rowCounter += item.Rows;
            }

            return rowCounter;
        }
    }

    /// <summary>
    /// 确定每个颜色组与行的索引关系
    /// </summary>
    internal class GroupRowRelationship
    {
        public GroupRowRelationship()
        {
            Index = -1;
            Rows = 0;
        }

        public GroupRowRelationship(int index, int rows)
        {
            Index = index;
            // A negative row count is stored as 0.
            if (rows < 0)
            {
                rows = 0;
            }
            Rows = rows;
        }

        /// <summary>
        /// 颜色组索引
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// 占据的行数
        /// </summary>
        public int Rows
        {
            get;
            set;
        }
    }
}
