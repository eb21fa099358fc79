/*
 * Edits a dash pattern and a dash offset together as one user control. A DashPtnCtrl reaches the
 * pattern, which is stored in the drawing control, and also drives the scroll bar. The combo box
 * sets the interval count and holds the values 0 to 8 in steps of 2. The offset is kept in
 * _dashOffset and shown in a spin box. User edits reach OnValueChanged or
 * comboBoxIntervals_SelectedIndexChanged and leave as DataChanged, while drags leave as
 * TransientDataChanged. Code-driven updates set _updateByCode around their control writes, so the
 * handlers those writes trigger return without raising events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	/// <summary>
	/// 直线虚线样式设置控件。
	/// </summary>
	public class LineDashEditor : UserControl
	{
        // members

        private bool _updateByCode; // sometime set UI without firing event,
        /// <summary>
        /// Created in InitMember after InitializeComponent, so the designer-built drawing control
        /// and scroll bar already exist when it hooks them.
        /// </summary>
        private DashPtnCtrl _dashCtrl;
        private ComboDropList _comboIntervals;

        /// <summary>
        /// The offset value that GetData and DashOffset return; the spin box mirrors it through
        /// UpdateUI and feeds it back through CollectDataFromUI.
        /// </summary>
        double _dashOffset;

        // events

        public event EventHandler DataChanged;
        /// <summary>
        /// Raised on each step of a drag in the pattern control, with no offset collected and no
        /// control status update.
        /// </summary>
        public event EventHandler TransientDataChanged;

		// designer needed

		private System.ComponentModel.IContainer components = null;
        private HScrollBar sbarDashPattern;
        private ComboBox _comboBoxIntervals;
        private Label label3;
        private UCLineDash _ucLineDash;
		private System.Windows.Forms.Label labelDashOffset;
        private System.Windows.Forms.NumericUpDown _spinDashOffset;
        private System.Windows.Forms.Label labelPx;
        private Panel _pnlLegendItemSolid;
        private Panel _pnlLegendItemEmpty;
        private Label _lblLegendItemSolid;
        private Label _lblLegendItemEmpty;

		public LineDashEditor()
		{
			InitializeComponent();
            // Must follow InitializeComponent because it configures and wires the controls that
            // InitializeComponent creates.
            InitMember();
		}

        public void InitMember()
        {
            // The bounds are set before any value is pushed, because NumericUpDown rejects a Value
            // outside Minimum..Maximum. The same -1000..1000 range is passed to ClampDouble
            // wherever _dashOffset is assigned.
            _spinDashOffset.Minimum = -1000;
            _spinDashOffset.Maximum = 1000;

            // Overrides the designer's White so empty boxes match the LightGray legend panel.
            _ucLineDash.VoidColor = System.Drawing.Color.LightGray;

            _dashCtrl = new DashPtnCtrl();
            _dashCtrl.Init(_ucLineDash, sbarDashPattern);
            _dashCtrl.DashValueChanged += new System.EventHandler(OnValueChanged);
            _dashCtrl.DashTransientValueChanged += new System.EventHandler(OnTransientValueChanged);

            _comboIntervals = new ComboDropList();
            _comboIntervals.Init(_comboBoxIntervals);

            // Each item pairs the integer later read through CurrentItemInt with its display text.
            _comboIntervals.AddItem(0, "0");
            _comboIntervals.AddItem(2, "2");
            _comboIntervals.AddItem(4, "4");
            _comboIntervals.AddItem(6, "6");
            _comboIntervals.AddItem(8, "8");
        }

        private void comboBoxIntervals_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignores selection changes made while SetData or UpdateUI is writing the controls.
            if (_updateByCode)
                return;

            try
            {
                // Pushes the newly selected count into the pattern, then enables or disables the
                // pattern and offset controls to match.
                UpdateUI();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

		/// <summary>
		/// Shared by the spin box's ValueChanged and DashPtnCtrl.DashValueChanged. So scrolling and
		/// finished drags also re-read the offset and raise DataChanged.
		/// </summary>
		private void OnValueChanged(object sender, System.EventArgs e)
		{
		    // Spin box writes made inside UpdateUI arrive here with the flag set and are ignored.
		    if (_updateByCode) return;

			try
			{
                CollectDataFromUI();
                SetControlStatus();
                FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}


        private void OnTransientValueChanged(object sender, System.EventArgs e)
        {
            if (_updateByCode)
                return;

            try
            {
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The handle exists by Load, so SetControlStatus, which returns early without a handle,
        /// takes effect here for values set earlier.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
		{
			try
			{
                UpdateUI();
                SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

        /// <summary>
        /// Empties the pattern only; the combo selection and _dashOffset keep their values.
        /// </summary>
        public void Clear()
        {
            _dashCtrl.Clear();
            SetControlStatus();
        }

        /// <summary>
        /// 由外部调用设置编辑器的数据
        /// </summary>
        /// <param name="data">数据</param>
        public void SetData(DashDef data)
        {
            // A null definition leaves the editor unchanged.
            if (data != null)
            {
                SetData(data.Pattern, data.Offset);
            }
        }

        /// <summary>
        /// 由外部调用设置编辑器的数据
        /// </summary>
        /// <param name="dashPattern">虚线模式</param>
        /// <param name="dashOffset">偏移量</param>
        public void SetData(string dashPattern, double dashOffset)
        {
            // Saves the previous flag instead of resetting it to false afterwards, so a nested
            // call does not re-enable events for its caller.
            bool oldUpdate = this._updateByCode;
            _updateByCode = true; // stop fire event
            try
            {
                _dashCtrl.DashPatterns = dashPattern;
                // The pattern is set first so the combo follows the pattern's interval count.
                // UpdateUI below writes the combo value back into the pattern, so updating the
                // combo before UpdateUI keeps the new count instead of the old selection.
                this._comboIntervals.CurrentItemInt = _dashCtrl.DashIntervalNumber;

                this._dashOffset = dashOffset;
                UtilValueRange.ClampDouble(ref _dashOffset, -1000, 1000);

                this.UpdateUI();
                this.SetControlStatus();
            }
            finally
            {
                this._updateByCode = oldUpdate;
            }
        }

        /// <summary>
        /// 获得控键中的数据
        /// </summary>
        /// <param name="dashPattern">虚线模式</param>
        /// <param name="dashOffset">偏移量</param>
        public void GetData(out string dashPattern, out double dashOffset)
        {
            // Reads no control for the offset; it returns what the last OnValueChanged, SetData or
            // DashOffset stored.
            dashPattern = this._dashCtrl.DashPatterns;
            dashOffset = this._dashOffset;
        }

		private void UpdateUI()
		{
            bool oldUpdate = this._updateByCode;
            _updateByCode = true; // stop fire event
            try
            {
                _dashCtrl.DashIntervalNumber = this._comboIntervals.CurrentItemInt;
                // The decimal value goes into a NumericUpDown, which throws for values outside its
                // -1000..1000 bounds.
                this._spinDashOffset.Value = (decimal)this._dashOffset;
            }
            finally
            {
                this._updateByCode = oldUpdate;
            }
		}

		private void CollectDataFromUI()
		{
			this._dashOffset = (double)this._spinDashOffset.Value;
		}

        private void SetControlStatus()
        {
            // Without a handle nothing changes here; OnLoad repeats the call later.
            if (!this.IsHandleCreated)
                return;
            
            _dashCtrl.SetControlStatus();
            // The offset can be edited only while the pattern has intervals, matching the pattern
            // control's enabled state.
            this._spinDashOffset.Enabled = HasDash();
        }

        /// <summary>是否存在虚线</summary>
        private bool HasDash()
        {
            return _dashCtrl.DashIntervalNumber > 0;
        }

        private void FireEvent_DataChanged()
        {
            if (this.DataChanged != null)
            {
                EventArgs e = new System.EventArgs();
                this.DataChanged(this, e);
            }
        }

        private void FireEvent_TransientDataChanged()
        {
            if (this.TransientDataChanged != null)
            {
                EventArgs e = new System.EventArgs();
                this.TransientDataChanged(this, e);
            }
        }

        public string DashPatterns
        {
            get { return _dashCtrl.DashPatterns; } 
            // Unlike SetData, this setter does not set _updateByCode. If assigning CurrentItemInt
            // changes the combo selection, comboBoxIntervals_SelectedIndexChanged runs and raises
            // DataChanged.
            set { 
                _dashCtrl.DashPatterns = value;
                _comboIntervals.CurrentItemInt = _dashCtrl.DashIntervalNumber;
                SetControlStatus();
            }
        }

        /// <summary>虚线偏移量</summary>
        public double DashOffset
        {
            get { return _dashOffset; }
            set
            {
                _dashOffset = value;
                UtilValueRange.ClampDouble(ref _dashOffset, -1000, 1000);

                // UpdateUI suppresses the spin box handler, so setting DashOffset raises no
                // DataChanged.
                UpdateUI();
                SetControlStatus();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{				
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineDashEditor));
            this.sbarDashPattern = new System.Windows.Forms.HScrollBar();
            this._comboBoxIntervals = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelDashOffset = new System.Windows.Forms.Label();
            this._spinDashOffset = new System.Windows.Forms.NumericUpDown();
            this.labelPx = new System.Windows.Forms.Label();
            this._pnlLegendItemSolid = new System.Windows.Forms.Panel();
            this._pnlLegendItemEmpty = new System.Windows.Forms.Panel();
            this._lblLegendItemSolid = new System.Windows.Forms.Label();
            this._lblLegendItemEmpty = new System.Windows.Forms.Label();
            this._ucLineDash = new valsaVia.Controls.UCLineDash();
            ((System.ComponentModel.ISupportInitialize)(this._spinDashOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarDashPattern
            // 
            resources.ApplyResources(this.sbarDashPattern, "sbarDashPattern");
            this.sbarDashPattern.Name = "sbarDashPattern";
            // 
            // _comboBoxIntervals
            // 
            resources.ApplyResources(this._comboBoxIntervals, "_comboBoxIntervals");
            this._comboBoxIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxIntervals.Name = "_comboBoxIntervals";
            this._comboBoxIntervals.SelectedIndexChanged += new System.EventHandler(this.comboBoxIntervals_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelDashOffset
            // 
            resources.ApplyResources(this.labelDashOffset, "labelDashOffset");
            this.labelDashOffset.Name = "labelDashOffset";
            // 
            // _spinDashOffset
            // 
            resources.ApplyResources(this._spinDashOffset, "_spinDashOffset");
            this._spinDashOffset.Name = "_spinDashOffset";
            this._spinDashOffset.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // labelPx
            // 
            resources.ApplyResources(this.labelPx, "labelPx");
            this.labelPx.Name = "labelPx";
            // 
            // _pnlLegendItemSolid
            // 
            resources.ApplyResources(this._pnlLegendItemSolid, "_pnlLegendItemSolid");
            this._pnlLegendItemSolid.BackColor = System.Drawing.Color.Black;
            this._pnlLegendItemSolid.Name = "_pnlLegendItemSolid";
            // 
            // _pnlLegendItemEmpty
            // 
            resources.ApplyResources(this._pnlLegendItemEmpty, "_pnlLegendItemEmpty");
            this._pnlLegendItemEmpty.BackColor = System.Drawing.Color.LightGray;
            this._pnlLegendItemEmpty.Name = "_pnlLegendItemEmpty";
            // 
            // _lblLegendItemSolid
            // 
            resources.ApplyResources(this._lblLegendItemSolid, "_lblLegendItemSolid");
            this._lblLegendItemSolid.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblLegendItemSolid.Name = "_lblLegendItemSolid";
            // 
            // _lblLegendItemEmpty
            // 
            resources.ApplyResources(this._lblLegendItemEmpty, "_lblLegendItemEmpty");
            this._lblLegendItemEmpty.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblLegendItemEmpty.Name = "_lblLegendItemEmpty";
            // 
            // _ucLineDash
            // 
            resources.ApplyResources(this._ucLineDash, "_ucLineDash");
            this._ucLineDash.IntervalNum = 0;
            this._ucLineDash.IsEnabled = false;
            this._ucLineDash.Name = "_ucLineDash";
            this._ucLineDash.Pattern = "";
            this._ucLineDash.SolidColor = System.Drawing.Color.Black;
            this._ucLineDash.StartBoxIndex = 0;
            this._ucLineDash.VoidColor = System.Drawing.Color.White;
            // 
            // LineDashEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblLegendItemEmpty);
            this.Controls.Add(this._lblLegendItemSolid);
            this.Controls.Add(this._pnlLegendItemEmpty);
            this.Controls.Add(this._pnlLegendItemSolid);
            this.Controls.Add(this.labelPx);
            this.Controls.Add(this._spinDashOffset);
            this.Controls.Add(this.labelDashOffset);
            this.Controls.Add(this._ucLineDash);
            this.Controls.Add(this._comboBoxIntervals);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sbarDashPattern);
            this.Name = "LineDashEditor";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this._spinDashOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
