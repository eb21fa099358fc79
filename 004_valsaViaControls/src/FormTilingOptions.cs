/*
 * A modal dialog that chooses how tiles are mirrored. Its four radio buttons stand for the GDI+
 * WrapMode values Tile, TileFlipX, TileFlipY and TileFlipXY. Init copies the caller's TileSettings
 * into a private copy, and Load selects the matching button. Each user click collects the
 * selection into the copy and raises AskToPreviewSettings. OK collects again and closes, and
 * GetCurrentSettings copies the result out; the copy holds previewed choices even after Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
	/// <summary>
	/// Dialog for choosing how tiles are mirrored.
	/// </summary>
	public class FormTilingOptions : System.Windows.Forms.Form
	{
		private TileSettings _data;
        private valsaVia.Utility.RadioButtonGroup _rgWrapMode;
		/// <summary>
		/// While true, OnDataChanged ignores CheckedChanged, so selecting a button from code raises
		/// no preview.
		/// </summary>
		private bool _changedByCode = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox _gbMirrorType;
		private System.Windows.Forms.RadioButton _rbMirrorBoth;
		private System.Windows.Forms.RadioButton _rbMirrorVertical;
		private System.Windows.Forms.RadioButton _rbMirrorHorizontal;
		private System.Windows.Forms.RadioButton _rbMirrorNone;
        public event AskToPreviewSettingsEventHandler AskToPreviewSettings;

		public FormTilingOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitMembers();
		}

		private void InitMembers()
		{
			_rgWrapMode = new valsaVia.Utility.RadioButtonGroup();
			// The button IDs are the WrapMode values themselves, so CollectDataFromUI can cast the
			// selected ID straight back to a WrapMode.
			_rgWrapMode.AddButton(_rbMirrorNone, (int)WrapMode.Tile);
			_rgWrapMode.AddButton(_rbMirrorHorizontal, (int)WrapMode.TileFlipX);
			_rgWrapMode.AddButton(_rbMirrorVertical, (int)WrapMode.TileFlipY);
			_rgWrapMode.AddButton(_rbMirrorBoth, (int)WrapMode.TileFlipXY);

			_data = new TileSettings();
		}

		/// <summary>
		/// Copies rather than keeps the reference, so edits in the dialog never reach the caller's
		/// object until GetCurrentSettings.
		/// </summary>
		public void Init(TileSettings settings)
		{
			_data.CopyFrom(settings);
		}

		public void GetCurrentSettings(TileSettings settings)
		{
			if (settings != null)
			{
				settings.CopyFrom(_data);
			}
		}


		private void UpdateUI()
		{
			// Saves the flag and restores it, instead of clearing it, so a caller that has already
			// set it (as Load does) keeps it set afterwards. The finally block restores it even if
			// selection throws.
			bool oldChangedByCode = _changedByCode;
			try
			{
				_changedByCode = true;
				_rgWrapMode.SelectButtonByID((int)(_data.WrapMode));
			}
			finally
			{
				_changedByCode = oldChangedByCode;
			}
		}

		private void CollectDataFromUI()
		{
			_data.WrapMode = (WrapMode)_rgWrapMode.GetSelectedButtonID();
		}

		private void FormTilingOptions_Load(object sender, System.EventArgs e)
		{
			try
			{
				_changedByCode = true;
				UpdateUI();
			}
			catch (Exception exp)
			{
                LogHelper.ShowError(exp);
			}
			// Cleared outside the try, so user clicks are handled even after a load error.
			_changedByCode = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				CollectDataFromUI();
				DialogResult = DialogResult.OK;
			}
			catch (Exception exp)
			{
                LogHelper.ShowError(exp);
			}
		}

		/// <summary>
		/// Unlike the stretch dialog, nothing is enabled or disabled here. A click runs this twice,
		/// once for the button that loses its check and once for the one that gains it.
		/// </summary>
		private void OnDataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			try
			{
				CollectDataFromUI();

				if (AskToPreviewSettings != null)
				{
					AskToPreviewSettings(this, new EventArgs());
				}
			}
			catch (Exception exp)
			{
                LogHelper.ShowError(exp);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTilingOptions));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._gbMirrorType = new System.Windows.Forms.GroupBox();
            this._rbMirrorBoth = new System.Windows.Forms.RadioButton();
            this._rbMirrorVertical = new System.Windows.Forms.RadioButton();
            this._rbMirrorHorizontal = new System.Windows.Forms.RadioButton();
            this._rbMirrorNone = new System.Windows.Forms.RadioButton();
            this._gbMirrorType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // _gbMirrorType
            // 
            resources.ApplyResources(this._gbMirrorType, "_gbMirrorType");
            this._gbMirrorType.Controls.Add(this._rbMirrorBoth);
            this._gbMirrorType.Controls.Add(this._rbMirrorVertical);
            this._gbMirrorType.Controls.Add(this._rbMirrorHorizontal);
            this._gbMirrorType.Controls.Add(this._rbMirrorNone);
            this._gbMirrorType.Name = "_gbMirrorType";
            this._gbMirrorType.TabStop = false;
            // 
            // _rbMirrorBoth
            // 
            resources.ApplyResources(this._rbMirrorBoth, "_rbMirrorBoth");
            this._rbMirrorBoth.Name = "_rbMirrorBoth";
            this._rbMirrorBoth.TabStop = true;
            this._rbMirrorBoth.UseVisualStyleBackColor = true;
            this._rbMirrorBoth.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbMirrorVertical
            // 
            resources.ApplyResources(this._rbMirrorVertical, "_rbMirrorVertical");
            this._rbMirrorVertical.Name = "_rbMirrorVertical";
            this._rbMirrorVertical.TabStop = true;
            this._rbMirrorVertical.UseVisualStyleBackColor = true;
            this._rbMirrorVertical.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbMirrorHorizontal
            // 
            resources.ApplyResources(this._rbMirrorHorizontal, "_rbMirrorHorizontal");
            this._rbMirrorHorizontal.Name = "_rbMirrorHorizontal";
            this._rbMirrorHorizontal.TabStop = true;
            this._rbMirrorHorizontal.UseVisualStyleBackColor = true;
            this._rbMirrorHorizontal.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbMirrorNone
            // 
            resources.ApplyResources(this._rbMirrorNone, "_rbMirrorNone");
            this._rbMirrorNone.Name = "_rbMirrorNone";
            this._rbMirrorNone.TabStop = true;
            this._rbMirrorNone.UseVisualStyleBackColor = true;
            this._rbMirrorNone.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // FormTilingOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._gbMirrorType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTilingOptions";
            this.Load += new System.EventHandler(this.FormTilingOptions_Load);
            this._gbMirrorType.ResumeLayout(false);
            this._gbMirrorType.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
