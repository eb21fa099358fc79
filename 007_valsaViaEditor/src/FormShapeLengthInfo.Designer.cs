namespace valsaVia.Editor
{
    partial class FormShapeLengthInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShapeLengthInfo));
            System.Windows.Forms.DataGridViewCellStyle lengthCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this._lblTotalLength = new System.Windows.Forms.Label();
            this._lblTotal = new System.Windows.Forms.Label();
            this._lblSegments = new System.Windows.Forms.Label();
            this._gridSegments = new System.Windows.Forms.DataGridView();
            this.indexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lengthDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.segmentLengthInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._pnlTop = new System.Windows.Forms.Panel();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLengthInfoBindingSource)).BeginInit();
            this._pnlTop.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this.btnClose);
            this._pnlBottom.Controls.Add(this._lblTotalLength);
            this._pnlBottom.Controls.Add(this._lblTotal);
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // _lblTotalLength
            // 
            resources.ApplyResources(this._lblTotalLength, "_lblTotalLength");
            this._lblTotalLength.Name = "_lblTotalLength";
            // 
            // _lblTotal
            // 
            resources.ApplyResources(this._lblTotal, "_lblTotal");
            this._lblTotal.Name = "_lblTotal";
            // 
            // _lblSegments
            // 
            resources.ApplyResources(this._lblSegments, "_lblSegments");
            this._lblSegments.Name = "_lblSegments";
            // 
            // _gridSegments
            // 
            this._gridSegments.AllowUserToAddRows = false;
            this._gridSegments.AllowUserToDeleteRows = false;
            this._gridSegments.AllowUserToOrderColumns = true;
            this._gridSegments.AllowUserToResizeRows = false;
            this._gridSegments.AutoGenerateColumns = false;
            this._gridSegments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridSegments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexDataGridViewTextBoxColumn,
            this.lengthDataGridViewTextBoxColumn,
            this.unitDataGridViewTextBoxColumn});
            this._gridSegments.DataSource = this.segmentLengthInfoBindingSource;
            resources.ApplyResources(this._gridSegments, "_gridSegments");
            this._gridSegments.MultiSelect = false;
            this._gridSegments.Name = "_gridSegments";
            this._gridSegments.ReadOnly = true;
            this._gridSegments.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._gridSegments.RowHeadersVisible = false;
            // 
            // indexDataGridViewTextBoxColumn
            // 
            this.indexDataGridViewTextBoxColumn.DataPropertyName = "Index";
            resources.ApplyResources(this.indexDataGridViewTextBoxColumn, "indexDataGridViewTextBoxColumn");
            this.indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
            this.indexDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // lengthDataGridViewTextBoxColumn
            // 
            this.lengthDataGridViewTextBoxColumn.DataPropertyName = "Length";
            lengthCellStyle.Format = "N3";
            lengthCellStyle.NullValue = null;
            this.lengthDataGridViewTextBoxColumn.DefaultCellStyle = lengthCellStyle;
            resources.ApplyResources(this.lengthDataGridViewTextBoxColumn, "lengthDataGridViewTextBoxColumn");
            this.lengthDataGridViewTextBoxColumn.Name = "lengthDataGridViewTextBoxColumn";
            this.lengthDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // unitDataGridViewTextBoxColumn
            // 
            this.unitDataGridViewTextBoxColumn.DataPropertyName = "Unit";
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn, "unitDataGridViewTextBoxColumn");
            this.unitDataGridViewTextBoxColumn.Name = "unitDataGridViewTextBoxColumn";
            this.unitDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // segmentLengthInfoBindingSource
            // 
            this.segmentLengthInfoBindingSource.DataSource = typeof(SegmentLengthInfo);
            // 
            // _pnlTop
            // 
            this._pnlTop.Controls.Add(this._lblSegments);
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Name = "_pnlTop";
            // 
            // _pnlMain
            // 
            this._pnlMain.Controls.Add(this._gridSegments);
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Name = "_pnlMain";
            // 
            // FormShapeLengthInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShapeLengthInfo";
            this.Load += new System.EventHandler(this.FormShapeLengthInfo_Load);
            this.Resize += new System.EventHandler(this.FormShapeLengthInfo_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLengthInfoBindingSource)).EndInit();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label _lblSegments;
        private System.Windows.Forms.DataGridView _gridSegments;
        private System.Windows.Forms.Label _lblTotal;
        private System.Windows.Forms.Label _lblTotalLength;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.BindingSource segmentLengthInfoBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lengthDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn;
    }
}
