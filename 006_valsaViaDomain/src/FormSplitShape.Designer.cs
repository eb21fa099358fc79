namespace valsaVia.Domain
{
    partial class FormSplitShape
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private valsaVia.Utility.SelectListItemButton _btnChoosePatterns;
        private System.Windows.Forms.GroupBox _gboxSettings;
        private System.Windows.Forms.TabControl _tabControlSettings;
        private System.Windows.Forms.TabPage _tabPageWavyLine;
        private valsaVia.Controls.UCWavyLineOptions _ucWavyLineOptions;
        private System.Windows.Forms.TabPage _tabPageIrregularLine;
        private valsaVia.Controls.UCIrregularLineOptions _ucIrregularLineOptions;
        private System.Windows.Forms.Label _lblChooseLine;
        private System.Windows.Forms.Panel _pnlButtons;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _toolBottonHorizontalSplit;
        private System.Windows.Forms.ToolStripButton _toolBottonVerticalSplit;
        private System.Windows.Forms.CheckBox _cboxSaveAsDefault;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.Panel _pnlAddition;
        private System.Windows.Forms.Label _lblNote;
        private System.Windows.Forms.ToolStripButton _toolBottonVerticalSplitKeepLeft;
        private System.Windows.Forms.ToolStripButton _toolBottonVerticalSplitKeepRight;
        private System.Windows.Forms.ToolStripButton _toolBottonHorizontalSplitKeepTop;
        private System.Windows.Forms.ToolStripButton _toolBottonHorizontalSplitKeepBottom;
        private System.Windows.Forms.Label lblSplitDirection;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplitShape));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._gboxSettings = new System.Windows.Forms.GroupBox();
            this._tabControlSettings = new System.Windows.Forms.TabControl();
            this._tabPageWavyLine = new System.Windows.Forms.TabPage();
            this._ucWavyLineOptions = new valsaVia.Controls.UCWavyLineOptions();
            this._tabPageIrregularLine = new System.Windows.Forms.TabPage();
            this._ucIrregularLineOptions = new valsaVia.Controls.UCIrregularLineOptions();
            this._lblChooseLine = new System.Windows.Forms.Label();
            this._pnlButtons = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._toolBottonHorizontalSplit = new System.Windows.Forms.ToolStripButton();
            this._toolBottonHorizontalSplitKeepTop = new System.Windows.Forms.ToolStripButton();
            this._toolBottonHorizontalSplitKeepBottom = new System.Windows.Forms.ToolStripButton();
            this._toolBottonVerticalSplit = new System.Windows.Forms.ToolStripButton();
            this._toolBottonVerticalSplitKeepLeft = new System.Windows.Forms.ToolStripButton();
            this._toolBottonVerticalSplitKeepRight = new System.Windows.Forms.ToolStripButton();
            this._cboxSaveAsDefault = new System.Windows.Forms.CheckBox();
            this._pnlTop = new System.Windows.Forms.Panel();
            this.lblSplitDirection = new System.Windows.Forms.Label();
            this._btnChoosePatterns = new valsaVia.Utility.SelectListItemButton();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._pnlAddition = new System.Windows.Forms.Panel();
            this._lblNote = new System.Windows.Forms.Label();
            this._pnlBottom.SuspendLayout();
            this._gboxSettings.SuspendLayout();
            this._tabControlSettings.SuspendLayout();
            this._tabPageWavyLine.SuspendLayout();
            this._tabPageIrregularLine.SuspendLayout();
            this._pnlButtons.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._pnlTop.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this._pnlAddition.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOK);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _gboxSettings
            // 
            resources.ApplyResources(this._gboxSettings, "_gboxSettings");
            this._gboxSettings.Controls.Add(this._tabControlSettings);
            this._gboxSettings.Name = "_gboxSettings";
            this._gboxSettings.TabStop = false;
            // 
            // _tabControlSettings
            // 
            resources.ApplyResources(this._tabControlSettings, "_tabControlSettings");
            this._tabControlSettings.Controls.Add(this._tabPageWavyLine);
            this._tabControlSettings.Controls.Add(this._tabPageIrregularLine);
            this._tabControlSettings.Name = "_tabControlSettings";
            this._tabControlSettings.SelectedIndex = 0;
            this._tabControlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // _tabPageWavyLine
            // 
            resources.ApplyResources(this._tabPageWavyLine, "_tabPageWavyLine");
            this._tabPageWavyLine.Controls.Add(this._ucWavyLineOptions);
            this._tabPageWavyLine.Name = "_tabPageWavyLine";
            this._tabPageWavyLine.UseVisualStyleBackColor = true;
            // 
            // _ucWavyLineOptions
            // 
            resources.ApplyResources(this._ucWavyLineOptions, "_ucWavyLineOptions");
            this._ucWavyLineOptions.Name = "_ucWavyLineOptions";
            this._ucWavyLineOptions.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _tabPageIrregularLine
            // 
            resources.ApplyResources(this._tabPageIrregularLine, "_tabPageIrregularLine");
            this._tabPageIrregularLine.Controls.Add(this._ucIrregularLineOptions);
            this._tabPageIrregularLine.Name = "_tabPageIrregularLine";
            this._tabPageIrregularLine.UseVisualStyleBackColor = true;
            // 
            // _ucIrregularLineOptions
            // 
            resources.ApplyResources(this._ucIrregularLineOptions, "_ucIrregularLineOptions");
            this._ucIrregularLineOptions.Name = "_ucIrregularLineOptions";
            this._ucIrregularLineOptions.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblChooseLine
            // 
            resources.ApplyResources(this._lblChooseLine, "_lblChooseLine");
            this._lblChooseLine.Name = "_lblChooseLine";
            // 
            // _pnlButtons
            // 
            resources.ApplyResources(this._pnlButtons, "_pnlButtons");
            this._pnlButtons.Controls.Add(this._toolStrip);
            this._pnlButtons.Name = "_pnlButtons";
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.ImageScalingSize = new System.Drawing.Size(28, 28);
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolBottonHorizontalSplit,
            this._toolBottonHorizontalSplitKeepTop,
            this._toolBottonHorizontalSplitKeepBottom,
            this._toolBottonVerticalSplit,
            this._toolBottonVerticalSplitKeepLeft,
            this._toolBottonVerticalSplitKeepRight});
            this._toolStrip.Name = "_toolStrip";
            // 
            // _toolBottonHorizontalSplit
            // 
            resources.ApplyResources(this._toolBottonHorizontalSplit, "_toolBottonHorizontalSplit");
            this._toolBottonHorizontalSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonHorizontalSplit.Image = Properties.Resources.horizontal_split_mid;
            this._toolBottonHorizontalSplit.Name = "_toolBottonHorizontalSplit";
            this._toolBottonHorizontalSplit.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonHorizontalSplit.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonHorizontalSplit.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _toolBottonHorizontalSplitKeepTop
            // 
            resources.ApplyResources(this._toolBottonHorizontalSplitKeepTop, "_toolBottonHorizontalSplitKeepTop");
            this._toolBottonHorizontalSplitKeepTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonHorizontalSplitKeepTop.Image = Properties.Resources.horizontal_split_keeptop_mid;
            this._toolBottonHorizontalSplitKeepTop.Name = "_toolBottonHorizontalSplitKeepTop";
            this._toolBottonHorizontalSplitKeepTop.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonHorizontalSplitKeepTop.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonHorizontalSplitKeepTop.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _toolBottonHorizontalSplitKeepBottom
            // 
            resources.ApplyResources(this._toolBottonHorizontalSplitKeepBottom, "_toolBottonHorizontalSplitKeepBottom");
            this._toolBottonHorizontalSplitKeepBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonHorizontalSplitKeepBottom.Image = Properties.Resources.horizontal_split_keepbottom_mid;
            this._toolBottonHorizontalSplitKeepBottom.Name = "_toolBottonHorizontalSplitKeepBottom";
            this._toolBottonHorizontalSplitKeepBottom.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonHorizontalSplitKeepBottom.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonHorizontalSplitKeepBottom.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _toolBottonVerticalSplit
            // 
            resources.ApplyResources(this._toolBottonVerticalSplit, "_toolBottonVerticalSplit");
            this._toolBottonVerticalSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonVerticalSplit.Image = Properties.Resources.vertical_split_mid;
            this._toolBottonVerticalSplit.Name = "_toolBottonVerticalSplit";
            this._toolBottonVerticalSplit.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonVerticalSplit.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonVerticalSplit.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _toolBottonVerticalSplitKeepLeft
            // 
            resources.ApplyResources(this._toolBottonVerticalSplitKeepLeft, "_toolBottonVerticalSplitKeepLeft");
            this._toolBottonVerticalSplitKeepLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonVerticalSplitKeepLeft.Image = Properties.Resources.vertical_split_keepleft_mid;
            this._toolBottonVerticalSplitKeepLeft.Name = "_toolBottonVerticalSplitKeepLeft";
            this._toolBottonVerticalSplitKeepLeft.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonVerticalSplitKeepLeft.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonVerticalSplitKeepLeft.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _toolBottonVerticalSplitKeepRight
            // 
            resources.ApplyResources(this._toolBottonVerticalSplitKeepRight, "_toolBottonVerticalSplitKeepRight");
            this._toolBottonVerticalSplitKeepRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolBottonVerticalSplitKeepRight.Image = Properties.Resources.vertical_split_keepright_mid;
            this._toolBottonVerticalSplitKeepRight.Name = "_toolBottonVerticalSplitKeepRight";
            this._toolBottonVerticalSplitKeepRight.Padding = new System.Windows.Forms.Padding(5);
            this._toolBottonVerticalSplitKeepRight.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this._toolBottonVerticalSplitKeepRight.Click += new System.EventHandler(this.OnSplitButtonClick);
            // 
            // _cboxSaveAsDefault
            // 
            resources.ApplyResources(this._cboxSaveAsDefault, "_cboxSaveAsDefault");
            this._cboxSaveAsDefault.Name = "_cboxSaveAsDefault";
            this._cboxSaveAsDefault.UseVisualStyleBackColor = true;
            this._cboxSaveAsDefault.CheckedChanged += new System.EventHandler(this._cboxSaveAsDefault_CheckedChanged);
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this.lblSplitDirection);
            this._pnlTop.Controls.Add(this._lblChooseLine);
            this._pnlTop.Controls.Add(this._btnChoosePatterns);
            this._pnlTop.Controls.Add(this._pnlButtons);
            this._pnlTop.Name = "_pnlTop";
            // 
            // lblSplitDirection
            // 
            resources.ApplyResources(this.lblSplitDirection, "lblSplitDirection");
            this.lblSplitDirection.Name = "lblSplitDirection";
            // 
            // _btnChoosePatterns
            // 
            resources.ApplyResources(this._btnChoosePatterns, "_btnChoosePatterns");
            this._btnChoosePatterns.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnChoosePatterns.BackColor = System.Drawing.Color.Transparent;
            this._btnChoosePatterns.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnChoosePatterns.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnChoosePatterns.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnChoosePatterns.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnChoosePatterns.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnChoosePatterns.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnChoosePatterns.FadingSpeed = 35;
            this._btnChoosePatterns.FlatAppearance.BorderSize = 0;
            this._btnChoosePatterns.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnChoosePatterns.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnChoosePatterns.ImageOffsetX = 2;
            this._btnChoosePatterns.ImageOffsetY = 0;
            this._btnChoosePatterns.IsPressed = false;
            this._btnChoosePatterns.KeepPress = false;
            this._btnChoosePatterns.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnChoosePatterns.MenuPos = new System.Drawing.Point(0, 0);
            this._btnChoosePatterns.Name = "_btnChoosePatterns";
            this._btnChoosePatterns.Radius = 6;
            this._btnChoosePatterns.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnChoosePatterns.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnChoosePatterns.SplitDistance = 15;
            this._btnChoosePatterns.Title = "";
            this._btnChoosePatterns.UseVisualStyleBackColor = true;
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._gboxSettings);
            this._pnlMain.Controls.Add(this._pnlAddition);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _pnlAddition
            // 
            resources.ApplyResources(this._pnlAddition, "_pnlAddition");
            this._pnlAddition.Controls.Add(this._lblNote);
            this._pnlAddition.Controls.Add(this._cboxSaveAsDefault);
            this._pnlAddition.Name = "_pnlAddition";
            // 
            // _lblNote
            // 
            resources.ApplyResources(this._lblNote, "_lblNote");
            this._lblNote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblNote.Name = "_lblNote";
            // 
            // FormSplitShape
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSplitShape";
            this.Load += new System.EventHandler(this.FormSplitShape_Load);
            this.Resize += new System.EventHandler(this.FormSplitShape_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._gboxSettings.ResumeLayout(false);
            this._tabControlSettings.ResumeLayout(false);
            this._tabPageWavyLine.ResumeLayout(false);
            this._tabPageIrregularLine.ResumeLayout(false);
            this._pnlButtons.ResumeLayout(false);
            this._pnlButtons.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlMain.ResumeLayout(false);
            this._pnlAddition.ResumeLayout(false);
            this._pnlAddition.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
