/*
 * Shows a dialog that reports one shape's length and area, converted from pixels into the unit of
 * the image's scale. The caller passes the settings and scale to the constructor, hands over the
 * shape with SetShape, and may set PreferredPage and AllowKeepShapeOption. All of these must be
 * set before the form loads, because the Load handler reads them once. On load the handler sets
 * the length column's number format, fills the segment grid, total label and area box for
 * whichever measurements the shape supports, then hides unsupported tabs and selects the preferred
 * one. After the dialog closes, KeepShape reports the checkbox state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class FormShapeMeasurement : Form, ISupportLayoutPersist
    {
        public enum MeasurementPageType
        {
            Length,
            Area,
        }

        private int ColIndex = 0;
        /// <summary>
        /// Selects the length column, the second one added in InitializeComponent.
        /// </summary>
        private int ColLength = 1;
        private int ColUnit = 2;

        private LengthUnitSettings _unitSettings;
        private GeneralSettings _generalSettings;
        private ImageLengthScaleInfo _scaleInfo;
        /// <summary>
        /// Rows for the segment grid. The grid binds to this list directly, so clearing it or
        /// adding items updates the grid.
        /// </summary>
        private BindingList<SegmentLengthInfo> _segments;
        /// <summary>
        /// Symbol shown after each length; it stays empty when the scale's unit ID matches no unit.
        /// </summary>
        private string _unitSymbol;
        private IShape _shape;

        private TabPageController _tabPageController;

        private MeasurementPageType _preferredPage = MeasurementPageType.Length;
        private bool _allowKeepShapeOption = false;

        public FormShapeMeasurement(LengthUnitSettings unitSettings, GeneralSettings generalSettings, ImageLengthScaleInfo scaleInfo)
        {
            InitializeComponent();

            this._tabPageController = new TabPageController(this._tabMeasurement);
            this._unitSettings = unitSettings;
            this._generalSettings = generalSettings;
            this._scaleInfo = scaleInfo;
            _segments = new BindingList<SegmentLengthInfo>();
            // This replaces the binding source assigned in InitializeComponent. Column
            // auto-generation is off, so the three columns bind by their Index, Length and Unit
            // property names.
            _gridSegments.DataSource = _segments;

            _unitSymbol = string.Empty;
        }

        public void SetShape(IShape shape)
        {
            this._shape = shape;
        }

        /// <summary>
        /// A measurement is filled in only when the shape supports it, so a shape with length only
        /// leaves the area box as designed.
        /// </summary>
        public void UpdateUI()
        {
            if (ShapeTypeInfo.SupportLengthMeasurement(_shape))
            {
                this.UpdateLengthUI();
            }
            if (ShapeTypeInfo.SupportAreaMeasurement(_shape))
            {
                this.UpdateAreaUI();
            }
        }

        public MeasurementPageType PreferredPage
        {
            get { return _preferredPage; }
            set { _preferredPage = value; }
        }

        public bool KeepShape
        {
            // Reads the checkbox directly. The panel holding it is visible only if
            // AllowKeepShapeOption was true at load.
            get { return _cboxKeepShape.Checked; }
        }

        public bool AllowKeepShapeOption
        {
            get { return _allowKeepShapeOption; }
            set { _allowKeepShapeOption = value; }
        }

        #region Length

        private void UpdateLengthUI()
        {
            // The measurement is converted in place, so the segments and the total read afterwards
            // are already in the scale's unit.
            LengthMeasurement measurement = _shape.CalcLength();
            LengthMeasurementHelper.ConvertPixelsToUnits(measurement, _scaleInfo);

            // The symbol is looked up before UpdateSegments runs because each row copies it.
            LengthUnit unit = _unitSettings.SearchUnitByID(_scaleInfo.UnitID);
            if (null != unit)
            {
                this._unitSymbol = unit.Symbol;
            }

            this.UpdateSegments(measurement);
            string strTotalLength = UnitValueDisplayer.ConstructDistTextWithUnitName(measurement.TotalLength, this._unitSymbol);
            this._lblTotalLength.Text = string.Format(Editor.Properties.Resources.FormShapeMeasurement_Total, strTotalLength);
        }

        #endregion

        #region Area

        private void UpdateAreaUI()
        {
            double area = _shape.CalcArea();
            area = AreaMeasurementHelper.ConvertPixelsToUnits(area, _scaleInfo);

            _txtArea.Text = UnitValueDisplayer.ConstructAreaText(area);

            LengthUnit unit = _unitSettings.SearchUnitByID(_scaleInfo.UnitID);
            // Uses the unit's area symbol, or clears the label when no unit matches the scale's
            // unit ID.
            _lblAreaUnit.Text = (null == unit) ? string.Empty : unit.AreaSymbol;
        }

        #endregion

        /// <summary>
        /// Rebuilds all rows from scratch, numbered from 1 in the order the measurement yields its
        /// distances; three segments give indexes 1, 2 and 3. An empty measurement leaves the grid
        /// empty.
        /// </summary>
        private void UpdateSegments(LengthMeasurement measurement)
        {
            _segments.Clear();

            int nIndex = 0;
            foreach (double dist in measurement)
            {
                SegmentLengthInfo segLengthInfo = new SegmentLengthInfo();
                segLengthInfo.Index = ++nIndex;
                segLengthInfo.Length = dist;
                segLengthInfo.Unit = this._unitSymbol;

                _segments.Add(segLengthInfo);
            }
        }

        #region Control lay out and Control status

        /// <summary>
        /// Replaces the designer's N3 format on the length column with one built from the distance
        /// precision setting.
        /// </summary>
        private void SetDisplayFormat()
        {
            string strFormat = UtilFormatedText.GetDecimalFormatter(_generalSettings.DistancePrecision);
            _gridSegments.Columns[ColLength].DefaultCellStyle.Format = strFormat;
        }

        /// <summary>
        /// Hides the tabs for measurements the shape does not support before picking the preferred
        /// page.
        /// </summary>
        private void SetControlStatus()
        {
            this._tabPageController.SetTabPageVisible(this._tabPageLength, ShapeTypeInfo.SupportLengthMeasurement(this._shape));
            this._tabPageController.SetTabPageVisible(this._tabPageArea, ShapeTypeInfo.SupportAreaMeasurement(this._shape));
            this._pnlOptions.Visible = this._allowKeepShapeOption;
            this.SwitchToPreferredPage();
        }

        private void SwitchToPreferredPage()
        {
            TabPage page = null;

            switch (this._preferredPage)
            {
            case MeasurementPageType.Length:
                page = this._tabPageLength;
                break;
            case MeasurementPageType.Area:
                page = this._tabPageArea;
                break;
            }

            // If neither case matched, page is still null and the current tab is left as it is.
            if (null != page)
            {
                this._tabPageController.SetCurrentPage(page);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Order matters: the format is set before rows are added, and tab visibility is set after
        /// the values are filled. Any exception is shown through LogHelper instead of escaping the
        /// Load event.
        /// </summary>
        private void FormShapeLengthInfo_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, btnClose);

                this.SetDisplayFormat();
                this.UpdateUI();

                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Re-centres the close button in the bottom panel whenever the form changes size.
        /// </summary>
        private void FormShapeLengthInfo_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, btnClose);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; their text, sizes and positions come from the form's resources. The
        /// close button is both the cancel button and returns OK, so closing by the button or by
        /// Escape gives DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShapeMeasurement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this._cboxKeepShape = new System.Windows.Forms.CheckBox();
            this._lblTotalLength = new System.Windows.Forms.Label();
            this._lblSegments = new System.Windows.Forms.Label();
            this._gridSegments = new System.Windows.Forms.DataGridView();
            this.indexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lengthDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.segmentLengthInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._pnlLengthTop = new System.Windows.Forms.Panel();
            this._pnlLengthMain = new System.Windows.Forms.Panel();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._tabMeasurement = new System.Windows.Forms.TabControl();
            this._tabPageLength = new System.Windows.Forms.TabPage();
            this._pnlLengthBottom = new System.Windows.Forms.Panel();
            this._tabPageArea = new System.Windows.Forms.TabPage();
            this._lblAreaUnit = new System.Windows.Forms.Label();
            this._txtArea = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._pnlOptions = new System.Windows.Forms.Panel();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLengthInfoBindingSource)).BeginInit();
            this._pnlLengthTop.SuspendLayout();
            this._pnlLengthMain.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this._tabMeasurement.SuspendLayout();
            this._tabPageLength.SuspendLayout();
            this._pnlLengthBottom.SuspendLayout();
            this._tabPageArea.SuspendLayout();
            this._pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this.btnClose);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // _cboxKeepShape
            // 
            resources.ApplyResources(this._cboxKeepShape, "_cboxKeepShape");
            this._cboxKeepShape.Name = "_cboxKeepShape";
            this._cboxKeepShape.UseVisualStyleBackColor = true;
            // 
            // _lblTotalLength
            // 
            resources.ApplyResources(this._lblTotalLength, "_lblTotalLength");
            this._lblTotalLength.Name = "_lblTotalLength";
            // 
            // _lblSegments
            // 
            resources.ApplyResources(this._lblSegments, "_lblSegments");
            this._lblSegments.Name = "_lblSegments";
            // 
            // _gridSegments
            // 
            resources.ApplyResources(this._gridSegments, "_gridSegments");
            this._gridSegments.AllowUserToAddRows = false;
            this._gridSegments.AllowUserToDeleteRows = false;
            this._gridSegments.AllowUserToOrderColumns = true;
            this._gridSegments.AllowUserToResizeRows = false;
            this._gridSegments.AutoGenerateColumns = false;
            this._gridSegments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridSegments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexDataGridViewTextBoxColumn,
            this.lengthDataGridViewTextBoxColumn,
            this.unitDataGridViewTextBoxColumn});
            this._gridSegments.DataSource = this.segmentLengthInfoBindingSource;
            this._gridSegments.MultiSelect = false;
            this._gridSegments.Name = "_gridSegments";
            this._gridSegments.ReadOnly = true;
            this._gridSegments.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._gridSegments.RowHeadersVisible = false;
            // 
            // indexDataGridViewTextBoxColumn
            // 
            this.indexDataGridViewTextBoxColumn.DataPropertyName = "Index";
            resources.ApplyResources(this.indexDataGridViewTextBoxColumn, "indexDataGridViewTextBoxColumn");
            this.indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
            this.indexDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // lengthDataGridViewTextBoxColumn
            // 
            this.lengthDataGridViewTextBoxColumn.DataPropertyName = "Length";
            dataGridViewCellStyle1.Format = "N3";
            dataGridViewCellStyle1.NullValue = null;
            this.lengthDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.lengthDataGridViewTextBoxColumn, "lengthDataGridViewTextBoxColumn");
            this.lengthDataGridViewTextBoxColumn.Name = "lengthDataGridViewTextBoxColumn";
            this.lengthDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // unitDataGridViewTextBoxColumn
            // 
            this.unitDataGridViewTextBoxColumn.DataPropertyName = "Unit";
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn, "unitDataGridViewTextBoxColumn");
            this.unitDataGridViewTextBoxColumn.Name = "unitDataGridViewTextBoxColumn";
            this.unitDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // segmentLengthInfoBindingSource
            // 
            this.segmentLengthInfoBindingSource.DataSource = typeof(SegmentLengthInfo);
            // 
            // _pnlLengthTop
            // 
            resources.ApplyResources(this._pnlLengthTop, "_pnlLengthTop");
            this._pnlLengthTop.Controls.Add(this._lblSegments);
            this._pnlLengthTop.Name = "_pnlLengthTop";
            // 
            // _pnlLengthMain
            // 
            resources.ApplyResources(this._pnlLengthMain, "_pnlLengthMain");
            this._pnlLengthMain.Controls.Add(this._gridSegments);
            this._pnlLengthMain.Name = "_pnlLengthMain";
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._tabMeasurement);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _tabMeasurement
            // 
            resources.ApplyResources(this._tabMeasurement, "_tabMeasurement");
            this._tabMeasurement.Controls.Add(this._tabPageLength);
            this._tabMeasurement.Controls.Add(this._tabPageArea);
            this._tabMeasurement.Name = "_tabMeasurement";
            this._tabMeasurement.SelectedIndex = 0;
            // 
            // _tabPageLength
            // 
            resources.ApplyResources(this._tabPageLength, "_tabPageLength");
            this._tabPageLength.Controls.Add(this._pnlLengthMain);
            this._tabPageLength.Controls.Add(this._pnlLengthTop);
            this._tabPageLength.Controls.Add(this._pnlLengthBottom);
            this._tabPageLength.Name = "_tabPageLength";
            this._tabPageLength.UseVisualStyleBackColor = true;
            // 
            // _pnlLengthBottom
            // 
            resources.ApplyResources(this._pnlLengthBottom, "_pnlLengthBottom");
            this._pnlLengthBottom.Controls.Add(this._lblTotalLength);
            this._pnlLengthBottom.Name = "_pnlLengthBottom";
            // 
            // _tabPageArea
            // 
            resources.ApplyResources(this._tabPageArea, "_tabPageArea");
            this._tabPageArea.Controls.Add(this._lblAreaUnit);
            this._tabPageArea.Controls.Add(this._txtArea);
            this._tabPageArea.Controls.Add(this.label1);
            this._tabPageArea.Name = "_tabPageArea";
            this._tabPageArea.UseVisualStyleBackColor = true;
            // 
            // _lblAreaUnit
            // 
            resources.ApplyResources(this._lblAreaUnit, "_lblAreaUnit");
            this._lblAreaUnit.Name = "_lblAreaUnit";
            // 
            // _txtArea
            // 
            resources.ApplyResources(this._txtArea, "_txtArea");
            this._txtArea.Name = "_txtArea";
            this._txtArea.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _pnlOptions
            // 
            resources.ApplyResources(this._pnlOptions, "_pnlOptions");
            this._pnlOptions.Controls.Add(this._cboxKeepShape);
            this._pnlOptions.Name = "_pnlOptions";
            // 
            // FormShapeMeasurement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlOptions);
            this.Controls.Add(this._pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShapeMeasurement";
            this.Load += new System.EventHandler(this.FormShapeLengthInfo_Load);
            this.Resize += new System.EventHandler(this.FormShapeLengthInfo_Resize);
            this._pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLengthInfoBindingSource)).EndInit();
            this._pnlLengthTop.ResumeLayout(false);
            this._pnlLengthTop.PerformLayout();
            this._pnlLengthMain.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this._tabMeasurement.ResumeLayout(false);
            this._tabPageLength.ResumeLayout(false);
            this._pnlLengthBottom.ResumeLayout(false);
            this._pnlLengthBottom.PerformLayout();
            this._tabPageArea.ResumeLayout(false);
            this._tabPageArea.PerformLayout();
            this._pnlOptions.ResumeLayout(false);
            this._pnlOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label _lblSegments;
        private System.Windows.Forms.DataGridView _gridSegments;
        private System.Windows.Forms.Label _lblTotalLength;
        private System.Windows.Forms.Panel _pnlLengthTop;
        private System.Windows.Forms.Panel _pnlLengthMain;
        private System.Windows.Forms.BindingSource segmentLengthInfoBindingSource;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.TabControl _tabMeasurement;
        private System.Windows.Forms.TabPage _tabPageLength;
        private System.Windows.Forms.TabPage _tabPageArea;
        private System.Windows.Forms.Panel _pnlLengthBottom;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lengthDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label _lblAreaUnit;
        private System.Windows.Forms.TextBox _txtArea;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox _cboxKeepShape;
        private System.Windows.Forms.Panel _pnlOptions;

        #endregion
    }
}
