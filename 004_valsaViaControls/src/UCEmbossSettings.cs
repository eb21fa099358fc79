/*
 * Edits an EmbossSettings value through paired controls: a slider and a spin box each for strength
 * and grey level, and an angle dial with a spin box. SetData loads a copy and clears the dirty
 * flag. User edits keep each pair in step, copy the spin box values back into the settings and
 * raise DataChanged. Reset buttons write fixed values and refresh the controls, and
 * _bChangedByCode stops updates made by code from being handled as user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class UCEmbossSettings: UserControl
	{
		public event EventHandler DataChanged;

		private EmbossSettings	_data;
		private bool						_isDirty;
		/// <summary>
		/// True while code is setting control values; OnDataChanged returns at once while it is
		/// set.
		/// </summary>
		private bool						_bChangedByCode;
		/// <summary>
		/// Stays false during InitializeComponent, so events raised while the designer code sets
		/// initial values are ignored.
		/// </summary>
		private bool 						_initialized;

		//UI
		private IContainer 	components;

		private Label 			_lblStrength;
		private Label 			_lblAngle;
		private Label 			_lblGreyLevel;

		private CustomSlider 				_sliderStrength;
		private CustomSlider 				_sliderGreyLevel;
		private AngleControl 				_angleControl;

		private Button 			_btnResetGreyLevel;
		private Button 			_btnResetStrength;

		private NumericUpDown 				_spinStrength;
		private NumericUpDown 				_spinGreyLevel;

		private Label 			_lblMinStrength;
		private Label 			_lblMaxStrength;
		private Label 			_lblMinGreyLevel;
		private Label 			_lblMaxGreyLevel;
		private Label 			label9;

		private NumericUpDown 				_spinAngle;

		private ToolTip 		_toolTip;
		private Button _btnResetAngle;
		
		
		public UCEmbossSettings()
		{
			InitializeComponent();
			// Must run after InitializeComponent: its ranges replace the designer's -100 to 100
			// slider ranges, giving 0 to 100 for strength and 0 to 255 for grey level.
			InitMembers();
		}
		
		private void InitMembers()
		{
			this._data = new EmbossSettings();
			
			this._spinStrength.Minimum = 0;
			this._spinStrength.Maximum = 100;
			this._sliderStrength.MinValue = 0;
			this._sliderStrength.MaxValue = 100;
			this._lblMinStrength.Text = UtilConverter.ToString(0);
			this._lblMaxStrength.Text = UtilConverter.ToString(100);
			UIControlHelper.InitSliderWithHorizontalLineStyle(this._sliderStrength);
			
			this._spinGreyLevel.Minimum = 0;
			this._spinGreyLevel.Maximum = 255;
			this._sliderGreyLevel.MinValue = 0;
			this._sliderGreyLevel.MaxValue = 255;
			this._lblMinGreyLevel.Text = UtilConverter.ToString(0);
			this._lblMaxGreyLevel.Text = UtilConverter.ToString(255);
			UIControlHelper.InitSliderWithHorizontalLineStyle(this._sliderGreyLevel);
			
			this._initialized = true;
		}

		public void SetData(EmbossSettings data)
		{
			this._data.CopyFrom(data);
			this._isDirty = false;
			this.UpdateUI();
		}
		
		public void GetData(EmbossSettings data)
		{
			if (data != null)
			{
				data.CopyFrom(this._data);
			}
		}
		
		public void UpdateUI()
		{
			// The previous flag value is restored rather than cleared, so calling UpdateUI while
			// the flag is already set leaves it set afterwards.
			bool bChangedByCodeSaved = this._bChangedByCode;
			this._bChangedByCode = true;
			try
			{
				// A NumericUpDown throws when set outside its Minimum and Maximum, so out-of-range
				// settings make this fail. The Load handler catches and shows that; SetData lets
				// it propagate.
				this._spinStrength.Value = _data.Strength;
				this._sliderStrength.Value = _data.Strength;

				this._spinGreyLevel.Value = _data.GreyLevel;
				this._sliderGreyLevel.Value = _data.GreyLevel;

				this._spinAngle.Value = (decimal)_data.Angle;
				this._angleControl.Angle = _data.Angle;
			}
			finally
			{
				this._bChangedByCode = bChangedByCodeSaved;
			}
		}

		public bool IsDirty
		{
			get
			{
				return this._isDirty;
			}
		}
		
		//event handlers for UI
		private void _btnResetStrength_Click(object sender, EventArgs e)
		{
			try
			{
				// The reset does not pass through OnDataChanged, because UpdateUI sets
				// _bChangedByCode, so DataChanged is raised here directly.
				this._data.Strength = 10;
				this._isDirty = true;
				this.UpdateUI();
				FireEvent_DataChanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}

		private void _btnResetGreyLevel_Click(object sender, EventArgs e)
		{
			try
			{
				this._data.GreyLevel = 160;
				this._isDirty = true;
				this.UpdateUI();
				FireEvent_DataChanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}

		private void _btnResetAngle_Click(object sender, EventArgs e)
		{
			try
			{
				this._data.Angle = 45;
				this._isDirty = true;
				this.UpdateUI();
				FireEvent_DataChanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}
		
		
		private void OnDataChanged(object sender, EventArgs e)
		{
			if (!this._initialized || this._bChangedByCode)
			{
				return;
			}
			this._bChangedByCode = true;
			try
			{
				this._isDirty = true;
				// Only the partner of the control that changed is updated; the flag set above
				// stops that update from re-entering this handler.
				if (sender == _sliderStrength)
				{
					_spinStrength.Value = _sliderStrength.Value;
				}
				else if (sender == _spinStrength)
				{
					_sliderStrength.Value = (int)_spinStrength.Value;
				}
				else if (sender == _sliderGreyLevel)
				{
					_spinGreyLevel.Value = _sliderGreyLevel.Value;
				}
				else if (sender == _spinGreyLevel)
				{
					_sliderGreyLevel.Value = (int)_spinGreyLevel.Value;
				}
				else if (sender == this._angleControl)
				{
					this._spinAngle.Value = (decimal)this._angleControl.Angle;
				}
				else if (sender == this._spinAngle)
				{
					this._angleControl.Angle = (double)this._spinAngle.Value;
				}
				// Runs for every sender and reads all three spin boxes, which are now in step with
				// their partners.
				HandleDataChange();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
			this._bChangedByCode = false;
		}

		private void UCEmbossSettings_Load(object sender, EventArgs e)
		{
			try
			{
			this.UpdateUI();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}
		
		//private method
		private void CollectDataFromUI()
		{
			// The spin boxes are the source of truth, so every slider or dial change must first be
			// mirrored into its spin box, as OnDataChanged does.
			this._data.Strength = (int)_spinStrength.Value;
			this._data.GreyLevel = (int)_spinGreyLevel.Value;
			this._data.Angle = (double)this._spinAngle.Value;
		}

		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		private void HandleDataChange()
		{
			CollectDataFromUI();
			FireEvent_DataChanged();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEmbossSettings));
			this._lblStrength = new System.Windows.Forms.Label();
			this._lblAngle = new System.Windows.Forms.Label();
			this._lblGreyLevel = new System.Windows.Forms.Label();
			this._sliderStrength = new valsaVia.Utility.CustomSlider();
			this._sliderGreyLevel = new valsaVia.Utility.CustomSlider();
			this._angleControl = new valsaVia.Utility.AngleControl();
			this._btnResetGreyLevel = new System.Windows.Forms.Button();
			this._btnResetStrength = new System.Windows.Forms.Button();
			this._spinStrength = new System.Windows.Forms.NumericUpDown();
			this._spinGreyLevel = new System.Windows.Forms.NumericUpDown();
			this._lblMinStrength = new System.Windows.Forms.Label();
			this._lblMaxStrength = new System.Windows.Forms.Label();
			this._lblMinGreyLevel = new System.Windows.Forms.Label();
			this._lblMaxGreyLevel = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this._spinAngle = new System.Windows.Forms.NumericUpDown();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._btnResetAngle = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._spinStrength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinGreyLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinAngle)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblStrength
			// 
			resources.ApplyResources(this._lblStrength, "_lblStrength");
			this._lblStrength.Name = "_lblStrength";
			this._toolTip.SetToolTip(this._lblStrength, resources.GetString("_lblStrength.ToolTip"));
			// 
			// _lblAngle
			// 
			resources.ApplyResources(this._lblAngle, "_lblAngle");
			this._lblAngle.Name = "_lblAngle";
			this._toolTip.SetToolTip(this._lblAngle, resources.GetString("_lblAngle.ToolTip"));
			// 
			// _lblGreyLevel
			// 
			resources.ApplyResources(this._lblGreyLevel, "_lblGreyLevel");
			this._lblGreyLevel.Name = "_lblGreyLevel";
			this._toolTip.SetToolTip(this._lblGreyLevel, resources.GetString("_lblGreyLevel.ToolTip"));
			// 
			// _sliderStrength
			// 
			resources.ApplyResources(this._sliderStrength, "_sliderStrength");
			this._sliderStrength.AdjustPointerPosition = -14;
			this._sliderStrength.ContentPainter = null;
			this._sliderStrength.Cursor = System.Windows.Forms.Cursors.Arrow;
			this._sliderStrength.MaxValue = 100;
			this._sliderStrength.MinValue = -100;
			this._sliderStrength.Name = "_sliderStrength";
			this._sliderStrength.SlideBarPadding = new System.Windows.Forms.Padding(6, 12, 6, 12);
			this._toolTip.SetToolTip(this._sliderStrength, resources.GetString("_sliderStrength.ToolTip"));
			this._sliderStrength.Value = 0;
			this._sliderStrength.DataChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _sliderGreyLevel
			// 
			resources.ApplyResources(this._sliderGreyLevel, "_sliderGreyLevel");
			this._sliderGreyLevel.AdjustPointerPosition = -14;
			this._sliderGreyLevel.ContentPainter = null;
			this._sliderGreyLevel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this._sliderGreyLevel.MaxValue = 100;
			this._sliderGreyLevel.MinValue = -100;
			this._sliderGreyLevel.Name = "_sliderGreyLevel";
			this._sliderGreyLevel.SlideBarPadding = new System.Windows.Forms.Padding(6, 12, 6, 12);
			this._toolTip.SetToolTip(this._sliderGreyLevel, resources.GetString("_sliderGreyLevel.ToolTip"));
			this._sliderGreyLevel.Value = 0;
			this._sliderGreyLevel.DataChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _angleControl
			// 
			resources.ApplyResources(this._angleControl, "_angleControl");
			this._angleControl.Angle = 0D;
			this._angleControl.LineColor = System.Drawing.Color.DarkGray;
			this._angleControl.Name = "_angleControl";
			this._angleControl.PointerColor = System.Drawing.Color.Red;
			this._toolTip.SetToolTip(this._angleControl, resources.GetString("_angleControl.ToolTip"));
			this._angleControl.UseIntegerAngleOnly = true;
			this._angleControl.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _btnResetGreyLevel
			// 
			resources.ApplyResources(this._btnResetGreyLevel, "_btnResetGreyLevel");
			this._btnResetGreyLevel.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
			this._btnResetGreyLevel.Name = "_btnResetGreyLevel";
			this._toolTip.SetToolTip(this._btnResetGreyLevel, resources.GetString("_btnResetGreyLevel.ToolTip"));
			this._btnResetGreyLevel.UseVisualStyleBackColor = true;
			this._btnResetGreyLevel.Click += new System.EventHandler(this._btnResetGreyLevel_Click);
			// 
			// _btnResetStrength
			// 
			resources.ApplyResources(this._btnResetStrength, "_btnResetStrength");
			this._btnResetStrength.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
			this._btnResetStrength.Name = "_btnResetStrength";
			this._toolTip.SetToolTip(this._btnResetStrength, resources.GetString("_btnResetStrength.ToolTip"));
			this._btnResetStrength.UseVisualStyleBackColor = true;
			this._btnResetStrength.Click += new System.EventHandler(this._btnResetStrength_Click);
			// 
			// _spinStrength
			// 
			resources.ApplyResources(this._spinStrength, "_spinStrength");
			this._spinStrength.Name = "_spinStrength";
			this._toolTip.SetToolTip(this._spinStrength, resources.GetString("_spinStrength.ToolTip"));
			this._spinStrength.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _spinGreyLevel
			// 
			resources.ApplyResources(this._spinGreyLevel, "_spinGreyLevel");
			this._spinGreyLevel.Name = "_spinGreyLevel";
			this._toolTip.SetToolTip(this._spinGreyLevel, resources.GetString("_spinGreyLevel.ToolTip"));
			this._spinGreyLevel.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _lblMinStrength
			// 
			resources.ApplyResources(this._lblMinStrength, "_lblMinStrength");
			this._lblMinStrength.Name = "_lblMinStrength";
			this._toolTip.SetToolTip(this._lblMinStrength, resources.GetString("_lblMinStrength.ToolTip"));
			// 
			// _lblMaxStrength
			// 
			resources.ApplyResources(this._lblMaxStrength, "_lblMaxStrength");
			this._lblMaxStrength.Name = "_lblMaxStrength";
			this._toolTip.SetToolTip(this._lblMaxStrength, resources.GetString("_lblMaxStrength.ToolTip"));
			// 
			// _lblMinGreyLevel
			// 
			resources.ApplyResources(this._lblMinGreyLevel, "_lblMinGreyLevel");
			this._lblMinGreyLevel.Name = "_lblMinGreyLevel";
			this._toolTip.SetToolTip(this._lblMinGreyLevel, resources.GetString("_lblMinGreyLevel.ToolTip"));
			// 
			// _lblMaxGreyLevel
			// 
			resources.ApplyResources(this._lblMaxGreyLevel, "_lblMaxGreyLevel");
			this._lblMaxGreyLevel.Name = "_lblMaxGreyLevel";
			this._toolTip.SetToolTip(this._lblMaxGreyLevel, resources.GetString("_lblMaxGreyLevel.ToolTip"));
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this._toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// _spinAngle
			// 
			resources.ApplyResources(this._spinAngle, "_spinAngle");
			this._spinAngle.Maximum = new decimal(new int[] {
																																					360,
																																					0,
																																					0,
																																					0});
			this._spinAngle.Name = "_spinAngle";
			this._toolTip.SetToolTip(this._spinAngle, resources.GetString("_spinAngle.ToolTip"));
			this._spinAngle.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _btnResetAngle
			// 
			resources.ApplyResources(this._btnResetAngle, "_btnResetAngle");
			this._btnResetAngle.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
			this._btnResetAngle.Name = "_btnResetAngle";
			this._toolTip.SetToolTip(this._btnResetAngle, resources.GetString("_btnResetAngle.ToolTip"));
			this._btnResetAngle.UseVisualStyleBackColor = true;
			this._btnResetAngle.Click += new System.EventHandler(this._btnResetAngle_Click);
			// 
			// UCEmbossSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btnResetAngle);
			this.Controls.Add(this.label9);
			this.Controls.Add(this._spinAngle);
			this.Controls.Add(this._lblMaxGreyLevel);
			this.Controls.Add(this._lblMinGreyLevel);
			this.Controls.Add(this._lblMaxStrength);
			this.Controls.Add(this._lblMinStrength);
			this.Controls.Add(this._spinGreyLevel);
			this.Controls.Add(this._spinStrength);
			this.Controls.Add(this._btnResetGreyLevel);
			this.Controls.Add(this._btnResetStrength);
			this.Controls.Add(this._angleControl);
			this.Controls.Add(this._sliderGreyLevel);
			this.Controls.Add(this._sliderStrength);
			this.Controls.Add(this._lblGreyLevel);
			this.Controls.Add(this._lblAngle);
			this.Controls.Add(this._lblStrength);
			this.Name = "UCEmbossSettings";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.UCEmbossSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this._spinStrength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinGreyLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinAngle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion		
	}
}
