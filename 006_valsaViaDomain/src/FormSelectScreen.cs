/*
 * Shows a thumbnail of every screen in one grid row and lets the user toggle which screens a
 * multi-screen capture will include. SetData copies the caller's operation in before the form is
 * shown, and GetData copies the edited result back out. On load, each screen is captured into a
 * ScreenSnapshot, one grid column is built per snapshot, and the selection is synced into the
 * operation's screen index list. After that, paint, mouse-move and click handlers share each
 * snapshot's Selected flag and ContentArea, and after every selection change UpdateData, UpdateUI
 * and SetControlStatus run in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// 选择截取屏幕的对话框
    /// </summary>
    internal class FormSelectScreen : Form
    {
        /// <summary>
        /// 截图字段宽度
        /// </summary>
        private int _widthSnapshot = 250;

        /// <summary>
        /// 自定义单元格边距
        /// </summary>
        private Padding _cellPadding = new Padding(4, 4, 4, 4);

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSelectScreen()
        {
            // InitializeComponent creates the controls and wires the handlers; InitMembers must
            // also run here, because SetData writes into _data before the form loads.
            InitializeComponent();

            InitMembers();
        }

        /// <summary>
        /// 初始化成员变量
        /// </summary>
        private void InitMembers()
        {
            _screenSnapshots = new List<ScreenSnapshot>();
            _data = new ScreenCaptureOperation();
        }

        /// <summary>
        /// 截图实体集合
        /// </summary>
        private List<ScreenSnapshot> _screenSnapshots;

        /// <summary>
        /// 屏幕截取数据
        /// </summary>
        private ScreenCaptureOperation _data;

        #region API方法

        /// <summary>
        /// 显示操作数据
        /// </summary>
        /// <param name="data">操作数据</param>
        public void SetData(ScreenCaptureOperation data)
        {
            // 拷贝数据
            _data.CopyFrom(data);
            // Whatever capture type the caller passed, this dialog always edits a multi-screen
            // capture.
            _data.CaptureType = ScreenCaptureType.Multiple;
        }

        /// <summary>
        /// 获取操作数据
        /// </summary>
        /// <param name="data">操作数据</param>
        public void GetData(ScreenCaptureOperation data)
        {
            // A null target is ignored; otherwise the caller receives the screen index list
            // rebuilt by UpdateData.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        #endregion API方法

        #region 资源管理

        /// <summary>
        /// 释放资源
        /// </summary>
        private void ReleaseResources()
        {
            // Each bitmap is disposed and its reference cleared, so running this twice does not
            // dispose a bitmap twice.
            foreach (ScreenSnapshot snapshot in _screenSnapshots)
            {
                if (snapshot.Bitmap != null)
                {
                    snapshot.Bitmap.Dispose();
                    snapshot.Bitmap = null;
                }
            }

            _screenSnapshots.Clear();
        }

        /// <summary>
        /// 构造屏幕截图集合
        /// </summary>
        private void ConstructScreenSnapshots()
        {
            // The list position of each snapshot is the screen index stored in _data.Screens, so
            // this ordering must match the one that UtilScreen.CalcScreensExtents uses.
            IList<Screen> screens = UtilScreen.GetAllScreensInOrder();
            foreach (Screen screen in screens)
            {
                ScreenSnapshot snapshot = new ScreenSnapshot();
                snapshot.Screen = screen;
                snapshot.Bitmap = UtilScreen.CaptureScreen(screen, false);
                _screenSnapshots.Add(snapshot);
            }

            // 若未指定任何屏幕，则默认截取所有屏幕
            if (_data.Screens == null || _data.Screens.Count == 0)
            {
                // A null or empty selection means all screens, so the OK button starts enabled.
                SelectAllScreens();
            }
            else
            {
                // 根据操作数据设置屏幕截图的选取属性
                int i = 0, count = _screenSnapshots.Count;
                // Stored indices are matched by position; for example, with three screens and
                // Screens = {1, 5}, only the second screen is selected, and 5 is dropped by the
                // next UpdateData.
                for (; i < count; i++)
                {
                    // 根据索引查找屏幕截图数据是否在集合中
                    _screenSnapshots[i].Selected = _data.Screens.Contains(i);
                }
            }
        }

        /// <summary>
        /// 设置屏幕截图的网格
        /// </summary>
        private void SetupScreenSnapshotGrid()
        {
            // Columns are rebuilt from the snapshot list, so ConstructScreenSnapshots must run
            // first; column i shows snapshot i.
            _grdViewScreens.Columns.Clear();

            // 初始化表格的列
            int i = 0, count = _screenSnapshots.Count;
            for (; i < count; i++)
            {
                DataGridViewTextBoxCell cell;
                DataGridViewColumn column;
                column = new DataGridViewColumn();
                // Every column has the fixed width of 250 pixels.
                column.Width = _widthSnapshot;
                cell = new DataGridViewTextBoxCell();
                column.CellTemplate = cell;
                // This adds the grid column for the current snapshot.
                _grdViewScreens.Columns.Add(column);
            }
            // 调整行的高度
            _grdViewScreens.RowTemplate.Height = _grdViewScreens.Height - 24;

            // 添加一行
            DataGridViewRow row = new DataGridViewRow();
            // The grid has only this one row, row 0, and every cell handler ignores any other row
            // index.
            _grdViewScreens.Rows.Add();
        }

        /// <summary>
        /// 选择所有的屏幕
        /// </summary>
        private void SelectAllScreens()
        {
            // 设置所有屏幕的选取状态为真
            foreach (ScreenSnapshot snapshot in _screenSnapshots)
            {
                snapshot.Selected = true;
            }
        }

        /// <summary>
        /// 指定绘制屏幕截图索引是否合法
        /// </summary>
        /// <param name="index">绘制屏幕截图索引</param>
        /// <returns>为真表示合法，否则表示不合法</returns>
        private bool IsScreenIndexValid(int index)
        {
            // Column indices from grid events are checked here before they are used to index the
            // snapshot list.
            return (index >= 0 && index < _screenSnapshots.Count);
        }

        #endregion 资源管理

        #region UI管理

        /// <summary>
        /// 更新UI
        /// </summary>
        private void UpdateUI()
        {
            // The size label shows the bounding extents of the selected screens, so _data.Screens
            // must already be updated by UpdateData.
            Rectangle extents = UtilScreen.CalcScreensExtents(_data.Screens);
            _lblImageSize.Text = UtilFormatedText.SizeToString(extents.Size);
        }

        /// <summary>
        /// 设置控件状态
        /// </summary>
        private void SetControlStatus()
        {
            // OK is disabled while nothing is selected, so an empty selection cannot be confirmed.
            bool isEnabled = HasSelectedScreen;
            _btnOK.Enabled = isEnabled;
        }

        #endregion UI管理

        #region 辅助方法

        /// <summary>
        /// 检查是否拥有选取状态为真的屏幕
        /// </summary>
        private bool HasSelectedScreen
        {
            // This returns true at the first selected snapshot and false when the list is empty.
            get
            {
                foreach (ScreenSnapshot snapshot in _screenSnapshots)
                {
                    if (snapshot.Selected)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 更新操作数据
        /// </summary>
        private void UpdateData()
        {
            // The list is cleared and then refilled, not replaced, so any list the caller gave
            // through SetData is reused.
            if (_data.Screens == null)
            {
                _data.Screens = new List<int>();
            }
            _data.Screens.Clear();
            // 将选取状态为真的屏幕加到数据里
            int i = 0, count = _screenSnapshots == null ? 0 : _screenSnapshots.Count;
            for (; i < count; i++)
            {
                if (_screenSnapshots[i].Selected)
                {
                    // Indices are added in ascending order; for example, the flags [true, false,
                    // true] give Screens = {0, 2}.
                    _data.Screens.Add(i);
                }
            }
        }

        #endregion 辅助方法

        #region Forms message handlers

        /// <summary>
        /// The order matters: snapshots must exist before the grid is built, and the data must be
        /// synced before the label and button state are read.
        /// </summary>
        private void FormSelectScreen_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);

                // 构造屏幕截图列表
                ConstructScreenSnapshots();
                // 设置屏幕截图的网格列表
                SetupScreenSnapshotGrid();
                UpdateData();
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                // Load errors are reported to the user, and the dialog stays open.
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The OK and Cancel buttons are re-centered in the bottom panel each time the form is
        /// resized.
        /// </summary>
        private void FormSelectScreen_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion Forms message handlers

        #region Button message handlers

        /// <summary>
        /// 全部按钮点击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void _btnAll_Click(object sender, EventArgs e)
        {
            // The grid is invalidated at the end so that every cell repaints its highlight border.
            try
            {
                SelectAllScreens();
                UpdateData();
                UpdateUI();
                SetControlStatus();
                _grdViewScreens.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion Button message handlers

        #region DataGridView message handlers

        private void _grdViewScreens_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // 只绘制单个单元格
                int index = e.ColumnIndex;
                // Only row 0 cells that map to a snapshot are drawn here; other cells are painted
                // by the default drawing.
                if (e.RowIndex != 0 || !IsScreenIndexValid(index))
                {
                    return;
                }
                ScreenSnapshot screen = _screenSnapshots[index];

                // e.CellBounds is in grid coordinates, and the padding is taken off before the
                // image is fitted.
                Rectangle bounds = e.CellBounds;
                // 去掉单元格的边距
                UtilGraphic.AdjustRectangleWithPadding(ref bounds, _cellPadding);
                // 重绘背景
                e.PaintBackground(e.ClipBounds, false);
                // 绘制屏幕截图
                Bitmap bitmap = screen.Bitmap;
                // The bitmap is scaled to fit inside the padded cell, and this rectangle is both
                // the drawn image and the clickable area.
                Rectangle drawRect = UtilGraphic.ZoomToFullExtent(bounds, bitmap.Size);
                UtilDrawing.DrawImage(e.Graphics, _screenSnapshots[index].Bitmap, drawRect);
                // 绘制选择框
                if (screen.Selected)
                {
                    // Selected screens get a highlight border 4 pixels wide around the image.
                    HighlightBoxDrawer.DrawHighlightRectBorder(e.Graphics, drawRect, 4);
                }
                // 脱离坐标
                UtilGraphic.TranslateRectangle(ref drawRect, -e.CellBounds.X, -e.CellBounds.Y);
                // 存储内容区域
                screen.ContentArea = drawRect;
                // Marking the event handled stops the grid from painting its default cell content
                // over the thumbnail.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The hand cursor shows only over the image area that CellPainting last recorded.
        /// </summary>
        private void _grdViewScreens_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex != 0)
                {
                    // The cursor is reset here too, so it does not stay a hand after the pointer
                    // leaves the image area.
                    Cursor = Cursors.Default;
                    return;
                }
                int index = e.ColumnIndex;
                if (!IsScreenIndexValid(index))
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // e.X and e.Y are relative to the cell, which is why CellPainting stores
                // ContentArea in cell coordinates; for example, a draw rectangle at (260, 30) in a
                // cell at (250, 0) is stored as (10, 30).
                ScreenSnapshot screen = _screenSnapshots[index];
                // 设置鼠标
                if (screen.ContentArea.Contains(new Point(e.X, e.Y)))
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A click toggles a screen only when it lands inside the drawn image; clicks in the cell
        /// padding change nothing.
        /// </summary>
        private void _grdViewScreens_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                int rowCount = e.RowIndex;
                int columnCount = e.ColumnIndex;
                if (rowCount != 0)
                {
                    return;
                }
                // 只处理单个单元格
                if (!IsScreenIndexValid(columnCount))
                {
                    return;
                }

                ScreenSnapshot screen = _screenSnapshots[columnCount];
                // 设置选取状态
                if (screen.ContentArea.Contains(new Point(e.X, e.Y)))
                {
                    screen.Selected = !screen.Selected;
                    // Only the clicked cell is repainted, to show or remove its highlight border.
                    _grdViewScreens.InvalidateCell(columnCount, rowCount);
                    // 强制重绘窗体
                    Invalidate();
                }

                // The sync runs after every valid row 0 click, even when the click missed the
                // image.
                UpdateData();
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion DataGridView message handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Bitmaps are released only on an explicit dispose; when finalized, the snapshots are left
        /// untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // 释放资源
                ReleaseResources();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the OK and Cancel buttons close the dialog through their DialogResult,
        /// Cancel is also the Escape button, and the grid is read-only with headers and borders
        /// hidden, so only the custom-painted cells are seen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSelectScreen));
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this._pnlBottom = new Panel();
            this._lblImageSize = new Label();
            this.label1 = new Label();
            this._btnCancel = new Button();
            this._btnAll = new Button();
            this._btnOK = new Button();
            this._lblInfo = new Label();
            this._pnlMain = new Panel();
            this._grdViewScreens = new CustomDataGridView();
            this._pnlTop = new Panel();
            this._pnlBottom.SuspendLayout();
            this._pnlMain.SuspendLayout();
            ((ISupportInitialize)(this._grdViewScreens)).BeginInit();
            this._pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._lblImageSize);
            this._pnlBottom.Controls.Add(this.label1);
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnAll);
            this._pnlBottom.Controls.Add(this._btnOK);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _lblImageSize
            // 
            resources.ApplyResources(this._lblImageSize, "_lblImageSize");
            this._lblImageSize.Name = "_lblImageSize";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnAll
            // 
            resources.ApplyResources(this._btnAll, "_btnAll");
            this._btnAll.Name = "_btnAll";
            this._btnAll.UseVisualStyleBackColor = true;
            this._btnAll.Click += new EventHandler(this._btnAll_Click);
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _lblInfo
            // 
            resources.ApplyResources(this._lblInfo, "_lblInfo");
            this._lblInfo.Name = "_lblInfo";
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._grdViewScreens);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _grdViewScreens
            // 
            resources.ApplyResources(this._grdViewScreens, "_grdViewScreens");
            this._grdViewScreens.AllowUserToAddRows = false;
            this._grdViewScreens.AllowUserToDeleteRows = false;
            this._grdViewScreens.AllowUserToResizeColumns = false;
            this._grdViewScreens.AllowUserToResizeRows = false;
            this._grdViewScreens.BackgroundColor = Color.White;
            this._grdViewScreens.CausesValidation = false;
            this._grdViewScreens.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this._grdViewScreens.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this._grdViewScreens.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grdViewScreens.ColumnHeadersVisible = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("SimSun", 9.75F);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.Padding = new Padding(2);
            cellStyle.SelectionBackColor = Color.Red;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this._grdViewScreens.DefaultCellStyle = cellStyle;
            this._grdViewScreens.EnableHeadersVisualStyles = false;
            this._grdViewScreens.Name = "_grdViewScreens";
            this._grdViewScreens.ReadOnly = true;
            this._grdViewScreens.RowHeadersVisible = false;
            this._grdViewScreens.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this._grdViewScreens.CellMouseClick += new DataGridViewCellMouseEventHandler(this._grdViewScreens_CellMouseClick);
            this._grdViewScreens.CellMouseMove += new DataGridViewCellMouseEventHandler(this._grdViewScreens_CellMouseMove);
            this._grdViewScreens.CellPainting += new DataGridViewCellPaintingEventHandler(this._grdViewScreens_CellPainting);
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this._lblInfo);
            this._pnlTop.Name = "_pnlTop";
            // 
            // FormSelectScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectScreen";
            this.Load += new EventHandler(this.FormSelectScreen_Load);
            this.Resize += new EventHandler(this.FormSelectScreen_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this._pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this._grdViewScreens)).EndInit();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This container is disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// This bottom panel holds the size label and the buttons, and it is the container in which
        /// the OK and Cancel buttons are centered.
        /// </summary>
        private Panel _pnlBottom;
        private Button _btnCancel;
        /// <summary>
        /// This button is enabled only while at least one screen is selected.
        /// </summary>
        private Button _btnOK;
        private Label _lblInfo;
        /// <summary>
        /// Clicking this button selects every screen.
        /// </summary>
        private Button _btnAll;
        private Panel _pnlMain;
        private Panel _pnlTop;
        /// <summary>
        /// This grid shows one thumbnail column per screen in a single row.
        /// </summary>
        private CustomDataGridView _grdViewScreens;
        /// <summary>
        /// This label shows the size of the selected screens' extents.
        /// </summary>
        private Label _lblImageSize;
        private Label label1;

        #endregion Windows Form Designer generated code
    }
}
