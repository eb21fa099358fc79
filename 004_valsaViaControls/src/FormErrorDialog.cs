/*
 * Modal error dialog with a read-only message box on top and a collapsible panel holding the
 * detail text, which Copy puts on the clipboard. Each SetError overload overwrites both text
 * boxes, so one instance can be reused for many errors. The details button flips _bShowDetails,
 * and UpdateLayout then swaps the arrow image, the panel's visibility and the form height. Load
 * sets the icon and caption and applies the initial collapsed layout.
 */
using valsaVia.Controls.Properties;
using valsaVia.Utility;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace valsaVia.Controls {
	/// <summary>
	/// FormErrorDialog.
	/// </summary>
	public class FormErrorDialog : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private TextBox txtBoxErrorMessage;
		private TextBox txtBoxDetails;
		private Button btnClose;
		private Panel panelDetails;
		private Panel panelMessage;
		private Panel panelButtons;
		private Button btnDetail;
		private PictureBox pictureBox;
		private Panel panelDetailBottom;
		private Button btnCopy;
		/// <summary>
		/// Stays false until the details button is first pressed, so Load lays the form out
		/// collapsed.
		/// </summary>
		private bool _bShowDetails;
		/// <summary>
		/// Pixel heights for the collapsed and expanded states, assigned directly to Height by
		/// UpdateLayout rather than measured from the panels.
		/// </summary>
		private int _shortHeight = 152;
		private int _fullHeight = 320;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormErrorDialog() {
			InitializeComponent();
		}

		/// <summary>

		/// Set the error to display

		/// </summary>

		/// <param name="ex"></param>
		public void SetError(Exception ex) {
			txtBoxErrorMessage.Text = ex.Message;
			txtBoxDetails.Text = ex.ToString();
		}

		/// <summary>

		/// Set the error to display

		/// </summary>

		/// <param name="strErrorMsg"></param>
		public void SetError(string strErrorMsg) {
			strErrorMsg = UtilString.SubstituteNewLineCharacters(strErrorMsg);
			txtBoxErrorMessage.Text = strErrorMsg;
			// The same text also goes into the details box, so Copy has something to put on the
			// clipboard.
			txtBoxDetails.Text = strErrorMsg;
		}

		/// <summary>

		/// Set the error to display

		/// </summary>

		/// <param name="ex"></param>
		public void SetError(string strErrorMsg, Exception ex) {
			txtBoxErrorMessage.Text = UtilString.SubstituteNewLineCharacters(strErrorMsg);
			// The caller's message is shown on top, and the details box gets the exception's full
			// ToString text, stack trace included.
			txtBoxDetails.Text = ex.ToString();
		}

		private void UpdateLayout() {
			if (_bShowDetails) {
				btnDetail.Image = Resources.ArrowUp;
				panelDetails.Visible = true;
				Height = _fullHeight;
			}
			else {
				btnDetail.Image = Resources.ArrowDown;
				panelDetails.Visible = false;
				Height = _shortHeight;
			}
		}

		#region Events handlers

		private void btnDetail_Click(object sender, EventArgs e) {
			_bShowDetails = !_bShowDetails;
			UpdateLayout();
		}

		private void FormErrorDialog_Load(object sender, EventArgs e) {
			try {
				Icon = SystemEnv.GetInstance().ApplicationIcon;
				Text = Process.GetCurrentProcess().ProcessName;
				UpdateLayout();
			}
			catch (Exception ex) {
				// Failures here are reported in a message box instead of propagating out of the
				// Load event.
				UtilMsgBox.ShowErrorMsg(ex.ToString());
			}
		}

        private void btnCopy_Click(object sender, EventArgs e) {
			try {
				UtilClipBoard.CopyTextToClipboard(txtBoxDetails.Text);
			}
			catch (Exception ex) {
				UtilMsgBox.ShowErrorMsg(ex.ToString());
			}
        }


		#endregion

		#region Windows Form Designer generated code

		/// <summary>

		/// Clean up any resources being used.

		/// </summary>

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnClose carries DialogResult.Cancel and is also the form's CancelButton, so clicking it
		/// or pressing Esc ends ShowDialog with Cancel; btnDetail starts with the down arrow to
		/// match the collapsed state.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorDialog));
			this.txtBoxErrorMessage = new System.Windows.Forms.TextBox();
			this.txtBoxDetails = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.panelDetails = new System.Windows.Forms.Panel();
			this.panelDetailBottom = new System.Windows.Forms.Panel();
			this.btnCopy = new System.Windows.Forms.Button();
			this.panelMessage = new System.Windows.Forms.Panel();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnDetail = new System.Windows.Forms.Button();
			this.panelDetails.SuspendLayout();
			this.panelDetailBottom.SuspendLayout();
			this.panelMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtBoxErrorMessage
			// 
			resources.ApplyResources(this.txtBoxErrorMessage, "txtBoxErrorMessage");
			this.txtBoxErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBoxErrorMessage.Name = "txtBoxErrorMessage";
			this.txtBoxErrorMessage.ReadOnly = true;
			// 
			// txtBoxDetails
			// 
			resources.ApplyResources(this.txtBoxDetails, "txtBoxDetails");
			this.txtBoxDetails.Name = "txtBoxDetails";
			this.txtBoxDetails.ReadOnly = true;
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// panelDetails
			// 
			resources.ApplyResources(this.panelDetails, "panelDetails");
			this.panelDetails.Controls.Add(this.txtBoxDetails);
			this.panelDetails.Controls.Add(this.panelDetailBottom);
			this.panelDetails.Name = "panelDetails";
			// 
			// panelDetailBottom
			// 
			resources.ApplyResources(this.panelDetailBottom, "panelDetailBottom");
			this.panelDetailBottom.Controls.Add(this.btnCopy);
			this.panelDetailBottom.Name = "panelDetailBottom";
			// 
			// btnCopy
			// 
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// panelMessage
			// 
			resources.ApplyResources(this.panelMessage, "panelMessage");
			this.panelMessage.Controls.Add(this.pictureBox);
			this.panelMessage.Controls.Add(this.panelButtons);
			this.panelMessage.Controls.Add(this.txtBoxErrorMessage);
			this.panelMessage.Name = "panelMessage";
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// panelButtons
			// 
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Controls.Add(this.btnDetail);
			this.panelButtons.Controls.Add(this.btnClose);
			this.panelButtons.Name = "panelButtons";
			// 
			// btnDetail
			// 
			resources.ApplyResources(this.btnDetail, "btnDetail");
			this.btnDetail.Image = global::valsaVia.Controls.Properties.Resources.ArrowDown;
			this.btnDetail.Name = "btnDetail";
			this.btnDetail.UseVisualStyleBackColor = true;
			this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
			// 
			// FormErrorDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.panelDetails);
			this.Controls.Add(this.panelMessage);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormErrorDialog";
			this.Load += new System.EventHandler(this.FormErrorDialog_Load);
			this.panelDetails.ResumeLayout(false);
			this.panelDetails.PerformLayout();
			this.panelDetailBottom.ResumeLayout(false);
			this.panelMessage.ResumeLayout(false);
			this.panelMessage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

	}
}
