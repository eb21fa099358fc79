/*
 * Edits the options of an irregular line held in an IrregularLineSettings object. SetData fills
 * the controls from it, GetData writes them back, and each user edit raises DataChanged through
 * OnValueChanged. While code fills the controls, _changedByCode is true and OnValueChanged returns
 * at once. The height spin box is enabled only while automatic height is unchecked.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Options of an irregular line: automatic or fixed height, vertical and horizontal flip and
    /// the offsets kept straight at the start and end point. The fixed height can be entered only
    /// while automatic height is off.
    /// </summary>
    public class UCIrregularLineOptions : UserControl
    {
        /// <summary>
        /// Raised after each user edit of any control, with this control as sender; the new values
        /// have to be read with GetData.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// True while code writes into the controls; OnValueChanged then neither updates the
        /// enabled state nor raises DataChanged.
        /// </summary>
        private bool _changedByCode;

        public UCIrregularLineOptions()
        {
            InitializeComponent();
        }

        public void SetData(IrregularLineSettings data)
        {
            if (data == null)
                return;

            // The previous flag is restored in finally, so a nested call keeps the caller's value
            // and an exception cannot leave events switched off.
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                _cboxAutoHeight.Checked = data.AutoHeight;
                // NumericUpDown throws when Value is set outside Minimum to Maximum (0 to 10000
                // here), so the stored value is first passed through UtilUI.ClampToRange with the
                // spin box.
                _spinHeight.Value = UtilUI.ClampToRange(_spinHeight, data.Height);
                _cboxVerticalFlip.Checked = data.VerticalFlip;
                _cboxHorizontalFlip.Checked = data.HorizontalFlip;
                _spinOffsetStart.Value = UtilUI.ClampToRange(_spinOffsetStart, data.OffsetAtStartPoint);
                _spinOffsetEnd.Value = UtilUI.ClampToRange(_spinOffsetEnd, data.OffsetAtEndPoint);
                // Called directly because OnValueChanged returns early during this method, so the
                // height box would otherwise keep its old enabled state.
                SetControlStatus();
            }
            finally
            {
                _changedByCode = old;
            }
        }

        public void GetData(IrregularLineSettings data)
        {
            if (data == null)
                return;

            data.AutoHeight = _cboxAutoHeight.Checked;
            data.Height = (double)_spinHeight.Value;
            data.VerticalFlip = _cboxVerticalFlip.Checked;
            data.HorizontalFlip = _cboxHorizontalFlip.Checked;
            data.OffsetAtStartPoint = (double)_spinOffsetStart.Value;
            data.OffsetAtEndPoint = (double)_spinOffsetEnd.Value;
        }

        private void SetControlStatus()
        {
            _spinHeight.Enabled = !_cboxAutoHeight.Checked;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;
            try
            {
                SetControlStatus();
                if (DataChanged != null)
                    DataChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region designer

        private CheckBox _cboxAutoHeight;
        private Label _lblHeight;
        private NumericUpDown _spinHeight;
        private CheckBox _cboxVerticalFlip;
        private CheckBox _cboxHorizontalFlip;
        private Label _lblOffsetStart;
        private NumericUpDown _spinOffsetStart;
        private Label _lblOffsetEnd;
        private NumericUpDown _spinOffsetEnd;

        /// <summary>
        /// _changedByCode stays true while initial values are set, and _spinHeight starts disabled
        /// to match the checked automatic height.
        /// </summary>
        private void InitializeComponent()
        {
            this._cboxAutoHeight = new System.Windows.Forms.CheckBox();
            this._lblHeight = new System.Windows.Forms.Label();
            this._spinHeight = new System.Windows.Forms.NumericUpDown();
            this._cboxVerticalFlip = new System.Windows.Forms.CheckBox();
            this._cboxHorizontalFlip = new System.Windows.Forms.CheckBox();
            this._lblOffsetStart = new System.Windows.Forms.Label();
            this._spinOffsetStart = new System.Windows.Forms.NumericUpDown();
            this._lblOffsetEnd = new System.Windows.Forms.Label();
            this._spinOffsetEnd = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetEnd)).BeginInit();
            this.SuspendLayout();
            _changedByCode = true;
            // 
            // _cboxAutoHeight
            // 
            this._cboxAutoHeight.AutoSize = true;
            this._cboxAutoHeight.Checked = true;
            this._cboxAutoHeight.Location = new System.Drawing.Point(10, 9);
            this._cboxAutoHeight.Name = "_cboxAutoHeight";
            this._cboxAutoHeight.Text = Properties.Resources.UCIrregularLineOptions_AutoHeight;
            this._cboxAutoHeight.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblHeight / _spinHeight: fixed height
            // 
            this._lblHeight.AutoSize = true;
            this._lblHeight.Location = new System.Drawing.Point(8, 38);
            this._lblHeight.Name = "_lblHeight";
            this._lblHeight.Text = Properties.Resources.UCIrregularLineOptions_Height;
            this._spinHeight.DecimalPlaces = 1;
            this._spinHeight.Enabled = false;
            this._spinHeight.Location = new System.Drawing.Point(130, 35);
            this._spinHeight.Maximum = 10000;
            this._spinHeight.Name = "_spinHeight";
            this._spinHeight.Size = new System.Drawing.Size(70, 20);
            this._spinHeight.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _cboxVerticalFlip
            // 
            this._cboxVerticalFlip.AutoSize = true;
            this._cboxVerticalFlip.Location = new System.Drawing.Point(10, 63);
            this._cboxVerticalFlip.Name = "_cboxVerticalFlip";
            this._cboxVerticalFlip.Text = Properties.Resources.UCIrregularLineOptions_FlipVertically;
            this._cboxVerticalFlip.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _cboxHorizontalFlip
            // 
            this._cboxHorizontalFlip.AutoSize = true;
            this._cboxHorizontalFlip.Location = new System.Drawing.Point(10, 87);
            this._cboxHorizontalFlip.Name = "_cboxHorizontalFlip";
            this._cboxHorizontalFlip.Text = Properties.Resources.UCIrregularLineOptions_FlipHorizontally;
            this._cboxHorizontalFlip.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblOffsetStart / _spinOffsetStart: straight part at the start point
            // 
            this._lblOffsetStart.AutoSize = true;
            this._lblOffsetStart.Location = new System.Drawing.Point(8, 118);
            this._lblOffsetStart.Name = "_lblOffsetStart";
            this._lblOffsetStart.Text = Properties.Resources.UCIrregularLineOptions_OffsetStart;
            this._spinOffsetStart.DecimalPlaces = 1;
            this._spinOffsetStart.Location = new System.Drawing.Point(130, 115);
            this._spinOffsetStart.Maximum = 10000;
            this._spinOffsetStart.Name = "_spinOffsetStart";
            this._spinOffsetStart.Size = new System.Drawing.Size(70, 20);
            this._spinOffsetStart.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblOffsetEnd / _spinOffsetEnd: straight part at the end point
            // 
            this._lblOffsetEnd.AutoSize = true;
            this._lblOffsetEnd.Location = new System.Drawing.Point(8, 146);
            this._lblOffsetEnd.Name = "_lblOffsetEnd";
            this._lblOffsetEnd.Text = Properties.Resources.UCIrregularLineOptions_OffsetEnd;
            this._spinOffsetEnd.DecimalPlaces = 1;
            this._spinOffsetEnd.Location = new System.Drawing.Point(130, 143);
            this._spinOffsetEnd.Maximum = 10000;
            this._spinOffsetEnd.Name = "_spinOffsetEnd";
            this._spinOffsetEnd.Size = new System.Drawing.Size(70, 20);
            this._spinOffsetEnd.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // UCIrregularLineOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cboxAutoHeight);
            this.Controls.Add(this._lblHeight);
            this.Controls.Add(this._spinHeight);
            this.Controls.Add(this._cboxVerticalFlip);
            this.Controls.Add(this._cboxHorizontalFlip);
            this.Controls.Add(this._lblOffsetStart);
            this.Controls.Add(this._spinOffsetStart);
            this.Controls.Add(this._lblOffsetEnd);
            this.Controls.Add(this._spinOffsetEnd);
            this.Name = "UCIrregularLineOptions";
            this.Size = new System.Drawing.Size(210, 172);
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetEnd)).EndInit();
            _changedByCode = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
