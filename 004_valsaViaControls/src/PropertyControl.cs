/*
 * A Windows Forms user control that lays out a title bar with a close picture box, an overview
 * panel separated from the body by a splitter, and a body holding font, line and fill settings
 * controls. Init must run before SetEditController or UpdateControlStatus, because it creates the
 * PropertyController that both forward to. Init also passes the picture box, document and edit
 * controller to the overview control. FireAskForCloseEvent raises AskForClose, and
 * OverviewBoxHeight reads or sets the overview panel's height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    /// <summary>
    /// 属性控件
    /// </summary>
    public class PropertyControl : UserControl,IPropertyControl
    {

        public PropertyControl()
        {
            // Must come first, because the close button wrapper and the tooltip below use
            // pictureBoxButtonClose, which is created here.
            InitializeComponent();

            _closeButton = new CloseButton(this, pictureBoxButtonClose);
            SetStyle(ControlStyles.UserPaint, true);
            _toolTip.SetToolTip(pictureBoxButtonClose, Resources.PropertyControl_Close);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="picBox"></param>
        /// <param name="doc"></param>
        /// <param name="edtController"></param>
        public void Init(IPicBox picBox, IPicDocument doc, IEditController edtController , IFileService service)
        {
            _service = service;
            // 设置Overview
            overviewControl.Init(picBox, doc, edtController);
            // The controller is built from the file service stored just above and the three
            // settings controls created in InitializeComponent.
            _controller = new PropertyController(_service,fontSettingsControl, lineSettingsControl, fillSettingsControl);

            
        }

        public void ResetSize()
        {
            ;
        }


        /// <summary>
        /// 设置操作器
        /// </summary>
        /// <param name="editController"></param>
        public void SetEditController(IEditController editController)
        {
            // Requires Init to have run first, since _controller is only assigned there.
            _controller.Init(editController);
            
        }

        /// <summary>
        /// 更改控件的属性
        /// </summary>
        public void UpdateControlStatus()
        {
            _controller.UpdateControlStatus();
            
        }

        #region PropertyControlProperty
        /// <summary>
        /// 概览窗体的高度
        /// </summary>
        public Int32 OverviewBoxHeight
        {
            get { return panelOverview.Height; }
            set
            {
                // A negative value is ignored, so -5 leaves the height unchanged, while 0
                // collapses the panel.
                if (value >= 0) panelOverview.Height = value;
                

            }
        }

        #endregion

        #region PropertyControlPrivateVariable
        /// <summary>
        /// 边框的颜色
        /// </summary>
        private Color _crBorder = Color.FromArgb(176, 176, 176);


        #endregion


        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so it is disposed only on a managed dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyControl));
            _panelMain = new System.Windows.Forms.Panel();
            panelBody = new System.Windows.Forms.Panel();
            fillSettingsControl = new valsaVia.Controls.FillSettingsControl();
            lineSettingsControl = new valsaVia.Controls.LineSettingsControl();
            fontSettingsControl = new valsaVia.Controls.FontSettingsControl();
            splitter1 = new System.Windows.Forms.Splitter();
            panelOverview = new System.Windows.Forms.Panel();
            overviewControl = new valsaVia.Controls.OverviewControl();
            _panelTitle = new System.Windows.Forms.Panel();
            _labelName = new System.Windows.Forms.Label();
            panelButtonClose = new System.Windows.Forms.Panel();
            pictureBoxButtonClose = new System.Windows.Forms.PictureBox();
            _toolTip = new System.Windows.Forms.ToolTip(this.components);
            _panelMain.SuspendLayout();
            panelBody.SuspendLayout();
            panelOverview.SuspendLayout();
            _panelTitle.SuspendLayout();
            panelButtonClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxButtonClose)).BeginInit();
            SuspendLayout();
            // 
            // _panelMain
            // 
            resources.ApplyResources(_panelMain, "_panelMain");
            _panelMain.BackColor = System.Drawing.SystemColors.Control;
            _panelMain.Controls.Add(panelBody);
            _panelMain.Controls.Add(splitter1);
            _panelMain.Controls.Add(panelOverview);
            _panelMain.Controls.Add(_panelTitle);
            _panelMain.Name = "_panelMain";
            // 
            // panelBody
            // 
            resources.ApplyResources(panelBody, "panelBody");
            panelBody.BackColor = System.Drawing.SystemColors.Control;
            panelBody.Controls.Add(fillSettingsControl);
            panelBody.Controls.Add(lineSettingsControl);
            panelBody.Controls.Add(fontSettingsControl);
            panelBody.ForeColor = System.Drawing.SystemColors.ControlText;
            panelBody.Name = "panelBody";
            // 
            // fillSettingsControl
            // 
            resources.ApplyResources(fillSettingsControl, "fillSettingsControl");
            fillSettingsControl.IsDirty = false;
            fillSettingsControl.Name = "fillSettingsControl";
            // 
            // lineSettingsControl
            // 
            resources.ApplyResources(lineSettingsControl, "lineSettingsControl");
            lineSettingsControl.IsDirty = false;
            lineSettingsControl.Name = "lineSettingsControl";
            // 
            // fontSettingsControl
            // 
            resources.ApplyResources(fontSettingsControl, "fontSettingsControl");
            fontSettingsControl.IsDirty = false;
            fontSettingsControl.Name = "fontSettingsControl";
            // 
            // splitter1
            // 
            resources.ApplyResources(splitter1, "splitter1");
            splitter1.Name = "splitter1";
            splitter1.TabStop = false;
            // 
            // panelOverview
            // 
            resources.ApplyResources(panelOverview, "panelOverview");
            panelOverview.BackColor = System.Drawing.SystemColors.Control;
            panelOverview.Controls.Add(overviewControl);
            panelOverview.Name = "panelOverview";
            // 
            // overviewControl
            // 
            resources.ApplyResources(overviewControl, "overviewControl");
            overviewControl.BackColor = System.Drawing.SystemColors.Window;
            overviewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            overviewControl.Name = "overviewControl";
            // 
            // _panelTitle
            // 
            resources.ApplyResources(_panelTitle, "_panelTitle");
            _panelTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(210)), ((System.Byte)(245)));
            _panelTitle.Controls.Add(_labelName);
            _panelTitle.Controls.Add(panelButtonClose);
            _panelTitle.Name = "_panelTitle";
            // 
            // _labelName
            // 
            resources.ApplyResources(_labelName, "_labelName");
            _labelName.ForeColor = System.Drawing.SystemColors.ControlText;
            _labelName.Name = "_labelName";
            // 
            // panelButtonClose
            // 
            panelButtonClose.Controls.Add(pictureBoxButtonClose);
            resources.ApplyResources(panelButtonClose, "panelButtonClose");
            panelButtonClose.Name = "panelButtonClose";
            // 
            // pictureBoxButtonClose
            // 
            resources.ApplyResources(pictureBoxButtonClose, "pictureBoxButtonClose");
            pictureBoxButtonClose.BackColor = System.Drawing.Color.Transparent;
            pictureBoxButtonClose.Name = "pictureBoxButtonClose";
            pictureBoxButtonClose.TabStop = false;
            // 
            // PropertyControl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.DarkGray;
            Controls.Add(_panelMain);
            ForeColor = System.Drawing.SystemColors.ControlDark;
            Name = "PropertyControl";
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            _panelMain.ResumeLayout(false);
            panelBody.ResumeLayout(false);
            panelOverview.ResumeLayout(false);
            _panelTitle.ResumeLayout(false);
            _panelTitle.PerformLayout();
            panelButtonClose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxButtonClose)).EndInit();
            ResumeLayout(false);

        }
        #endregion
        #endregion

        #region PropertyControlPublicEvent
        /// <summary>
        /// 点击button时触发的事件
        /// </summary>
        public event AskToCloseEventHandler AskForClose { add { _askForClose += value; } remove { _askForClose -= value; } }

        /// <summary>
        /// 点击button时触发的事件
        /// </summary>
        private AskToCloseEventHandler _askForClose;
        #endregion


        #region PropertyControlPrivateMethod

        /// <summary>
        /// 触发button时间的函数
        /// </summary>
        public void FireAskForCloseEvent()
        {
            // Nothing is raised when no handler is attached, and the arguments always carry
            // DialogResult.OK.
            if (_askForClose != null) _askForClose(this, new AskToCloseEventArgs(DialogResult.OK));
        }
        private CloseButton _closeButton;
        private PropertyController _controller;
        private Panel _panelMain;
        private Panel panelOverview;
        private OverviewControl overviewControl;
        private Splitter splitter1;
        private Panel panelButtonClose;
        private PictureBox pictureBoxButtonClose;
        private Panel panelBody;
        private LineSettingsControl lineSettingsControl;
        private FillSettingsControl fillSettingsControl;
        private FontSettingsControl fontSettingsControl;
        private ToolTip _toolTip;
        /// <summary>
        /// Set by Init and handed to the PropertyController.
        /// </summary>
        private IFileService _service;
        private Label _labelName;
        private Panel _panelTitle;
        

        #endregion

        
        
        
    }
}
