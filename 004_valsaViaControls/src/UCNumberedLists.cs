/*
 * Shows numbered-list samples in a 4-column grid that the user can hover over and click, and
 * reports both through events. SetList fills a private list with system entries and then custom
 * entries through AddCopyToArray, then resizes the control to fit the rows. Paint draws every cell
 * with the sample drawer and highlights the hovered cell. Mouse moves set the transient index and
 * clicks set the current index, both found by GetItemIndexAt. CurrentData and TransientData return
 * the item at that index, or the fallback given through SetCurrentData when the index is -1 or out
 * of range.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Controls
{
    /// <summary>
    /// 数字列表条
    /// </summary>
    public class UCNumberedLists : UserControl
    {
        /// <summary>
        /// 数据发生更改时触发
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// 临时数据发生更改时触发
        /// </summary>
        public event EventHandler TransientDataChanged;

        /// <summary>
        /// 数据未更改就完成更改操作时触发
        /// </summary>
        public event EventHandler DataUnchanged;

        /// <summary>
        /// 系统设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Items shown in the grid, in display order: system entries first, then custom ones. A
        /// grid index is a position in this list.
        /// </summary>
        private List<NumberedListSettings> _list;

        /// <summary>
        /// Fallback returned by CurrentData and TransientData when their index is invalid. Only
        /// SetCurrentData changes it.
        /// </summary>
        private NumberedListSettings _currentData;

        private NumberedListSampleDrawer _drawer;

        /// <summary>
        /// These cells are larger and there are fewer per row than in the bulleted grid.
        /// UpdateSize, GetItemPosition and GetItemIndexAt all read these fields, so layout and hit
        /// testing stay aligned.
        /// </summary>
        private int _cellWidth = 45;
        private int _cellHeight = 45;
        private int _colsPerRow = 4;

        // 边缘尺寸
        private int _marginLeft = 10;
        /// <summary>
        /// The margins and _spacing surround and separate the cells. The left and top margins also
        /// offset hit testing.
        /// </summary>
        private int _marginTop = 10;
        private int _marginRight = 10;
        private int _marginBottom = 10;

        // 间隔尺寸
        private int _spacing = 4;

        /// <summary>
        /// Both indices use -1 for no item. Clicks set _currentIndex and mouse moves set
        /// _transientIndex.
        /// </summary>
        private int _currentIndex = -1;
        private int _transientIndex = -1;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public UCNumberedLists()
        {
            InitializeComponent();
            // InitMembers must run here so the list, drawer and fallback exist before SetList or
            // any paint uses them.
            InitMembers();
        }

        /// <summary>
        /// 初始化成员变量
        /// </summary>
        private void InitMembers()
        {
            // 对象
            _list = new List<NumberedListSettings>();
            _drawer = new NumberedListSampleDrawer();
            _currentData = new NumberedListSettings();
        }

        /// <summary>
        /// 设置列表
        /// </summary>
        /// <param name="list"></param>
        public void SetList(TextLists list)
        {
            if (list != null)
            {
                // The list is cleared only when list is non-null. With null, the old items stay,
                // but the size is still recalculated.
                _list.Clear();

                // 拷贝
                NumberedListSettings.AddCopyToArray(list.SystemNumberedLists, _list);
                // Custom entries follow the system ones, so their grid indices start at the system
                // count.
                NumberedListSettings.AddCopyToArray(list.CustomNumberedLists, _list);
            }

            UpdateSize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Resets both selections without repainting or raising events. Until new mouse input,
            // both data properties resolve to the fallback.
            _currentIndex = -1;
            _transientIndex = -1;
        }

        /// <summary>
        /// 设置当前数据
        /// </summary>
        /// <param name="data"></param>
        public void SetCurrentData(NumberedListSettings data)
        {
            // Only the fallback changes. A valid clicked item still takes precedence in
            // CurrentData.
            _currentData.CopyFrom(data);
        }

        /// <summary>
        /// 返回当前的数据
        /// </summary>
        /// <param name="data"></param>
        public void GetCurrentData(NumberedListSettings data)
        {
            if (data != null)
            {
                // Uses CopyBaseDataFrom rather than CopyFrom, taking its source from whatever
                // CurrentData resolves to. A null target is ignored.
                data.CopyBaseDataFrom(CurrentData);
            }
        }

        /// <summary>
        /// 返回临时数据
        /// </summary>
        /// <param name="data"></param>
        public void GetTransientData(NumberedListSettings data)
        {
            if (data != null)
            {
                // Same as GetCurrentData but for the hovered item. Over a gap or empty space, the
                // fallback _currentData is the source.
                data.CopyBaseDataFrom(TransientData);
            }
        }

        #region 属性

        /// <summary>
        /// 当前条目索引
        /// </summary>
        public int CurrentItemIndex
        {
            get
            {
                return _currentIndex;
            }
        }

        /// <summary>
        /// 临时条目索引
        /// </summary>
        public int TransientItemIndex
        {
            get
            {
                return _transientIndex;
            }
        }

        /// <summary>
        /// 当前的数据
        /// </summary>
        public NumberedListSettings CurrentData
        {
            get
            {
                int index = this._currentIndex;
                if (!this.IsIndexValid(index))
                {
                    // 索引无效
                    return _currentData;
                }

                // Returns the list element itself, so callers of this property get the instance
                // held in _list.
                return _list[index];
            }
        }

        /// <summary>
        /// 临时的数据
        /// </summary>
        public NumberedListSettings TransientData
        {
            get
            {
                int index = this._transientIndex;
                // Hovering a gap or empty space yields -1, so this returns the same fallback
                // object that CurrentData uses.
                if (!this.IsIndexValid(index))
                {
                    // 索引无效
                    return _currentData;
                }

                return _list[index];
            }
        }

        #endregion

        /// <summary>
        /// 更新
        /// </summary>
        private void UpdateSize()
        {
            // 列表项的数量
            int count = _list.Count;

            // 行数
            int rows = (count + _colsPerRow - 1) / _colsPerRow;

            // 宽度
            int width = this._colsPerRow * this._cellWidth + (this._colsPerRow - 1) * this._spacing + this._marginLeft + this._marginRight;
            // 高度
            int height = rows * this._cellHeight + (rows - 1) * this._spacing + this._marginTop + this._marginBottom;

            // Example with 6 items: rows = (6+3)/4 = 2, width = 4*45 + 3*4 + 10 + 10 = 212, height
            // = 2*45 + 1*4 + 10 + 10 = 114. Width never depends on the count. With no items, rows
            // is 0 and height is 10 + 10 - 4 = 16.
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// 绘制整个控件区域
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        private void DrawContent(Graphics g, Rectangle r)
        {
            int x, y;
            int count = _list.Count;
            bool highLighted = false;

            // Every item is drawn on each paint, whatever the rectangle r is. Only the hovered
            // item is highlighted, never the clicked one.
            for (int index = 0; index < count; ++index)
            {
                highLighted = (index == this._transientIndex);

                // 得到条目左上角坐标
                GetItemPosition(index, out x, out y);

                // 绘制条目
                DrawItem(g, x, y, _list[index], highLighted);
            }
        }

        /// <summary>
        /// 绘制条目
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="data"></param>
        /// <param name="highLighted">是否高亮显示</param>
        private void DrawItem(
            Graphics g, int x, int y, NumberedListSettings data,
            bool highLighted = false)
        {
            Rectangle r = new Rectangle(x, y, _cellWidth, _cellHeight);

            // This drawer takes only the rectangle, data and highlight flag.
            _drawer.Draw(g, r, data, highLighted);
        }

        /// <summary>
        /// 检测该坐标落在哪个列表 下标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int GetItemIndexAt(int x, int y)
        {
            int halfSpacing = this._spacing / 2;

            // 调整坐标
            int l = this._marginLeft - halfSpacing;
            // The pitch is 45 + 4 = 49. Moving the origin back by half the spacing (2) splits each
            // gap between neighbouring cells, so points in a gap still hit a cell.
            int t = this._marginTop - halfSpacing;

            // 行下标
            int rowIndex = (y - t) / (_cellHeight + _spacing);
            // 列下标
            int colIndex = (x - l) / (_cellWidth + _spacing);

            // Example: x = 70, y = 70 gives colIndex = (70-8)/49 = 1 and rowIndex = 1, so index 5.
            // The column bound rejects points right of the fourth column. IsIndexValid rejects
            // rows below the last item.
            if (rowIndex < 0 || colIndex < 0 || colIndex >= this._colsPerRow)
            {
                // 下标无效
                return -1;
            }

            // 计算条目下标
            int index = rowIndex * _colsPerRow + colIndex;
            // This also rejects empty cells of a partly filled last row. With 6 items, row 1
            // column 3 gives index 7, which is not below the count.
            if (!IsIndexValid(index))
            {
                // 下标无效
                return -1;
            }

            // 返回
            return index;
        }

        /// <summary>
        /// 计算条目左上角的坐标
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void GetItemPosition(int index, out int x, out int y)
        {
            // This reverses GetItemIndexAt's arithmetic. Index 5 with 4 columns is row 1, column
            // 1, so the top-left corner is (10 + 49, 10 + 49) = (59, 59).
            int rowIndex = index / _colsPerRow;
            int colIndex = index % _colsPerRow;

            x = this._marginLeft + colIndex * (_cellWidth + this._spacing);
            y = this._marginTop + rowIndex * (_cellHeight + this._spacing);
        }

        /// <summary>
        /// 检测下标的有效性
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsIndexValid(int index)
        {
            // Valid indices run from 0 to count-1. -1 is rejected, and so is any index into an
            // empty or shortened list.
            return (index >= 0 && index < _list.Count);
        }

        /// <summary>
        /// 触发相关事件
        /// </summary>
        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 触发相关事件
        /// </summary>
        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 触发相关事件
        /// </summary>
        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new System.EventArgs());
            }
        }

        private void UCNumberedLists_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the size from the resource file, applied in InitializeComponent, with
                // the grid size for the current list. Like the other handlers, it reports
                // exceptions through LogHelper.
                UpdateSize();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCNumberedLists_Paint(object sender, PaintEventArgs e)
        {
            // The clip area is filled with BackColor before the cells are drawn. The designer's
            // DoubleBuffered setting keeps this two-step paint from flickering.
            try
            {
                // 填充背景
                UtilDrawing.FillRectangle(e.Graphics, e.ClipRectangle, this.BackColor);

                // 绘制
                DrawContent(e.Graphics, e.ClipRectangle);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCNumberedLists_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int originalIndex = _transientIndex;

                // 检测坐标所处的区域
                _transientIndex = this.GetItemIndexAt(e.X, e.Y);

                // Repaints and raises TransientDataChanged only when the hovered cell changes,
                // including moving off all cells (-1).
                if (originalIndex != _transientIndex)
                {
                    // 刷新
                    this.Refresh();
                    this.FireEvent_TransientDataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCNumberedLists_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                int originalIndex = _currentIndex;

                // 检测坐标所处的区域
                _currentIndex = this.GetItemIndexAt(e.X, e.Y);

                // Every click repaints, then raises exactly one of DataUnchanged or DataChanged.
                this.Refresh();

                // A click in a gap or empty area sets the index to -1. Clicking the same cell
                // again, or empty space twice, counts as unchanged.
                if (originalIndex == _currentIndex)
                {
                    this.FireEvent_DataUnchanged();
                }
                else
                {
                    this.FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components stays null because InitializeComponent never assigns it, so only the
                // base class disposes anything.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNumberedLists));
            this.SuspendLayout();
            // 
            // UCNumberedLists
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "UCNumberedLists";
            this.Load += new System.EventHandler(this.UCNumberedLists_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCNumberedLists_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCNumberedLists_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCNumberedLists_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
