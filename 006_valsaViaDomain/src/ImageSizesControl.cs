/*
 * Shows a page-size editor and a display-size editor on two tabs. It passes the data in and out of
 * both editors and re-raises either editor's DataChanged as its own event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    public class ImageSizesControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl _tabControl;
        private TabPage _tabPagePaperSize;
        private TabPage _tabPageDisplaySize;
        private PageSizesControl _pageSizesControl;
        private DisplaySizesControl _displaySizesControl;

        public ImageSizesControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Both child controls receive their values in one call; the paper-size child is filled
        /// first.
        /// </summary>
        public void SetData(PageSizes pageSizes, DisplaySizes displaySizes)
        {
            _pageSizesControl.SetData(pageSizes);
            _displaySizesControl.SetData(displaySizes);
            
        }

        public void GetData(PageSizes pageSizes, DisplaySizes displaySizes)
        {
            _pageSizesControl.GetData(pageSizes);
            _displaySizesControl.GetData(displaySizes);
        }

        /// <summary>
        /// The null check covers the case where nobody has subscribed.
        /// </summary>
        private void FireEvent_DataChanged()
        {
            if (null != DataChanged)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void ImageSizesControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The paper-size tab is always the one shown when the control loads.
                _tabControl.SelectedTab = _tabPagePaperSize;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public event EventHandler DataChanged; 

        /// <summary>
        /// Exceptions thrown by subscribers are shown to the user here instead of propagating back
        /// into the child control's event.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSizesControl));
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPagePaperSize = new System.Windows.Forms.TabPage();
            this._pageSizesControl = new valsaVia.Domain.PageSizesControl();
            this._tabPageDisplaySize = new System.Windows.Forms.TabPage();
            this._displaySizesControl = new valsaVia.Domain.DisplaySizesControl();
            this._tabControl.SuspendLayout();
            this._tabPagePaperSize.SuspendLayout();
            this._tabPageDisplaySize.SuspendLayout();
            this.SuspendLayout();
            // _tabControl
            this._tabControl.Controls.Add(this._tabPagePaperSize);
            this._tabControl.Controls.Add(this._tabPageDisplaySize);
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            // _tabPagePaperSize
            this._tabPagePaperSize.Controls.Add(this._pageSizesControl);
            resources.ApplyResources(this._tabPagePaperSize, "_tabPagePaperSize");
            this._tabPagePaperSize.Name = "_tabPagePaperSize";
            this._tabPagePaperSize.UseVisualStyleBackColor = true;
            // _pageSizesControl
            resources.ApplyResources(this._pageSizesControl, "_pageSizesControl");
            this._pageSizesControl.Name = "_pageSizesControl";
            this._pageSizesControl.DataChanged += new System.EventHandler(this.OnDataChanged);
            // _tabPageDisplaySize
            this._tabPageDisplaySize.Controls.Add(this._displaySizesControl);
            resources.ApplyResources(this._tabPageDisplaySize, "_tabPageDisplaySize");
            this._tabPageDisplaySize.Name = "_tabPageDisplaySize";
            this._tabPageDisplaySize.UseVisualStyleBackColor = true;
            // _displaySizesControl
            resources.ApplyResources(this._displaySizesControl, "_displaySizesControl");
            this._displaySizesControl.Name = "_displaySizesControl";
            this._displaySizesControl.DataChanged += new System.EventHandler(this.OnDataChanged);
            // ImageSizesControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControl);
            this.Name = "ImageSizesControl";
            this.Load += new System.EventHandler(this.ImageSizesControl_Load);
            this._tabControl.ResumeLayout(false);
            this._tabPagePaperSize.ResumeLayout(false);
            this._tabPageDisplaySize.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
