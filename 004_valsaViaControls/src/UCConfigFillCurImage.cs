/*
 * Edits a zoom factor and an X/Y focus of FillWithCurrentImageSettings through three spinners
 * bound to a private copy of the data. SetData passes values into that copy through CopyFrom and
 * pushes them to the spinners, either at once or at Load if the handle does not exist yet. Each
 * user change to any spinner reads all three values back and raises DataChanged. GetData hands the
 * values out. The _changedByCode flag keeps programmatic spinner updates from counting as user
 * edits.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Controls
{
    /// <summary>
    /// 以当前图片填充 - 配置控件
    /// </summary>
    public class UCConfigFillCurImage : UserControl
    {
        /// <summary>
        /// 当数据变化时触发该事件
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// 系统设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _spinZoomFactor;
        private System.Windows.Forms.Label _lblZoom;
        private System.Windows.Forms.Label _lblX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _spinFocusX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _spinFocusY;
        private System.Windows.Forms.Label _lblY;

        /// <summary>
        /// Starts true so that ValueChanged events raised while the designer code and InitMembers
        /// set spinner values are ignored. The constructor clears it afterwards.
        /// </summary>
        private bool _changedByCode = true;
        private FillWithCurrentImageSettings _data;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public UCConfigFillCurImage()
        {
            InitializeComponent();
            InitMembers();

            _changedByCode = false;
        }

        /// <summary>
        /// 初始化成员变量
        /// </summary>
        private void InitMembers()
        {
            // 数据
            _data = new FillWithCurrentImageSettings();
            // 控件
            UtilUI.SetValueRange(_spinZoomFactor, 1d, 1000d);
            // Zoom is limited to the range passed above, 1 to 1000. The focus spinners get
            // whatever range SetUnlimitedRange sets.
            UtilUI.SetUnlimitedRange(_spinFocusX);
            UtilUI.SetUnlimitedRange(_spinFocusY);
        }

        /// <summary>
        /// 设置数据对象
        /// </summary>
        /// <param name="data"></param>
        public void SetData(FillWithCurrentImageSettings data)
        {
            _data.CopyFrom(data);

            // Before the handle exists, the Load handler fills the spinners instead, so data set
            // early is not lost.
            if (IsHandleCreated)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// 获取内部的数据对象
        /// </summary>
        /// <param name="data"></param>
        public void GetData(FillWithCurrentImageSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void UpdateUI()
        {
            // The flag is saved and restored rather than forced to false, so a call made while
            // suppression is already on leaves it on. The data's values must fit each spinner's
            // Minimum and Maximum, because NumericUpDown.Value rejects values outside them.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;
            try
            {
                _spinZoomFactor.Value = (decimal)_data.ZoomFactor;
                _spinFocusX.Value = (decimal)_data.FocusX;
                _spinFocusY.Value = (decimal)_data.FocusY;
            }
            finally
            {
                _changedByCode = oldChangedByCode;
            }
        }

        /// <summary>
        /// 从界面收集数据
        /// </summary>
        private void CollectDataFromUI()
        {
            // All three fields are read on every change, so an edit to one spinner also rewrites
            // the other two from their current values.
            _data.ZoomFactor = (double)_spinZoomFactor.Value;
            _data.FocusX = (double)_spinFocusX.Value;
            _data.FocusY = (double)_spinFocusY.Value;
        }

        /// <summary>
        /// 触发相关事件
        /// </summary>
        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new System.EventArgs());
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Skips changes made by UpdateUI or during construction, so DataChanged reports user
            // edits only.
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectDataFromUI();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCConfigFillCurImage_Load(object sender, EventArgs e)
        {
            try
            {
                // Pushes whatever SetData stored before the handle existed.
                UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfigFillCurImage));
            this.label3 = new System.Windows.Forms.Label();
            this._spinZoomFactor = new System.Windows.Forms.NumericUpDown();
            this._lblZoom = new System.Windows.Forms.Label();
            this._lblX = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._spinFocusX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this._spinFocusY = new System.Windows.Forms.NumericUpDown();
            this._lblY = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._spinZoomFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFocusX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFocusY)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _spinZoomFactor
            // 
            this._spinZoomFactor.DecimalPlaces = 2;
            resources.ApplyResources(this._spinZoomFactor, "_spinZoomFactor");
            this._spinZoomFactor.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinZoomFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinZoomFactor.Name = "_spinZoomFactor";
            this._spinZoomFactor.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spinZoomFactor.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblZoom
            // 
            resources.ApplyResources(this._lblZoom, "_lblZoom");
            this._lblZoom.Name = "_lblZoom";
            // 
            // _lblX
            // 
            resources.ApplyResources(this._lblX, "_lblX");
            this._lblX.Name = "_lblX";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _spinFocusX
            // 
            this._spinFocusX.DecimalPlaces = 2;
            resources.ApplyResources(this._spinFocusX, "_spinFocusX");
            this._spinFocusX.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._spinFocusX.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this._spinFocusX.Name = "_spinFocusX";
            this._spinFocusX.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _spinFocusY
            // 
            this._spinFocusY.DecimalPlaces = 2;
            resources.ApplyResources(this._spinFocusY, "_spinFocusY");
            this._spinFocusY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._spinFocusY.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this._spinFocusY.Name = "_spinFocusY";
            this._spinFocusY.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblY
            // 
            resources.ApplyResources(this._lblY, "_lblY");
            this._lblY.Name = "_lblY";
            // 
            // UCConfigFillCurImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._spinFocusY);
            this.Controls.Add(this._lblY);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._spinFocusX);
            this.Controls.Add(this._lblX);
            this.Controls.Add(this._lblZoom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._spinZoomFactor);
            this.Name = "UCConfigFillCurImage";
            this.Load += new System.EventHandler(this.UCConfigFillCurImage_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinZoomFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFocusX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFocusY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
