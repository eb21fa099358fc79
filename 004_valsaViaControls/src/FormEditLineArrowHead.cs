using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using System.ComponentModel;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public class FormEditLineArrowHead : Form
    {
        // *******************************************************************
        // Private Fields
        // *******************************************************************
        private LineArrowHead _data;
        /// <summary>
        /// Tells which arrow head is being edited. It starts as None, is replaced by SetData or the
        /// ArrowType setter, and is sent with every change notification.
        /// </summary>
        private LineArrowHeadType _arrowType;
        /// <summary>
        /// May be null; change notifications are then skipped.
        /// </summary>
        private IDataEventListener _dataListener;

        // *******************************************************************
        // Private Controls
        // *******************************************************************
        private IContainer components;
        private Panel _pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private Panel _pnlMain;
        private UCConfigLineArrowHead _ucConfigLineArrowHead;

        public FormEditLineArrowHead(IDataEventListener dataListener)
        {
            _dataListener = dataListener;
            InitializeComponent();
            // Gives _data a fresh instance, so GetData has something to copy from even if SetData
            // is never called.
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new LineArrowHead();
            _arrowType = LineArrowHeadType.None;
        }

        #region Public Properties and Methods
        // *******************************************************************
        // Public Properties and Methods
        // *******************************************************************
        public void Init(IDialogFactory dialogFactory, IPicDocument picDoc)
        {
            _ucConfigLineArrowHead.Init(dialogFactory, picDoc);
        }

        public void SetData(LineArrowHead data, LineArrowHeadType arrowType,
            SimpleColor previewLineColor)
        {
            _arrowType = arrowType;
            // Copies into the form's own object, so edits made through the control reach the
            // caller's instance only through GetData.
            _data.CopyFrom(data);
            // The control receives _data itself, the same object the change handler later reports
            // and GetData copies out.
            _ucConfigLineArrowHead.SetCurrentData(_data);
            _ucConfigLineArrowHead.SetPreviewLineColor(previewLineColor);
            // The handler is attached here and not in InitializeComponent, so no change reaches
            // the listener before SetData has run.
            _ucConfigLineArrowHead.DataChanged +=
                _ucConfigLineArrowHead_DataChanged;
            SetControlStatus();
        }

        public void GetData(LineArrowHead data)
        {
            // A null target is ignored and nothing is copied.
            if (data != null)
                data.CopyFrom(_data);
        }

        public LineArrowHeadType ArrowType
        {
            get { return _arrowType; }
            set { _arrowType = value; }
        }

        private void SetControlStatus()
        {
            // Recomputed in SetData and again at Load. An arrow head without data leaves the whole
            // editor panel disabled.
            _pnlMain.Enabled = _data.HasData;
        }
        #endregion

        // *******************************************************************
        // Private Event Handlers
        // *******************************************************************
        private void FormEditLineArrowHead_Load(object sender, EventArgs e)
        {
            try
            {
                SetControlStatus();
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void FormEditLineArrowHead_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, new Control[]{btnOK,btnCancel});
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _ucConfigLineArrowHead_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // Without a listener, changes are not reported at all.
                if (_dataListener != null)
                {
                    // Built from _data as it stands, with nothing read back from the control
                    // first. The listener therefore sees whatever state the control left in the
                    // object it was given.
                    LineArrowHeadData data = new LineArrowHeadData(
                        _data, _arrowType);
                    _dataListener.OnDataChanged(data);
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
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEditLineArrowHead));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._ucConfigLineArrowHead = new valsaVia.Controls.UCConfigLineArrowHead();
            this._pnlBottom.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this.btnCancel);
            this._pnlBottom.Controls.Add(this.btnOK);
            this._pnlBottom.Name = "_pnlBottom";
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
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._ucConfigLineArrowHead);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _ucConfigLineArrow
            // 
            resources.ApplyResources(this._ucConfigLineArrowHead, "_ucConfigLineArrow");
            this._ucConfigLineArrowHead.Name = "_ucConfigLineArrow";
            // 
            // FormEditLineArrowHead
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditLineArrow";
            this.Load += new System.EventHandler(this.FormEditLineArrowHead_Load);
            this.Resize += new System.EventHandler(this.FormEditLineArrowHead_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
