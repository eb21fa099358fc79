using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    partial class FormChooseSpecialCharSymbol
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (_displayer != null)
                {
                    _displayer.Dispose();
                    _displayer = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseSpecialCharSymbol));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._txtCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._pnlSubset = new System.Windows.Forms.Panel();
            this.lblSubset = new System.Windows.Forms.Label();
            this._cboxSubset = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._ucGalleryItemList = new valsaVia.Utility.UCGalleryItemList();
            this._pnlBottom.SuspendLayout();
            this._pnlTop.SuspendLayout();
            this._pnlSubset.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._txtCode);
            this._pnlBottom.Controls.Add(this.label2);
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOK);
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _txtCode
            // 
            resources.ApplyResources(this._txtCode, "_txtCode");
            this._txtCode.Name = "_txtCode";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _pnlTop
            // 
            this._pnlTop.Controls.Add(this._pnlSubset);
            this._pnlTop.Controls.Add(this.label1);
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Name = "_pnlTop";
            // 
            // _pnlSubset
            // 
            this._pnlSubset.Controls.Add(this.lblSubset);
            this._pnlSubset.Controls.Add(this._cboxSubset);
            resources.ApplyResources(this._pnlSubset, "_pnlSubset");
            this._pnlSubset.Name = "_pnlSubset";
            // 
            // lblSubset
            // 
            resources.ApplyResources(this.lblSubset, "lblSubset");
            this.lblSubset.Name = "lblSubset";
            // 
            // _cboxSubset
            // 
            this._cboxSubset.FormattingEnabled = true;
            resources.ApplyResources(this._cboxSubset, "_cboxSubset");
            this._cboxSubset.Name = "_cboxSubset";
            this._cboxSubset.SelectedIndexChanged += new System.EventHandler(this._cboxSubset_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _pnlMain
            // 
            this._pnlMain.Controls.Add(this._ucGalleryItemList);
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Name = "_pnlMain";
            // 
            // _ucGalleryItemList
            // 
            this._ucGalleryItemList.BackColor = System.Drawing.Color.White;
            this._ucGalleryItemList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._ucGalleryItemList.CurrentItemIndex = -1;
            resources.ApplyResources(this._ucGalleryItemList, "_ucGalleryItemList");
            this._ucGalleryItemList.HasGridLines = true;
            this._ucGalleryItemList.ItemGap = 2;
            this._ucGalleryItemList.ItemHeight = 45;
            this._ucGalleryItemList.ItemWidth = 45;
            this._ucGalleryItemList.Name = "_ucGalleryItemList";
            this._ucGalleryItemList.CurrentItemChanged += new System.EventHandler(this._ucGalleryItemList_CurrentItemChanged);
            this._ucGalleryItemList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._ucGalleryItemList_MouseDoubleClick);
            this._ucGalleryItemList.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ucGalleryItemList_KeyDown);
            // 
            // FormChooseSpecialCharSymbol
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseSpecialCharSymbol";
            this.Load += new System.EventHandler(this.FormChooseSpecialCharSymbol_Load);
            this.Resize += new System.EventHandler(this.FormChooseSpecialCharSymbol_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlSubset.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel _pnlBottom;
        private Button _btnCancel;
        private Button _btnOK;
        private Panel _pnlTop;
        private Panel _pnlMain;
        private UCGalleryItemList _ucGalleryItemList;
        private Label label1;
        private Panel _pnlSubset;
        private Label lblSubset;
        private ComboBox _cboxSubset;
        private TextBox _txtCode;
        private Label label2;
    }
}
