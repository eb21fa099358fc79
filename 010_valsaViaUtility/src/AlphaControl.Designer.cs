using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility {

	public class AlphaControl : System.Windows.Forms.UserControl, valsaVia.Interface.IContentPainter
	{
		public event System.EventHandler DataChanged;

		public event valsaVia.Interface.AskToCloseEventHandler AskForClose;

		public AlphaControl()
		{
			InitializeComponent();
			InitMembers();
		}
		private void InitMembers()
		{
			sliderAlpha.MinValue = 0;
			sliderAlpha.MaxValue = 255;

			sliderAlpha.ContentPainter = this;

			_changedByCode = true;
			try
			{
				sliderAlpha.Value = _alphaValue;
				spinAlpha.Value = _alphaValue;
			}
			finally
			{
				_changedByCode = false;
			}
		}

		void OnAlphaDataChanged(object sender, System.EventArgs e)
		{
			if (!IsHandleCreated)
			{
				return;
			}

			if (_changedByCode)
			{
				return;
			}

			_changedByCode = true;

			try
			{
				CollectDataFromUI(sender);
				UpdateUI();
				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		void spinAlpha_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r')
				{
					FireEvent_AskForClose(System.Windows.Forms.DialogResult.OK);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		#region Public members

		public int Value
		{
			get
			{
				return _alphaValue;
			}
			set
			{
				_alphaValue = valsaVia.Interface.UtilValueRange.ClampToByte(value);

				_changedByCode = true;

				try
				{
					spinAlpha.Value = _alphaValue;
					sliderAlpha.Value = _alphaValue;
				}
				finally
				{
					_changedByCode = false;
				}
			}
		}

		public Color Color
		{
			get
			{
				return _cr;
			}
			set
			{
				_cr = value;
			}
		}

		public bool CaptionVisible
		{
			get
			{
				return lblAlpha.Visible;
			}
			set
			{
				lblAlpha.Visible = value;
			}
		}

		#endregion

		#region iContentPainter Members

		public void DrawContent(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			UtilDrawTiling.FillRectWithPlaid(g, r);

			Color beg = Color.FromArgb(0, _cr);
			Color end = Color.FromArgb(255, _cr);

			UtilDrawing.FillRectangleWithLinearGradientBrush(g, r, beg, end,
				System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
		}

		public Padding ContentPadding
		{
			get
			{
				return _padding;
			}
			set
			{
				_padding = value;
			}
		}

		#endregion

		private void UpdateUI()
		{
			sliderAlpha.Value = _alphaValue;
			spinAlpha.Value = _alphaValue;
		}

		private void CollectDataFromUI(object objDataChanged)
		{
			if (objDataChanged == spinAlpha)
			{
				_alphaValue = (int)spinAlpha.Value;
			}
			else
			{
				_alphaValue = sliderAlpha.Value;
			}
		}

		private void FireEvent_DataChanged()
		{
			if (this.DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		void FireEvent_AskForClose(DialogResult result)
		{
			if (AskForClose != null)
			{
				AskForClose(this, new valsaVia.Interface.AskToCloseEventArgs(result));
			}
		}

		#region Designer settings

        private bool _changedByCode;

        private int _alphaValue = 255;
        private Color _cr = Color.Black;
        private Padding _padding;

        private System.Windows.Forms.Label lblAlpha;
        private valsaVia.Utility.CustomSlider sliderAlpha;
        private System.Windows.Forms.NumericUpDown spinAlpha;
        private IContainer components;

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaControl));
			this.spinAlpha = new System.Windows.Forms.NumericUpDown();
			this.lblAlpha = new System.Windows.Forms.Label();
			this.sliderAlpha = new valsaVia.Utility.CustomSlider();
			((System.ComponentModel.ISupportInitialize)(this.spinAlpha)).BeginInit();
			this.SuspendLayout();
			// 
			// spinAlpha
			// 
			resources.ApplyResources(this.spinAlpha, "spinAlpha");
			this.spinAlpha.Maximum = new decimal(new int[] {
                                                            255,
                                                            0,
                                                            0,
                                                            0});
			this.spinAlpha.Name = "spinAlpha";
			this.spinAlpha.ValueChanged += new System.EventHandler(this.OnAlphaDataChanged);
			this.spinAlpha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spinAlpha_KeyPress);
			// 
			// lblAlpha
			// 
			resources.ApplyResources(this.lblAlpha, "lblAlpha");
			this.lblAlpha.Name = "lblAlpha";
			// 
			// sliderAlpha
			// 
			this.sliderAlpha.AdjustPointerPosition = 0;
			this.sliderAlpha.ContentPainter = null;
			this.sliderAlpha.Cursor = System.Windows.Forms.Cursors.Arrow;
			resources.ApplyResources(this.sliderAlpha, "sliderAlpha");
			this.sliderAlpha.MaxValue = 100;
			this.sliderAlpha.MinValue = 0;
			this.sliderAlpha.Name = "sliderAlpha";
			this.sliderAlpha.SlideBarPadding = new System.Windows.Forms.Padding(6, 2, 6, 13);
			this.sliderAlpha.TabStop = false;
			this.sliderAlpha.Value = 0;
			this.sliderAlpha.DataChanged += new System.EventHandler(this.OnAlphaDataChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblAlpha);
			this.Controls.Add(this.sliderAlpha);
			this.Controls.Add(this.spinAlpha);
			this.Name = "AlphaControl";
			((System.ComponentModel.ISupportInitialize)(this.spinAlpha)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
