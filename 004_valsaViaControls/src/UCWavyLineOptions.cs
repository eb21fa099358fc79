/*
 * Edits wavy-line settings through four spin boxes and a check box. SetData copies a settings
 * object into the controls, and GetData writes the controls back into an object the caller
 * supplies; both ignore null. Every control's change event runs OnValueChanged, which raises
 * DataChanged only for user edits, so a host can redraw on input without its own SetData calls
 * raising the event.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Options of a wavy line: number of ridges, wave height, vertical flip and the offsets kept
    /// straight at the start and end point. Whether a wave is used and its pattern are chosen by
    /// the host (FormWavyLine, FormSplitShape, FormJaggedEdgeWave), so GetData leaves them as
    /// they are.
    /// </summary>
    public class UCWavyLineOptions : UserControl
    {
        public event EventHandler DataChanged;

        /// <summary>
        /// This is set while code fills the controls (SetData and InitializeComponent), so their
        /// change events don't raise DataChanged.
        /// </summary>
        private bool _changedByCode;

        public UCWavyLineOptions()
        {
            InitializeComponent();
        }

        public void SetData(WavyLineSettings data)
        {
            if (data == null)
                return;

            // The previous value is restored instead of cleared, so a call nested inside another
            // code-driven update keeps the flag set.
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                _spinRidges.Value = UtilUI.ClampToRange(_spinRidges, data.Ridges);
                _spinHeight.Value = UtilUI.ClampToRange(_spinHeight, data.Height);
                _cboxVerticalFlip.Checked = data.VerticalFlip;
                _spinOffsetStart.Value = UtilUI.ClampToRange(_spinOffsetStart, data.OffsetAtStartPoint);
                _spinOffsetEnd.Value = UtilUI.ClampToRange(_spinOffsetEnd, data.OffsetAtEndPoint);
            }
            finally
            {
                _changedByCode = old;
            }
        }

        public void GetData(WavyLineSettings data)
        {
            if (data == null)
                return;

            // The ridge box has no decimal places, so this cast loses nothing.
            data.Ridges = (int)_spinRidges.Value;
            data.Height = (double)_spinHeight.Value;
            data.VerticalFlip = _cboxVerticalFlip.Checked;
            data.OffsetAtStartPoint = (double)_spinOffsetStart.Value;
            data.OffsetAtEndPoint = (double)_spinOffsetEnd.Value;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;
            try
            {
                if (DataChanged != null)
                    DataChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // An exception from a DataChanged handler is shown rather than escaping the
                // control's event.
                LogHelper.ShowError(ex);
            }
        }

        #region designer

        private Label _lblRidges;
        private NumericUpDown _spinRidges;
        private Label _lblHeight;
        private NumericUpDown _spinHeight;
        private CheckBox _cboxVerticalFlip;
        private Label _lblOffsetStart;
        private NumericUpDown _spinOffsetStart;
        private Label _lblOffsetEnd;
        private NumericUpDown _spinOffsetEnd;

        private void InitializeComponent()
        {
            this._lblRidges = new System.Windows.Forms.Label();
            this._spinRidges = new System.Windows.Forms.NumericUpDown();
            this._lblHeight = new System.Windows.Forms.Label();
            this._spinHeight = new System.Windows.Forms.NumericUpDown();
            this._cboxVerticalFlip = new System.Windows.Forms.CheckBox();
            this._lblOffsetStart = new System.Windows.Forms.Label();
            this._spinOffsetStart = new System.Windows.Forms.NumericUpDown();
            this._lblOffsetEnd = new System.Windows.Forms.Label();
            this._spinOffsetEnd = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this._spinRidges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetEnd)).BeginInit();
            this.SuspendLayout();
            _changedByCode = true;
            // 
            // _lblRidges / _spinRidges: number of wave ridges
            // 
            this._lblRidges.AutoSize = true;
            this._lblRidges.Location = new System.Drawing.Point(8, 12);
            this._lblRidges.Name = "_lblRidges";
            this._lblRidges.Text = Properties.Resources.UCWavyLineOptions_Ridges;
            this._spinRidges.Location = new System.Drawing.Point(130, 9);
            this._spinRidges.Minimum = 1;
            this._spinRidges.Maximum = 1000;
            this._spinRidges.Name = "_spinRidges";
            this._spinRidges.Size = new System.Drawing.Size(70, 20);
            this._spinRidges.Value = WavyLineSettings.DefaultRidgeNumbers;
            this._spinRidges.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblHeight / _spinHeight: wave height
            // 
            this._lblHeight.AutoSize = true;
            this._lblHeight.Location = new System.Drawing.Point(8, 40);
            this._lblHeight.Name = "_lblHeight";
            this._lblHeight.Text = Properties.Resources.UCWavyLineOptions_Height;
            this._spinHeight.DecimalPlaces = 1;
            this._spinHeight.Location = new System.Drawing.Point(130, 37);
            this._spinHeight.Maximum = 10000;
            this._spinHeight.Name = "_spinHeight";
            this._spinHeight.Size = new System.Drawing.Size(70, 20);
            this._spinHeight.Value = (decimal)WavyLineSettings.DefaultWaveHeight;
            this._spinHeight.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _cboxVerticalFlip
            // 
            this._cboxVerticalFlip.AutoSize = true;
            this._cboxVerticalFlip.Location = new System.Drawing.Point(10, 65);
            this._cboxVerticalFlip.Name = "_cboxVerticalFlip";
            this._cboxVerticalFlip.Text = Properties.Resources.UCWavyLineOptions_FlipVertically;
            this._cboxVerticalFlip.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblOffsetStart / _spinOffsetStart: straight part at the start point
            // 
            this._lblOffsetStart.AutoSize = true;
            this._lblOffsetStart.Location = new System.Drawing.Point(8, 96);
            this._lblOffsetStart.Name = "_lblOffsetStart";
            this._lblOffsetStart.Text = Properties.Resources.UCWavyLineOptions_OffsetStart;
            this._spinOffsetStart.DecimalPlaces = 1;
            this._spinOffsetStart.Location = new System.Drawing.Point(130, 93);
            this._spinOffsetStart.Maximum = 10000;
            this._spinOffsetStart.Name = "_spinOffsetStart";
            this._spinOffsetStart.Size = new System.Drawing.Size(70, 20);
            this._spinOffsetStart.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // _lblOffsetEnd / _spinOffsetEnd: straight part at the end point
            // 
            this._lblOffsetEnd.AutoSize = true;
            this._lblOffsetEnd.Location = new System.Drawing.Point(8, 124);
            this._lblOffsetEnd.Name = "_lblOffsetEnd";
            this._lblOffsetEnd.Text = Properties.Resources.UCWavyLineOptions_OffsetEnd;
            this._spinOffsetEnd.DecimalPlaces = 1;
            this._spinOffsetEnd.Location = new System.Drawing.Point(130, 121);
            this._spinOffsetEnd.Maximum = 10000;
            this._spinOffsetEnd.Name = "_spinOffsetEnd";
            this._spinOffsetEnd.Size = new System.Drawing.Size(70, 20);
            this._spinOffsetEnd.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // UCWavyLineOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblRidges);
            this.Controls.Add(this._spinRidges);
            this.Controls.Add(this._lblHeight);
            this.Controls.Add(this._spinHeight);
            this.Controls.Add(this._cboxVerticalFlip);
            this.Controls.Add(this._lblOffsetStart);
            this.Controls.Add(this._spinOffsetStart);
            this.Controls.Add(this._lblOffsetEnd);
            this.Controls.Add(this._spinOffsetEnd);
            this.Name = "UCWavyLineOptions";
            this.Size = new System.Drawing.Size(210, 150);
            ((System.ComponentModel.ISupportInitialize)(this._spinRidges)).EndInit();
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
