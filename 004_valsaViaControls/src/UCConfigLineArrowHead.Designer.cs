namespace valsaVia.Controls
{
    partial class UCConfigLineArrowHead
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox _cboxRotateWithLine;
        private System.Windows.Forms.CheckBox _cboxFillSameColorAsLine;
        private valsaVia.Utility.UCConfigAngle _ucAngle;
        private System.Windows.Forms.Panel _pnlSettings;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox _gboxSize;
        private System.Windows.Forms.Label _lblFillOpacity;
        private System.Windows.Forms.Label lblColor;
        private valsaVia.Utility.SelectAlphaButton _btnFillOpacity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private valsaVia.Utility.SelectAlphaButton _btnLineOpacity;
        private System.Windows.Forms.CheckBox _cboxIncreaseWithLineThickness;
        private System.Windows.Forms.Label lblPixel;
        private System.Windows.Forms.NumericUpDown _spinLineThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.NumericUpDown _spinShapeHeight;
        private System.Windows.Forms.NumericUpDown _spinShapeWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblWidth;
        private valsaVia.Utility.SelectColorButton _btnFillColor;
        private valsaVia.Utility.SelectColorButton _btnLineColor;
        private System.Windows.Forms.CheckBox _cboxOutlineSameColorAsLine;
        private System.Windows.Forms.GroupBox _gboxAlignment;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown _spinEndPointOffset;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _spinAlignmentY;
        private System.Windows.Forms.NumericUpDown _spinAlignmentX;
        private System.Windows.Forms.Label _lblAlignmentY;
        private System.Windows.Forms.Label _lblAlignmentX;
        private System.Windows.Forms.GroupBox _gboxRotation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblJoin;
        private System.Windows.Forms.ComboBox _cboxLineJoin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown _spinSizeIncreaseRate;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Panel _pnlArrowShapeButtons;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _btnSearchShape;
        private System.Windows.Forms.ToolStripButton _btnPreviewArrowAsHead;
        private System.Windows.Forms.ToolStripButton _btnPreviewArrowAsTail;
        private UCLineArrowHeadPreviewer _ucArrowHeadPreviewer;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfigLineArrowHead));
            this._cboxRotateWithLine = new System.Windows.Forms.CheckBox();
            this._cboxFillSameColorAsLine = new System.Windows.Forms.CheckBox();
            this._pnlSettings = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._ucArrowHeadPreviewer = new valsaVia.Controls.UCLineArrowHeadPreviewer();
            this._pnlArrowShapeButtons = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnSearchShape = new System.Windows.Forms.ToolStripButton();
            this._btnPreviewArrowAsHead = new System.Windows.Forms.ToolStripButton();
            this._btnPreviewArrowAsTail = new System.Windows.Forms.ToolStripButton();
            this._gboxRotation = new System.Windows.Forms.GroupBox();
            this._ucAngle = new valsaVia.Utility.UCConfigAngle();
            this._gboxAlignment = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._spinEndPointOffset = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._spinAlignmentY = new System.Windows.Forms.NumericUpDown();
            this._spinAlignmentX = new System.Windows.Forms.NumericUpDown();
            this._lblAlignmentY = new System.Windows.Forms.Label();
            this._lblAlignmentX = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._btnFillColor = new valsaVia.Utility.SelectColorButton();
            this._lblFillOpacity = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this._btnFillOpacity = new valsaVia.Utility.SelectAlphaButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._cboxLineJoin = new System.Windows.Forms.ComboBox();
            this.lblJoin = new System.Windows.Forms.Label();
            this._cboxOutlineSameColorAsLine = new System.Windows.Forms.CheckBox();
            this._btnLineColor = new valsaVia.Utility.SelectColorButton();
            this.lblPixel = new System.Windows.Forms.Label();
            this._spinLineThickness = new System.Windows.Forms.NumericUpDown();
            this.lblThickness = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._btnLineOpacity = new valsaVia.Utility.SelectAlphaButton();
            this._gboxSize = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._spinSizeIncreaseRate = new System.Windows.Forms.NumericUpDown();
            this._cboxIncreaseWithLineThickness = new System.Windows.Forms.CheckBox();
            this._spinShapeHeight = new System.Windows.Forms.NumericUpDown();
            this._spinShapeWidth = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this._lblWidth = new System.Windows.Forms.Label();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._pnlSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this._pnlArrowShapeButtons.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._gboxRotation.SuspendLayout();
            this._gboxAlignment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEndPointOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinAlignmentY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinAlignmentX)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinLineThickness)).BeginInit();
            this._gboxSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSizeIncreaseRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShapeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShapeWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // _cboxRotateWithLine
            // 
            resources.ApplyResources(this._cboxRotateWithLine, "_cboxRotateWithLine");
            this._cboxRotateWithLine.Name = "_cboxRotateWithLine";
            this._toolTip.SetToolTip(this._cboxRotateWithLine, resources.GetString("_cboxRotateWithLine.ToolTip"));
            this._cboxRotateWithLine.UseVisualStyleBackColor = true;
            this._cboxRotateWithLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _cboxFillSameColorAsLine
            // 
            resources.ApplyResources(this._cboxFillSameColorAsLine, "_cboxFillSameColorAsLine");
            this._cboxFillSameColorAsLine.Name = "_cboxFillSameColorAsLine";
            this._toolTip.SetToolTip(this._cboxFillSameColorAsLine, resources.GetString("_cboxFillSameColorAsLine.ToolTip"));
            this._cboxFillSameColorAsLine.UseVisualStyleBackColor = true;
            this._cboxFillSameColorAsLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _pnlSettings
            // 
            resources.ApplyResources(this._pnlSettings, "_pnlSettings");
            this._pnlSettings.Controls.Add(this.groupBox3);
            this._pnlSettings.Controls.Add(this._gboxRotation);
            this._pnlSettings.Controls.Add(this._gboxAlignment);
            this._pnlSettings.Controls.Add(this.groupBox2);
            this._pnlSettings.Controls.Add(this.groupBox1);
            this._pnlSettings.Controls.Add(this._gboxSize);
            this._pnlSettings.Name = "_pnlSettings";
            this._toolTip.SetToolTip(this._pnlSettings, resources.GetString("_pnlSettings.ToolTip"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this._ucArrowHeadPreviewer);
            this.groupBox3.Controls.Add(this._pnlArrowShapeButtons);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this._toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // _ucArrowHeadPreviewer
            // 
            resources.ApplyResources(this._ucArrowHeadPreviewer, "_ucArrowHeadPreviewer");
            this._ucArrowHeadPreviewer.ArrowFocus = valsaVia.Interface.PreviewArrowFocus.Other;
            this._ucArrowHeadPreviewer.BackColor = System.Drawing.Color.White;
            this._ucArrowHeadPreviewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._ucArrowHeadPreviewer.Name = "_ucArrowHeadPreviewer";
            this._ucArrowHeadPreviewer.ShowCaption = false;
            this._toolTip.SetToolTip(this._ucArrowHeadPreviewer, resources.GetString("_ucArrowHeadPreviewer.ToolTip"));
            // 
            // _pnlArrowShapeButtons
            // 
            resources.ApplyResources(this._pnlArrowShapeButtons, "_pnlArrowShapeButtons");
            this._pnlArrowShapeButtons.Controls.Add(this._toolStrip);
            this._pnlArrowShapeButtons.Name = "_pnlArrowShapeButtons";
            this._toolTip.SetToolTip(this._pnlArrowShapeButtons, resources.GetString("_pnlArrowShapeButtons.ToolTip"));
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnSearchShape,
            this._btnPreviewArrowAsHead,
            this._btnPreviewArrowAsTail});
            this._toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this._toolStrip.Name = "_toolStrip";
            this._toolTip.SetToolTip(this._toolStrip, resources.GetString("_toolStrip.ToolTip"));
            // 
            // _btnSearchShape
            // 
            resources.ApplyResources(this._btnSearchShape, "_btnSearchShape");
            this._btnSearchShape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSearchShape.Image = global::valsaVia.Controls.Properties.Resources.Search;
            this._btnSearchShape.Name = "_btnSearchShape";
            this._btnSearchShape.Click += new System.EventHandler(this._btnSearchShape_Click);
            // 
            // _btnPreviewArrowAsHead
            // 
            resources.ApplyResources(this._btnPreviewArrowAsHead, "_btnPreviewArrowAsHead");
            this._btnPreviewArrowAsHead.CheckOnClick = true;
            this._btnPreviewArrowAsHead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnPreviewArrowAsHead.Image = global::valsaVia.Controls.Properties.Resources.LineArrow_Right;
            this._btnPreviewArrowAsHead.Name = "_btnPreviewArrowAsHead";
            // 
            // _btnPreviewArrowAsTail
            // 
            resources.ApplyResources(this._btnPreviewArrowAsTail, "_btnPreviewArrowAsTail");
            this._btnPreviewArrowAsTail.CheckOnClick = true;
            this._btnPreviewArrowAsTail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnPreviewArrowAsTail.Image = global::valsaVia.Controls.Properties.Resources.LineArrow_Left;
            this._btnPreviewArrowAsTail.Name = "_btnPreviewArrowAsTail";
            // 
            // _gboxRotation
            // 
            resources.ApplyResources(this._gboxRotation, "_gboxRotation");
            this._gboxRotation.Controls.Add(this._cboxRotateWithLine);
            this._gboxRotation.Controls.Add(this._ucAngle);
            this._gboxRotation.Name = "_gboxRotation";
            this._gboxRotation.TabStop = false;
            this._toolTip.SetToolTip(this._gboxRotation, resources.GetString("_gboxRotation.ToolTip"));
            // 
            // _ucAngle
            // 
            resources.ApplyResources(this._ucAngle, "_ucAngle");
            this._ucAngle.Name = "_ucAngle";
            this._toolTip.SetToolTip(this._ucAngle, resources.GetString("_ucAngle.ToolTip"));
            this._ucAngle.Value = 0D;
            this._ucAngle.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxAlignment
            // 
            resources.ApplyResources(this._gboxAlignment, "_gboxAlignment");
            this._gboxAlignment.Controls.Add(this.label8);
            this._gboxAlignment.Controls.Add(this.label6);
            this._gboxAlignment.Controls.Add(this.label7);
            this._gboxAlignment.Controls.Add(this._spinEndPointOffset);
            this._gboxAlignment.Controls.Add(this.label5);
            this._gboxAlignment.Controls.Add(this.label4);
            this._gboxAlignment.Controls.Add(this._spinAlignmentY);
            this._gboxAlignment.Controls.Add(this._spinAlignmentX);
            this._gboxAlignment.Controls.Add(this._lblAlignmentY);
            this._gboxAlignment.Controls.Add(this._lblAlignmentX);
            this._gboxAlignment.Name = "_gboxAlignment";
            this._gboxAlignment.TabStop = false;
            this._toolTip.SetToolTip(this._gboxAlignment, resources.GetString("_gboxAlignment.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this._toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this._toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this._toolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // _spinEndPointOffset
            // 
            resources.ApplyResources(this._spinEndPointOffset, "_spinEndPointOffset");
            this._spinEndPointOffset.Name = "_spinEndPointOffset";
            this._toolTip.SetToolTip(this._spinEndPointOffset, resources.GetString("_spinEndPointOffset.ToolTip"));
            this._spinEndPointOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this._toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this._toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // _spinAlignmentY
            // 
            resources.ApplyResources(this._spinAlignmentY, "_spinAlignmentY");
            this._spinAlignmentY.DecimalPlaces = 2;
            this._spinAlignmentY.Name = "_spinAlignmentY";
            this._toolTip.SetToolTip(this._spinAlignmentY, resources.GetString("_spinAlignmentY.ToolTip"));
            this._spinAlignmentY.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinAlignmentX
            // 
            resources.ApplyResources(this._spinAlignmentX, "_spinAlignmentX");
            this._spinAlignmentX.DecimalPlaces = 2;
            this._spinAlignmentX.Name = "_spinAlignmentX";
            this._toolTip.SetToolTip(this._spinAlignmentX, resources.GetString("_spinAlignmentX.ToolTip"));
            this._spinAlignmentX.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblAlignmentY
            // 
            resources.ApplyResources(this._lblAlignmentY, "_lblAlignmentY");
            this._lblAlignmentY.Name = "_lblAlignmentY";
            this._toolTip.SetToolTip(this._lblAlignmentY, resources.GetString("_lblAlignmentY.ToolTip"));
            // 
            // _lblAlignmentX
            // 
            resources.ApplyResources(this._lblAlignmentX, "_lblAlignmentX");
            this._lblAlignmentX.Name = "_lblAlignmentX";
            this._toolTip.SetToolTip(this._lblAlignmentX, resources.GetString("_lblAlignmentX.ToolTip"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this._btnFillColor);
            this.groupBox2.Controls.Add(this._lblFillOpacity);
            this.groupBox2.Controls.Add(this.lblColor);
            this.groupBox2.Controls.Add(this._btnFillOpacity);
            this.groupBox2.Controls.Add(this._cboxFillSameColorAsLine);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this._toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // _btnFillColor
            // 
            resources.ApplyResources(this._btnFillColor, "_btnFillColor");
            this._btnFillColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Down;
            this._btnFillColor.BackColor = System.Drawing.Color.Transparent;
            this._btnFillColor.ColorBarHeight = 13;
            this._btnFillColor.ColorBarLeft = 4;
            this._btnFillColor.ColorBarTop = 4;
            this._btnFillColor.ColorBarWidth = 15;
            this._btnFillColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnFillColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnFillColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnFillColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnFillColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnFillColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnFillColor.CurrentColor = System.Drawing.Color.Black;
            this._btnFillColor.FadingSpeed = 35;
            this._btnFillColor.FlatAppearance.BorderSize = 0;
            this._btnFillColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Alone;
            this._btnFillColor.HasColor = true;
            this._btnFillColor.HasNoColorOption = false;
            this._btnFillColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MarginLeft;
            this._btnFillColor.ImageOffsetX = 4;
            this._btnFillColor.ImageOffsetY = -1;
            this._btnFillColor.IsPressed = false;
            this._btnFillColor.KeepPress = false;
            this._btnFillColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnFillColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnFillColor.Name = "_btnFillColor";
            this._btnFillColor.NoColorOptionCaption = "No Color";
            this._btnFillColor.Radius = 6;
            this._btnFillColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnFillColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Right;
            this._btnFillColor.SplitDistance = 13;
            this._btnFillColor.Title = "";
            this._toolTip.SetToolTip(this._btnFillColor, resources.GetString("_btnFillColor.ToolTip"));
            this._btnFillColor.UseVisualStyleBackColor = true;
            this._btnFillColor.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this._btnFillColor.DataChanged += new System.EventHandler(this.OnDataChanged);
            this._btnFillColor.DataUnchanged += new System.EventHandler(this.OnDataUnchanged);
            // 
            // _lblFillOpacity
            // 
            resources.ApplyResources(this._lblFillOpacity, "_lblFillOpacity");
            this._lblFillOpacity.Name = "_lblFillOpacity";
            this._toolTip.SetToolTip(this._lblFillOpacity, resources.GetString("_lblFillOpacity.ToolTip"));
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            this._toolTip.SetToolTip(this.lblColor, resources.GetString("lblColor.ToolTip"));
            // 
            // _btnFillOpacity
            // 
            resources.ApplyResources(this._btnFillOpacity, "_btnFillOpacity");
            this._btnFillOpacity.AlphaValue = 255;
            this._btnFillOpacity.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Down;
            this._btnFillOpacity.BackColor = System.Drawing.Color.Transparent;
            this._btnFillOpacity.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnFillOpacity.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnFillOpacity.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnFillOpacity.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnFillOpacity.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnFillOpacity.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnFillOpacity.FadingSpeed = 35;
            this._btnFillOpacity.FlatAppearance.BorderSize = 0;
            this._btnFillOpacity.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Alone;
            this._btnFillOpacity.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnFillOpacity.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MarginLeft;
            this._btnFillOpacity.ImageOffsetX = 3;
            this._btnFillOpacity.ImageOffsetY = 0;
            this._btnFillOpacity.IsPressed = false;
            this._btnFillOpacity.KeepPress = false;
            this._btnFillOpacity.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnFillOpacity.MenuPos = new System.Drawing.Point(0, 0);
            this._btnFillOpacity.Name = "_btnFillOpacity";
            this._btnFillOpacity.Radius = 6;
            this._btnFillOpacity.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnFillOpacity.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Right;
            this._btnFillOpacity.SplitDistance = 13;
            this._btnFillOpacity.Title = "";
            this._toolTip.SetToolTip(this._btnFillOpacity, resources.GetString("_btnFillOpacity.ToolTip"));
            this._btnFillOpacity.UseVisualStyleBackColor = true;
            this._btnFillOpacity.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this._btnFillOpacity.DataChanged += new System.EventHandler(this.OnDataChanged);
            this._btnFillOpacity.DataUnchanged += new System.EventHandler(this.OnDataUnchanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this._cboxLineJoin);
            this.groupBox1.Controls.Add(this.lblJoin);
            this.groupBox1.Controls.Add(this._cboxOutlineSameColorAsLine);
            this.groupBox1.Controls.Add(this._btnLineColor);
            this.groupBox1.Controls.Add(this.lblPixel);
            this.groupBox1.Controls.Add(this._spinLineThickness);
            this.groupBox1.Controls.Add(this.lblThickness);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._btnLineOpacity);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this._toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // _cboxLineJoin
            // 
            resources.ApplyResources(this._cboxLineJoin, "_cboxLineJoin");
            this._cboxLineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxLineJoin.FormattingEnabled = true;
            this._cboxLineJoin.Name = "_cboxLineJoin";
            this._toolTip.SetToolTip(this._cboxLineJoin, resources.GetString("_cboxLineJoin.ToolTip"));
            this._cboxLineJoin.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblJoin
            // 
            resources.ApplyResources(this.lblJoin, "lblJoin");
            this.lblJoin.Name = "lblJoin";
            this._toolTip.SetToolTip(this.lblJoin, resources.GetString("lblJoin.ToolTip"));
            // 
            // _cboxOutlineSameColorAsLine
            // 
            resources.ApplyResources(this._cboxOutlineSameColorAsLine, "_cboxOutlineSameColorAsLine");
            this._cboxOutlineSameColorAsLine.Name = "_cboxOutlineSameColorAsLine";
            this._toolTip.SetToolTip(this._cboxOutlineSameColorAsLine, resources.GetString("_cboxOutlineSameColorAsLine.ToolTip"));
            this._cboxOutlineSameColorAsLine.UseVisualStyleBackColor = true;
            this._cboxOutlineSameColorAsLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnLineColor
            // 
            resources.ApplyResources(this._btnLineColor, "_btnLineColor");
            this._btnLineColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Down;
            this._btnLineColor.BackColor = System.Drawing.Color.Transparent;
            this._btnLineColor.ColorBarHeight = 13;
            this._btnLineColor.ColorBarLeft = 4;
            this._btnLineColor.ColorBarTop = 4;
            this._btnLineColor.ColorBarWidth = 15;
            this._btnLineColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnLineColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnLineColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnLineColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnLineColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnLineColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnLineColor.CurrentColor = System.Drawing.Color.Black;
            this._btnLineColor.FadingSpeed = 35;
            this._btnLineColor.FlatAppearance.BorderSize = 0;
            this._btnLineColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Alone;
            this._btnLineColor.HasColor = true;
            this._btnLineColor.HasNoColorOption = false;
            this._btnLineColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MarginLeft;
            this._btnLineColor.ImageOffsetX = 4;
            this._btnLineColor.ImageOffsetY = -1;
            this._btnLineColor.IsPressed = false;
            this._btnLineColor.KeepPress = false;
            this._btnLineColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnLineColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnLineColor.Name = "_btnLineColor";
            this._btnLineColor.NoColorOptionCaption = "No Color";
            this._btnLineColor.Radius = 6;
            this._btnLineColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnLineColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Right;
            this._btnLineColor.SplitDistance = 13;
            this._btnLineColor.Title = "";
            this._toolTip.SetToolTip(this._btnLineColor, resources.GetString("_btnLineColor.ToolTip"));
            this._btnLineColor.UseVisualStyleBackColor = true;
            this._btnLineColor.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this._btnLineColor.DataChanged += new System.EventHandler(this.OnDataChanged);
            this._btnLineColor.DataUnchanged += new System.EventHandler(this.OnDataUnchanged);
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            this._toolTip.SetToolTip(this.lblPixel, resources.GetString("lblPixel.ToolTip"));
            // 
            // _spinLineThickness
            // 
            resources.ApplyResources(this._spinLineThickness, "_spinLineThickness");
            this._spinLineThickness.Name = "_spinLineThickness";
            this._toolTip.SetToolTip(this._spinLineThickness, resources.GetString("_spinLineThickness.ToolTip"));
            this._spinLineThickness.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblThickness
            // 
            resources.ApplyResources(this.lblThickness, "lblThickness");
            this.lblThickness.Name = "lblThickness";
            this._toolTip.SetToolTip(this.lblThickness, resources.GetString("lblThickness.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // _btnLineOpacity
            // 
            resources.ApplyResources(this._btnLineOpacity, "_btnLineOpacity");
            this._btnLineOpacity.AlphaValue = 255;
            this._btnLineOpacity.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Down;
            this._btnLineOpacity.BackColor = System.Drawing.Color.Transparent;
            this._btnLineOpacity.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnLineOpacity.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnLineOpacity.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnLineOpacity.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnLineOpacity.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnLineOpacity.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnLineOpacity.FadingSpeed = 35;
            this._btnLineOpacity.FlatAppearance.BorderSize = 0;
            this._btnLineOpacity.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Alone;
            this._btnLineOpacity.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnLineOpacity.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MarginLeft;
            this._btnLineOpacity.ImageOffsetX = 3;
            this._btnLineOpacity.ImageOffsetY = 0;
            this._btnLineOpacity.IsPressed = false;
            this._btnLineOpacity.KeepPress = false;
            this._btnLineOpacity.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnLineOpacity.MenuPos = new System.Drawing.Point(0, 0);
            this._btnLineOpacity.Name = "_btnLineOpacity";
            this._btnLineOpacity.Radius = 6;
            this._btnLineOpacity.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnLineOpacity.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Right;
            this._btnLineOpacity.SplitDistance = 13;
            this._btnLineOpacity.Title = "";
            this._toolTip.SetToolTip(this._btnLineOpacity, resources.GetString("_btnLineOpacity.ToolTip"));
            this._btnLineOpacity.UseVisualStyleBackColor = true;
            this._btnLineOpacity.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this._btnLineOpacity.DataChanged += new System.EventHandler(this.OnDataChanged);
            this._btnLineOpacity.DataUnchanged += new System.EventHandler(this.OnDataUnchanged);
            // 
            // _gboxSize
            // 
            resources.ApplyResources(this._gboxSize, "_gboxSize");
            this._gboxSize.Controls.Add(this.label11);
            this._gboxSize.Controls.Add(this.label10);
            this._gboxSize.Controls.Add(this.label9);
            this._gboxSize.Controls.Add(this._spinSizeIncreaseRate);
            this._gboxSize.Controls.Add(this._cboxIncreaseWithLineThickness);
            this._gboxSize.Controls.Add(this._spinShapeHeight);
            this._gboxSize.Controls.Add(this._spinShapeWidth);
            this._gboxSize.Controls.Add(this.label3);
            this._gboxSize.Controls.Add(this._lblWidth);
            this._gboxSize.Name = "_gboxSize";
            this._gboxSize.TabStop = false;
            this._toolTip.SetToolTip(this._gboxSize, resources.GetString("_gboxSize.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this._toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this._toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this._toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // _spinSizeIncreaseRate
            // 
            resources.ApplyResources(this._spinSizeIncreaseRate, "_spinSizeIncreaseRate");
            this._spinSizeIncreaseRate.DecimalPlaces = 2;
            this._spinSizeIncreaseRate.Name = "_spinSizeIncreaseRate";
            this._toolTip.SetToolTip(this._spinSizeIncreaseRate, resources.GetString("_spinSizeIncreaseRate.ToolTip"));
            this._spinSizeIncreaseRate.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _cboxIncreaseWithLineThickness
            // 
            resources.ApplyResources(this._cboxIncreaseWithLineThickness, "_cboxIncreaseWithLineThickness");
            this._cboxIncreaseWithLineThickness.Name = "_cboxIncreaseWithLineThickness";
            this._toolTip.SetToolTip(this._cboxIncreaseWithLineThickness, resources.GetString("_cboxIncreaseWithLineThickness.ToolTip"));
            this._cboxIncreaseWithLineThickness.UseVisualStyleBackColor = true;
            this._cboxIncreaseWithLineThickness.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinShapeHeight
            // 
            resources.ApplyResources(this._spinShapeHeight, "_spinShapeHeight");
            this._spinShapeHeight.DecimalPlaces = 2;
            this._spinShapeHeight.Name = "_spinShapeHeight";
            this._toolTip.SetToolTip(this._spinShapeHeight, resources.GetString("_spinShapeHeight.ToolTip"));
            this._spinShapeHeight.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinShapeWidth
            // 
            resources.ApplyResources(this._spinShapeWidth, "_spinShapeWidth");
            this._spinShapeWidth.DecimalPlaces = 2;
            this._spinShapeWidth.Name = "_spinShapeWidth";
            this._toolTip.SetToolTip(this._spinShapeWidth, resources.GetString("_spinShapeWidth.ToolTip"));
            this._spinShapeWidth.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // _lblWidth
            // 
            resources.ApplyResources(this._lblWidth, "_lblWidth");
            this._lblWidth.Name = "_lblWidth";
            this._toolTip.SetToolTip(this._lblWidth, resources.GetString("_lblWidth.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlSettings);
            this.Name = "UCConfigLineArrowHead";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCConfigLineArrow_Load);
            this._pnlSettings.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this._pnlArrowShapeButtons.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._gboxRotation.ResumeLayout(false);
            this._gboxRotation.PerformLayout();
            this._gboxAlignment.ResumeLayout(false);
            this._gboxAlignment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEndPointOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinAlignmentY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinAlignmentX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinLineThickness)).EndInit();
            this._gboxSize.ResumeLayout(false);
            this._gboxSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSizeIncreaseRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShapeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShapeWidth)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
