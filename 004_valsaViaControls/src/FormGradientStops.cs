/*
 * A modal dialog that edits a list of gradient color stops, each with a position and a color that
 * includes alpha. SetData deep-copies the caller's stops into _vStops before the form loads, and
 * GetData copies them back out, so edits reach the caller only through GetData. The grid has one
 * row per stop, matched by index: the order and position cells hold text, and the color cell is
 * painted straight from _vStops. The side editor shows the stop in the current row, and its change
 * events write values back into that stop. The _changedByCode flag keeps programmatic editor
 * updates from being read back as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls {
    internal class FormGradientStops : Form {

        /// <summary>
        /// Column indices in the order the columns are passed to Columns.AddRange in
        /// InitializeComponent.
        /// </summary>
        private const int COL_ORDER = 0;
        private const int COL_POSITION = 1;
        private const int COL_COLOR = 2;

        private SimpleColor _crStart;
        private SimpleColor _crEnd;
        private List<GradientColorStop> _vStops;

        /// <summary>
        /// ShowDataForCurrentStop sets this while it fills the editor controls, so the change
        /// events those controls raise are ignored by OnDataChanged.
        /// </summary>
        private bool _changedByCode;        // If true, means kept updating UI

        /// <summary>
        /// Set by edits, add, delete and the move buttons, and exposed through IsDirty; sorting
        /// leaves it unchanged.
        /// </summary>
        private bool _bChanged;

        private IContainer components;
        private Panel _panelButtons;
        private Button _btnCancel;
        private Button _btnOK;
        private Panel _panelMainCenter;
        private Panel _panelToolbuttons;
        private ToolStrip _toolStrip;
        private ToolStripButton _btnAdd;
        private ToolStripButton _btnDelete;
        private ToolStripButton _btnMoveUp;
        private ToolStripButton _btnMoveDown;
        private DataGridView _gridStops;
        private GroupBox _gboxEditStops;
        private SelectColorButton _btnColor;
        private SelectAlphaButton _btnAlpha;
        private GroupBox _gboxGradientStops;
        private NumericUpDown _spinPosition;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel _panelMain;
        private Panel _panelMainRight;
        private Panel _panelTop;
        private ToolStripButton _btnSort;
        private DataGridViewTextBoxColumn _colOrder;
        private DataGridViewTextBoxColumn _colPosition;
        private DataGridViewImageColumn _colColor;

        public FormGradientStops() {
            InitializeComponent();
            InitMembers();
        }

        //---------------------------------------------------
        // Private functions
        //---------------------------------------------------

        private void InitMembers() {
            _crStart = new SimpleColor();
            _crEnd = new SimpleColor();
            _vStops = new List<GradientColorStop>();

            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
        }

        //---------------------------------------------------
        // Set and get data 
        //---------------------------------------------------
        public void SetData(SimpleColor crStart, SimpleColor crEnd, List<GradientColorStop> vStops) {
            // The colors and stops are copied rather than referenced, so Cancel leaves the
            // caller's objects untouched; _crStart later supplies the color of a stop added when
            // no row is current.
            _crStart.CopyFrom(crStart);
            _crEnd.CopyFrom(crEnd);
            CopyColorStops(vStops, _vStops);
        }

        public void GetData(List<GradientColorStop> vStops) {
            CopyColorStops(_vStops, vStops);
        }

        public bool IsDirty {
            get { return _bChanged; }
        }
        //---------------------------------------------------
        // Private functions
        //---------------------------------------------------

        private void CopyColorStops(List<GradientColorStop> vStopsFrom, List<GradientColorStop> vStopsTo) {
            // If either list is null, the copy is skipped and the target keeps its contents.
            if (vStopsFrom == null || vStopsTo == null) {
                return;
            }

            vStopsTo.Clear();
            foreach (GradientColorStop s in vStopsFrom) {
                GradientColorStop ns = new GradientColorStop();
                ns.CopyFrom(s);
                vStopsTo.Add(ns);
            }
        }

        private bool IsIndexValid(int index) {
            return index >= 0 && index < _vStops.Count;
        }

        private void UpdateUI() {
            // Fill rows only. No columns.
            _gridStops.Rows.Clear();
            // Rows.Add(int) rejects a count below one, so an empty list adds no rows; the new rows
            // are blank until the two calls below fill their order and position cells.
            if (_vStops.Count > 0) {
                _gridStops.Rows.Add(_vStops.Count);
            }

            UpdateStopsOrder();
            UpdatePositionsInGrid();
        }

        private void ShowDataForCurrentStop() {
            int index = GetCurrentIndex();
            // The previous value is restored rather than cleared, so a call made while the flag is
            // already set leaves it set.
            bool oldChangedByCode = _changedByCode;
            try {
                _changedByCode = true;

                if (IsIndexValid(index)) {
                    UIControlHelper.UpdateColorAndAlphaButtons(_vStops[index].Color, _btnColor, _btnAlpha);
                    _spinPosition.Value = (decimal)_vStops[index].Position;
                } else {
                    UIControlHelper.UpdateColorAndAlphaButtons(new SimpleColor(), _btnColor, _btnAlpha);
                    _spinPosition.Value = 0;
                }
            } finally {
                _changedByCode = oldChangedByCode;
            }
        }

        private void CollectDataForCurrentStop() {
            int index = GetCurrentIndex();
            // Reads the color and alpha buttons and the spinner into the current stop; nothing
            // happens when no row is current.
            if (IsIndexValid(index)) {
                UIControlHelper.CollectColorData(_vStops[index].Color, _btnColor, _btnAlpha);
                _vStops[index].Position = (double)_spinPosition.Value;
            }
        }

        private void RefreshGridForCurrentStop() {
            int index = GetCurrentIndex();
            if (IsIndexValid(index)) {
                ShowPositionInGrid(index);

                // Only the color cell is invalidated, and repainting it runs
                // _gridStops_CellPainting, which draws the updated color.
                _gridStops.InvalidateCell(COL_COLOR, index);
            }
        }

        private void ShowPositionInGrid(int index) {
            // Formats with two decimals, the same precision as _spinPosition.DecimalPlaces.
            _gridStops[COL_POSITION, index].Value = UtilConverter.ToString(_vStops[index].Position, 2);
        }

        private void SetControlStatus() {
            int index = GetCurrentIndex();
            _btnDelete.Enabled = index >= 0;
            // Example with 3 stops and index 2: Delete and Move Up are enabled, and Move Down is
            // disabled because 2 < 2 fails.
            _btnMoveDown.Enabled = index >= 0 && index < _vStops.Count - 1;
            _btnMoveUp.Enabled = index > 0;

            _btnSort.Enabled = _vStops.Count > 1;

            _gboxEditStops.Enabled = index >= 0;
        }

        private int GetCurrentIndex() {
            // Returns -1 when the list is empty or no row is current; otherwise it returns the
            // grid row index, which is also the index into _vStops.
            if (_vStops.Count <= 0 || _gridStops.CurrentRow == null) {
                return -1;
            }

            return _gridStops.CurrentRow.Index;
        }

        private void UpdateStopsOrder() {
            int rows = _gridStops.RowCount;
            for (int i = 0; i < rows; ++i) {
                // Shows each row's zero-based index, so it must run again after any insert, delete
                // or sort.
                _gridStops[COL_ORDER, i].Value = UtilConverter.ToString(i);
            }
        }

        private void UpdatePositionsInGrid() {
            int len = _vStops.Count;
            for (int i = 0; i < len; ++i) {
                ShowPositionInGrid(i);
            }
        }

        private void SetCurrentRow(int index) {
            _gridStops.CurrentCell = _gridStops[COL_ORDER, index];
        }

        //---------------------------------------------------
        // Events handlers
        //---------------------------------------------------

        private void FormGradientStops_Resize(object sender, EventArgs e) {
            try {
                // Both Load and Resize refit the last grid column and recenter the OK and Cancel
                // buttons.
                UtilUI.AutoResizeLastColumn(_gridStops, 100);

                UtilUI.HCenterControls(_panelButtons, _btnOK, _btnCancel);
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void FormGradientStops_Load(object sender, EventArgs e) {
            try {
                UtilUI.AutoResizeLastColumn(_gridStops, 100);

                UtilUI.HCenterControls(_panelButtons, _btnOK, _btnCancel);

                // Data from SetData is displayed here, so SetData must be called before the form
                // is shown.
                UpdateUI();
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void _gridStops_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                int index = e.RowIndex;
                // Only color cells for existing stops are custom drawn; other cells keep default
                // painting.
                if (!IsIndexValid(index) || e.ColumnIndex != COL_COLOR) {
                    return;
                }

                Rectangle rc = e.CellBounds;
                Graphics g = e.Graphics;
                e.PaintBackground(rc, true);

                // The bounds are shrunk by one pixel so the fill does not cover the right and
                // bottom grid lines.
                rc.Width -= 1;
                rc.Height -= 1;

                // FillRectWithPlaid fills the cell first, and the stop color is filled over it, so
                // any alpha in the color lets that fill show through.
                UtilDrawTiling.FillRectWithPlaid(g, rc);

                Color color = SimpleColor.ToDotNetColor(_vStops[index].Color);
                UtilDrawing.FillRectangle(g, rc, color);

                // Handled stops the grid from painting the image column's default content over the
                // fill.
                e.Handled = true;
            } catch (Exception ex) {
                // Painting errors are only logged, not shown as ShowError does elsewhere.
                LogHelper.LogError(ex);
            }
        }

        private void _gridStops_CurrentCellChanged(object sender, EventArgs e) {
            try {
                ShowDataForCurrentStop();

                SetControlStatus();
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e) {
            try {
                // Changes raised while ShowDataForCurrentStop fills the editor are ignored, so
                // loading a stop does not count as an edit.
                if (_changedByCode) {
                    return;
                }

                CollectDataForCurrentStop();

                RefreshGridForCurrentStop();

                _bChanged = true;
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        #region Events for buttons
        private void _btnAdd_Click(object sender, EventArgs e) {
            try {
                GradientColorStop stop = new GradientColorStop();

                int index = GetCurrentIndex();
                // A copy of the current stop is inserted before it and then selected. Example:
                // with positions [0, 50, 100] and row 1 current, the list becomes [0, 50, 50, 100]
                // with the new copy in row 1, and the order column is renumbered 0 to 3.
                if (IsIndexValid(index)) {
                    stop.CopyFrom(_vStops[index]);
                    _vStops.Insert(index, stop);
                    _gridStops.Rows.Insert(index, 1);
                } else {
                    // With no valid current row, the new stop uses the start color and position 50
                    // and is appended to the list.
                    stop.Color.CopyFrom(_crStart);
                    stop.Position = 50;
                    _vStops.Add(stop);
                    _gridStops.Rows.Add();
                    index = 0;
                }

                // Selecting the new row raises CurrentCellChanged, but the explicit calls below
                // refresh the order column, the editor and the buttons either way.
                SetCurrentRow(index);
                ShowPositionInGrid(index);

                UpdateStopsOrder();

                ShowDataForCurrentStop();

                SetControlStatus();

                _bChanged = true;
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnDelete_Click(object sender, EventArgs e) {
            try {
                int index = GetCurrentIndex();
                if (!IsIndexValid(index)) {
                    return;
                }

                // The stop and its grid row are removed at the same index to keep rows and _vStops
                // aligned. The grid then moves the current row to a neighbor, and
                // ShowDataForCurrentStop loads that stop, or the defaults when the list is now
                // empty.
                _vStops.RemoveAt(index);
                _gridStops.Rows.RemoveAt(index);

                UpdateStopsOrder();

                ShowDataForCurrentStop();

                SetControlStatus();

                _bChanged = true;
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnMoveUp_Click(object sender, EventArgs e) {
            try {
                int index = GetCurrentIndex();
                if (index > 0) {
                    // Just swap color...
                    SimpleColor color = _vStops[index].Color;
                    _vStops[index].Color = _vStops[index - 1].Color;
                    _vStops[index - 1].Color = color;

                    // Selection follows the moved color, while each row keeps its position value.
                    SetCurrentRow(index - 1);

                    // Invalidating the whole grid repaints both swapped color cells.
                    _gridStops.Invalidate();

                    _bChanged = true;
                }

                SetControlStatus();
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnMoveDown_Click(object sender, EventArgs e) {
            try {
                int index = GetCurrentIndex();
                if (index < _vStops.Count - 1) {
                    // Just swap color...
                    SimpleColor color = _vStops[index].Color;
                    _vStops[index].Color = _vStops[index + 1].Color;
                    _vStops[index + 1].Color = color;

                    SetCurrentRow(index + 1);

                    _gridStops.Invalidate();
                    
                    _bChanged = true;
                }
                SetControlStatus();
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnSort_Click(object sender, EventArgs e) {
            try {
                // Only _vStops is reordered; the grid rows stay in place, so the positions are
                // rewritten and the colors repainted by row index. The current row keeps its
                // index, so the editor reloads whichever stop now sits there.
                _vStops.Sort(GradientColorStop.CompareGradientStop);
                UpdatePositionsInGrid();
                UpdateStopsOrder();
                _gridStops.Invalidate();
                ShowDataForCurrentStop();

                SetControlStatus();
            } catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }
        #endregion Events for buttons

        protected override void Dispose(bool disposing) {
            // Disposes the designer component container along with the form.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The grid is read-only, single-select and full-row, and only code adds or removes its
        /// rows. The spinner's ValueChanged and both buttons' DataChanged events go to
        /// OnDataChanged. OK and Cancel close the dialog through their DialogResult values.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGradientStops));
            _panelButtons = new Panel();
            _panelToolbuttons = new Panel();
            _toolStrip = new ToolStrip();
            _btnAdd = new ToolStripButton();
            _btnDelete = new ToolStripButton();
            _btnMoveUp = new ToolStripButton();
            _btnMoveDown = new ToolStripButton();
            _btnSort = new ToolStripButton();
            _btnCancel = new Button();
            _btnOK = new Button();
            _panelMainCenter = new Panel();
            _gboxGradientStops = new GroupBox();
            _gridStops = new DataGridView();
            _colOrder = new DataGridViewTextBoxColumn();
            _colPosition = new DataGridViewTextBoxColumn();
            _colColor = new DataGridViewImageColumn();
            _gboxEditStops = new GroupBox();
            _spinPosition = new NumericUpDown();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            _btnColor = new SelectColorButton();
            _btnAlpha = new SelectAlphaButton();
            _panelMain = new Panel();
            _panelMainRight = new Panel();
            _panelTop = new Panel();
            _panelButtons.SuspendLayout();
            _panelToolbuttons.SuspendLayout();
            _toolStrip.SuspendLayout();
            _panelMainCenter.SuspendLayout();
            _gboxGradientStops.SuspendLayout();
            ((ISupportInitialize)_gridStops).BeginInit();
            _gboxEditStops.SuspendLayout();
            ((ISupportInitialize)_spinPosition).BeginInit();
            _panelMain.SuspendLayout();
            _panelMainRight.SuspendLayout();
            SuspendLayout();
            // 
            // _panelButtons
            // 
            resources.ApplyResources(_panelButtons, "_panelButtons");
            _panelButtons.Controls.Add(_panelToolbuttons);
            _panelButtons.Controls.Add(_btnCancel);
            _panelButtons.Controls.Add(_btnOK);
            _panelButtons.Name = "_panelButtons";
            // 
            // _panelToolbuttons
            // 
            resources.ApplyResources(_panelToolbuttons, "_panelToolbuttons");
            _panelToolbuttons.Controls.Add(_toolStrip);
            _panelToolbuttons.Name = "_panelToolbuttons";
            // 
            // _toolStrip
            // 
            resources.ApplyResources(_toolStrip, "_toolStrip");
            _toolStrip.BackColor = Color.Transparent;
            _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            _toolStrip.Items.AddRange(new ToolStripItem[] { _btnAdd, _btnDelete, _btnMoveUp, _btnMoveDown, _btnSort });
            _toolStrip.Name = "_toolStrip";
            // 
            // _btnAdd
            // 
            resources.ApplyResources(_btnAdd, "_btnAdd");
            _btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnAdd.Image = Properties.Resources.add;
            _btnAdd.Name = "_btnAdd";
            _btnAdd.Click += new EventHandler(_btnAdd_Click);
            // 
            // _btnDelete
            // 
            resources.ApplyResources(_btnDelete, "_btnDelete");
            _btnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnDelete.Image = Properties.Resources.delete;
            _btnDelete.Name = "_btnDelete";
            _btnDelete.Click += new EventHandler(_btnDelete_Click);
            // 
            // _btnMoveUp
            // 
            resources.ApplyResources(_btnMoveUp, "_btnMoveUp");
            _btnMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnMoveUp.Image = Properties.Resources.arrow_up_green;
            _btnMoveUp.Name = "_btnMoveUp";
            _btnMoveUp.Click += new EventHandler(_btnMoveUp_Click);
            // 
            // _btnMoveDown
            // 
            resources.ApplyResources(_btnMoveDown, "_btnMoveDown");
            _btnMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnMoveDown.Image = Properties.Resources.arrow_down_green;
            _btnMoveDown.Name = "_btnMoveDown";
            _btnMoveDown.Click += new EventHandler(_btnMoveDown_Click);
            // 
            // _btnSort
            // 
            resources.ApplyResources(_btnSort, "_btnSort");
            _btnSort.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnSort.Image = Properties.Resources.sort_ascending;
            _btnSort.Name = "_btnSort";
            _btnSort.Click += new EventHandler(_btnSort_Click);
            // 
            // _btnCancel
            // 
            resources.ApplyResources(_btnCancel, "_btnCancel");
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Name = "_btnCancel";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(_btnOK, "_btnOK");
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Name = "_btnOK";
            _btnOK.UseVisualStyleBackColor = true;
            // 
            // _panelMainCenter
            // 
            resources.ApplyResources(_panelMainCenter, "_panelMainCenter");
            _panelMainCenter.Controls.Add(_gboxGradientStops);
            _panelMainCenter.Name = "_panelMainCenter";
            // 
            // _gboxGradientStops
            // 
            resources.ApplyResources(_gboxGradientStops, "_gboxGradientStops");
            _gboxGradientStops.Controls.Add(_gridStops);
            _gboxGradientStops.Name = "_gboxGradientStops";
            _gboxGradientStops.TabStop = false;
            // 
            // _gridStops
            // 
            resources.ApplyResources(_gridStops, "_gridStops");
            _gridStops.AllowUserToAddRows = false;
            _gridStops.AllowUserToDeleteRows = false;
            _gridStops.AllowUserToResizeColumns = false;
            _gridStops.AllowUserToResizeRows = false;
            _gridStops.BackgroundColor = SystemColors.ControlLightLight;
            _gridStops.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _gridStops.Columns.AddRange(new DataGridViewColumn[] { _colOrder, _colPosition, _colColor });
            _gridStops.MultiSelect = false;
            _gridStops.Name = "_gridStops";
            _gridStops.ReadOnly = true;
            _gridStops.RowHeadersVisible = false;
            _gridStops.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _gridStops.CellPainting += new DataGridViewCellPaintingEventHandler(_gridStops_CellPainting);
            _gridStops.CurrentCellChanged += new EventHandler(_gridStops_CurrentCellChanged);
            // 
            // _colOrder
            // 
            resources.ApplyResources(_colOrder, "_colOrder");
            _colOrder.Name = "_colOrder";
            _colOrder.ReadOnly = true;
            // 
            // _colPosition
            // 
            resources.ApplyResources(_colPosition, "_colPosition");
            _colPosition.Name = "_colPosition";
            _colPosition.ReadOnly = true;
            // 
            // _colColor
            // 
            resources.ApplyResources(_colColor, "_colColor");
            _colColor.Name = "_colColor";
            _colColor.ReadOnly = true;
            // 
            // _gboxEditStops
            // 
            resources.ApplyResources(_gboxEditStops, "_gboxEditStops");
            _gboxEditStops.Controls.Add(_spinPosition);
            _gboxEditStops.Controls.Add(label3);
            _gboxEditStops.Controls.Add(label2);
            _gboxEditStops.Controls.Add(label1);
            _gboxEditStops.Controls.Add(_btnColor);
            _gboxEditStops.Controls.Add(_btnAlpha);
            _gboxEditStops.Name = "_gboxEditStops";
            _gboxEditStops.TabStop = false;
            // 
            // _spinPosition
            // 
            resources.ApplyResources(_spinPosition, "_spinPosition");
            _spinPosition.DecimalPlaces = 2;
            _spinPosition.Name = "_spinPosition";
            _spinPosition.ValueChanged += new EventHandler(OnDataChanged);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // _btnColor
            // 
            resources.ApplyResources(_btnColor, "_btnColor");
            _btnColor.Arrow = RibbonMenuButton.EArrow.ToDown;
            _btnColor.BackColor = Color.Transparent;
            _btnColor.ColorBarHeight = 13;
            _btnColor.ColorBarLeft = 4;
            _btnColor.ColorBarTop = 4;
            _btnColor.ColorBarWidth = 15;
            _btnColor.ColorBase = Color.FromArgb(186, 209, 240);
            _btnColor.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            _btnColor.ColorOn = Color.FromArgb(255, 214, 78);
            _btnColor.ColorOnStroke = Color.FromArgb(196, 177, 118);
            _btnColor.ColorPress = Color.FromArgb(255, 128, 0);
            _btnColor.ColorPressStroke = Color.FromArgb(128, 64, 0);
            _btnColor.CurrentColor = Color.Black;
            _btnColor.FadingSpeed = 35;
            _btnColor.FlatAppearance.BorderSize = 0;
            _btnColor.GroupPos = RibbonMenuButton.EGroupPos.None;
            _btnColor.HasColor = true;
            _btnColor.HasNoColorOption = false;
            _btnColor.ImageLocation = RibbonMenuButton.EImageLocation.Left;
            _btnColor.ImageOffsetX = 4;
            _btnColor.ImageOffsetY = -1;
            _btnColor.IsPressed = false;
            _btnColor.KeepPress = false;
            _btnColor.MaxImageSize = new Point(0, 0);
            _btnColor.MenuPos = new Point(0, 0);
            _btnColor.Name = "_btnColor";
            _btnColor.NoColorOptionCaption = "No Color";
            _btnColor.Radius = 6;
            _btnColor.ShowBase = RibbonMenuButton.EShowbase.Yes;
            _btnColor.SplitButton = RibbonMenuButton.ESplitbutton.Yes;
            _btnColor.SplitDistance = 13;
            _btnColor.Title = "";
            _btnColor.UseVisualStyleBackColor = true;
            _btnColor.DataChanged += new EventHandler(OnDataChanged);
            // 
            // _btnAlpha
            // 
            resources.ApplyResources(_btnAlpha, "_btnAlpha");
            _btnAlpha.AlphaValue = 255;
            _btnAlpha.Arrow = RibbonMenuButton.EArrow.ToDown;
            _btnAlpha.BackColor = Color.Transparent;
            _btnAlpha.ColorBase = Color.FromArgb(186, 209, 240);
            _btnAlpha.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            _btnAlpha.ColorOn = Color.FromArgb(255, 214, 78);
            _btnAlpha.ColorOnStroke = Color.FromArgb(196, 177, 118);
            _btnAlpha.ColorPress = Color.FromArgb(255, 128, 0);
            _btnAlpha.ColorPressStroke = Color.FromArgb(128, 64, 0);
            _btnAlpha.FadingSpeed = 35;
            _btnAlpha.FlatAppearance.BorderSize = 0;
            _btnAlpha.GroupPos = RibbonMenuButton.EGroupPos.None;
            _btnAlpha.Image = Properties.Resources.table_cell;
            _btnAlpha.ImageLocation = RibbonMenuButton.EImageLocation.Left;
            _btnAlpha.ImageOffsetX = 3;
            _btnAlpha.ImageOffsetY = 0;
            _btnAlpha.IsPressed = false;
            _btnAlpha.KeepPress = false;
            _btnAlpha.MaxImageSize = new Point(0, 0);
            _btnAlpha.MenuPos = new Point(0, 0);
            _btnAlpha.Name = "_btnAlpha";
            _btnAlpha.Radius = 6;
            _btnAlpha.ShowBase = RibbonMenuButton.EShowbase.Yes;
            _btnAlpha.SplitButton = RibbonMenuButton.ESplitbutton.Yes;
            _btnAlpha.SplitDistance = 13;
            _btnAlpha.Title = "";
            _btnAlpha.UseVisualStyleBackColor = true;
            _btnAlpha.DataChanged += new EventHandler(OnDataChanged);
            // 
            // _panelMain
            // 
            resources.ApplyResources(_panelMain, "_panelMain");
            _panelMain.Controls.Add(_panelMainCenter);
            _panelMain.Controls.Add(_panelMainRight);
            _panelMain.Name = "_panelMain";
            // 
            // _panelMainRight
            // 
            resources.ApplyResources(_panelMainRight, "_panelMainRight");
            _panelMainRight.Controls.Add(_gboxEditStops);
            _panelMainRight.Name = "_panelMainRight";
            // 
            // _panelTop
            // 
            resources.ApplyResources(_panelTop, "_panelTop");
            _panelTop.Name = "_panelTop";
            // 
            // FormGradientStops
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _btnCancel;
            Controls.Add(_panelMain);
            Controls.Add(_panelButtons);
            Controls.Add(_panelTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormGradientStops";
            Load += new EventHandler(FormGradientStops_Load);
            Resize += new EventHandler(FormGradientStops_Resize);
            _panelButtons.ResumeLayout(false);
            _panelToolbuttons.ResumeLayout(false);
            _panelToolbuttons.PerformLayout();
            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            _panelMainCenter.ResumeLayout(false);
            _gboxGradientStops.ResumeLayout(false);
            ((ISupportInitialize)_gridStops).EndInit();
            _gboxEditStops.ResumeLayout(false);
            ((ISupportInitialize)_spinPosition).EndInit();
            _panelMain.ResumeLayout(false);
            _panelMainRight.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

    }
}
