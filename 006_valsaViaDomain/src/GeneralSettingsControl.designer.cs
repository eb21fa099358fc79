using System;
using valsaVia.Controls;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing.Imaging;

namespace valsaVia.Domain
{
    partial class GeneralSettingsControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(valsaVia.Domain.GeneralSettingsControl));
            this._propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();

            this._propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this._propertyGrid, "_propertyGrid");
            this._propertyGrid.Name = "_propertyGrid";
            this._propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this._propertyGrid_PropertyValueChanged);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._propertyGrid);
            this.Name = "GeneralSettingsControl";
            this.Load += new System.EventHandler(this.GeneralSettingsControl_Load);

            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PropertyGrid _propertyGrid;
    }
}
