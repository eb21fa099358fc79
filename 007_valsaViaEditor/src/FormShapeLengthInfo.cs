/*
 * Dialog that lists each segment length and the total length of a measurement, after converting
 * them from pixels into the unit named by the image scale info. The caller builds it with the
 * settings and calls SetData, which copies the measurement, converts it, picks the unit symbol and
 * rebuilds the bound segment list. On Load the length column gets its number format and the total
 * label is filled. UpdateUI reads only _data, so if SetData runs after Load, the total stays stale
 * until UpdateUI is called again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public partial class FormShapeLengthInfo : Form, ISupportLayoutPersist
    {
        private int ColIndex;
        /// <summary>
        /// Column positions follow the designer order: index 0, length 1, unit 2.
        /// </summary>
        private int ColLength = 1;
        private int ColUnit = 2;

        private LengthMeasurement _data;
        private LengthUnitSettings _unitSettings;
        private GeneralSettings _generalSettings;
        private ImageLengthScaleInfo _scaleInfo;
        private BindingList<SegmentLengthInfo> _segments;
        private string _unitSymbol;

        public FormShapeLengthInfo(LengthUnitSettings unitSettings, GeneralSettings generalSettings, ImageLengthScaleInfo scaleInfo)
        {
            InitializeComponent();
            this._unitSettings = unitSettings;
            this._generalSettings = generalSettings;
            this._scaleInfo = scaleInfo;
            _data = new LengthMeasurement();
            _segments = new BindingList<SegmentLengthInfo>();
            // Replaces the designer's BindingSource. Rows now follow _segments directly, and the
            // designer columns pick their values by DataPropertyName.
            _gridSegments.DataSource = _segments;
            _unitSymbol = string.Empty;
        }

        public void SetData(LengthMeasurement data)
        {
            // Conversion acts on this form's own _data instance, not on the caller's object.
            _data.CopyFrom(data);
            LengthMeasurementHelper.ConvertPixelsToUnits(_data, _scaleInfo);

            LengthUnit unit = _unitSettings.SearchUnitByID(_scaleInfo.UnitID);
            // If no unit matches, the earlier symbol stays, which is empty at first.
            if (unit != null)
                _unitSymbol = ((MeasurementUnit)unit).Symbol;

            UpdateSegments();
        }

        public void UpdateUI()
        {
            _lblTotalLength.Text = UnitValueDisplayer.ConstructDistTextWithUnitName(_data.TotalLength, _unitSymbol);
        }

        private void UpdateSegments()
        {
            _segments.Clear();
            int idx = 0;
            foreach (double i in _data)
            {
                double n = Convert.ToDouble(i);
                var info = new SegmentLengthInfo();
                // Numbering starts at 1, so three segments get 1, 2 and 3.
                info.Index = idx += 1;
                info.Length = n;
                info.Unit = _unitSymbol;
                _segments.Add(info);
            }
        }

        private void SetDisplayFormat()
        {
            // Overrides the designer's fixed N3 format with the configured distance precision.
            string fmt = UtilFormatedText.GetDecimalFormatter(_generalSettings.DistancePrecision);
            _gridSegments.Columns[ColLength].DefaultCellStyle.Format = fmt;
        }
        #region Event handlers
        private void FormShapeLengthInfo_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnClose });
                SetDisplayFormat();
                UpdateUI();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void FormShapeLengthInfo_Resize(object sender, EventArgs e)
        {
            try
            {
                // Centering is repeated here because a resize changes the panel width.
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnClose });
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }
        #endregion
    }
}
