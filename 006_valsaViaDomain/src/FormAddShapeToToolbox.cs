/*
 * Runs a modal dialog that asks for a toolbox category, either picked from a supplied list or
 * typed as a new name, plus an optional item name. Before showing it, the caller sets the category
 * list, any preset Category and ItemName, and AllowItemName. On Load the combo box is filled, a
 * radio button is chosen and the controls are enabled to match. OK copies the trimmed inputs into
 * Category and ItemName and sets DialogResult only when they pass validation. Handlers show
 * exceptions through LogHelper instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Summary description for FormAddShapeToToolbox.
    /// </summary>
    class FormAddShapeToToolbox : Form
    {
        #region Fields

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        IContainer components;

        Panel panelBottom;
        Button _btnCancel;
        Button _btnOK;
        Panel _panelMain;
        GroupBox _gboxCategory;
        ComboBox _cboxExistingCategory;
        TextBox _txtItemName;
        Label label5;
        TextBox _txtNewCategory;
        RadioButton _rbNewCategory;
        RadioButton _rbExistingCategory;

        /// <summary>
        /// Defaults to true. When false, the item box is disabled and cleared, and OK skips the
        /// item-name check.
        /// </summary>
        bool _allowItemName = true;

        /// <summary>
        /// Holds the preset category on entry and the chosen, trimmed category after OK.
        /// </summary>
        String _nameCategory;
        String _nameItem;

        /// <summary>
        /// Must be set through SetExistingCategoryList before Load, because Load reads it to fill
        /// the combo box.
        /// </summary>
        List<String> _vCategoryList;

        #endregion

        #region Construction

        public FormAddShapeToToolbox()
        {
            InitializeComponent();
        }

        #endregion

        #region User defined methods

        void FormAddShapeToToolbox_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.PopulateComboBox(_cboxExistingCategory, _vCategoryList);
                UpdateUI();
                UtilUI.HCenterControls(panelBottom, _btnOK, _btnCancel);
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Wired only to the existing-category radio. The two radios share the group box, so
        /// checking either one changes this radio's state, and this single handler covers both.
        /// </summary>
        private void OnCategory_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                CollectDataFromUI();

                // Validation runs on trimmed values, so whitespace counts as empty. For example, a
                // new-category text of "  " trims to "" and is rejected here.
                if (String.IsNullOrEmpty(_nameCategory))
                {
                    UtilMsgBox.ShowErrorMsg(Properties.Resources.FormAddShapeToToolbox_InvalidCategory);
                    _gboxCategory.Focus();
                    return;
                }
                if (_allowItemName && String.IsNullOrEmpty(_nameItem))
                {
                    UtilMsgBox.ShowErrorMsg(Properties.Resources.FormAddShapeToToolbox_InvalidItem);
                    _txtItemName.Focus();
                    return;
                }

                // Skipped when validation fails, which leaves the dialog open for correction.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Write-only, and it must be set before Load because UpdateUI and SetControlStatus read it
        /// there.
        /// </summary>
        public bool AllowItemName
        {
            set { _allowItemName = value; }
        }

        public String Category
        {
            get { return _nameCategory; }
            set { _nameCategory = value; }
        }

        public String ItemName
        {
            get { return _nameItem; }
            set { _nameItem = value; }
        }

        public void SetExistingCategoryList(List<String> vCategories)
        {
            _vCategoryList = vCategories;
        }



        #endregion

        #region Misc methods

        private void UpdateUI()
        {
            // The existing-category radio is picked only when no category was preset and the list
            // has entries. Otherwise the new-category radio is picked with the preset name, or a
            // default name when none was preset.
            if (String.IsNullOrEmpty(_nameCategory) && _cboxExistingCategory.Items.Count > 0)
            {
                _rbExistingCategory.Checked = true;
                // Preselects the first entry of the list.
                _cboxExistingCategory.SelectedIndex = 0;
            }
            else
            {
                _rbNewCategory.Checked = true;
                _txtNewCategory.Text = String.IsNullOrEmpty(_nameCategory)
                    ? Properties.Resources.FormAddShapeToToolbox_NewCategoryName
                    : _nameCategory;
            }

            // When item names are not allowed, the box is cleared, so CollectDataFromUI later
            // reads "" for the item.
            if (_allowItemName)
                _txtItemName.Text = _nameItem;
            else
                _txtItemName.Text = "";
        }

        private void CollectDataFromUI()
        {
            // If neither radio were checked, _nameCategory would keep its earlier value. UpdateUI
            // always checks one of them on Load.
            if (_rbExistingCategory.Checked)
                _nameCategory = _cboxExistingCategory.Text.Trim();
            else if (_rbNewCategory.Checked)
                _nameCategory = _txtNewCategory.Text.Trim();

            _nameItem = _txtItemName.Text.Trim();
        }

        private void SetControlStatus()
        {
            // Only the input under the checked radio is editable.
            _cboxExistingCategory.Enabled = _rbExistingCategory.Checked;
            _txtNewCategory.Enabled = _rbNewCategory.Checked;
            _txtItemName.Enabled = _allowItemName;
        }

        #endregion

        #region Windows forms designer methods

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
        /// Builds the layout, with text and positions taken from the form's resources. Cancel
        /// closes through its DialogResult and the form's CancelButton, so it needs no click
        /// handler.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddShapeToToolbox));
            this.panelBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._panelMain = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this._gboxCategory = new System.Windows.Forms.GroupBox();
            this._txtNewCategory = new System.Windows.Forms.TextBox();
            this._rbNewCategory = new System.Windows.Forms.RadioButton();
            this._rbExistingCategory = new System.Windows.Forms.RadioButton();
            this._cboxExistingCategory = new System.Windows.Forms.ComboBox();
            this._txtItemName = new System.Windows.Forms.TextBox();
            this.panelBottom.SuspendLayout();
            this._panelMain.SuspendLayout();
            this._gboxCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this._btnCancel);
            this.panelBottom.Controls.Add(this._btnOK);
            this.panelBottom.Name = "panelBottom";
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
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _panelMain
            // 
            resources.ApplyResources(this._panelMain, "_panelMain");
            this._panelMain.Controls.Add(this.label5);
            this._panelMain.Controls.Add(this._gboxCategory);
            this._panelMain.Controls.Add(this._txtItemName);
            this._panelMain.Name = "_panelMain";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _gboxCategory
            // 
            resources.ApplyResources(this._gboxCategory, "_gboxCategory");
            this._gboxCategory.Controls.Add(this._txtNewCategory);
            this._gboxCategory.Controls.Add(this._rbNewCategory);
            this._gboxCategory.Controls.Add(this._rbExistingCategory);
            this._gboxCategory.Controls.Add(this._cboxExistingCategory);
            this._gboxCategory.Name = "_gboxCategory";
            this._gboxCategory.TabStop = false;
            // 
            // _txtNewCategory
            // 
            resources.ApplyResources(this._txtNewCategory, "_txtNewCategory");
            this._txtNewCategory.Name = "_txtNewCategory";
            // 
            // _rbNewCategory
            // 
            resources.ApplyResources(this._rbNewCategory, "_rbNewCategory");
            this._rbNewCategory.Name = "_rbNewCategory";
            this._rbNewCategory.TabStop = true;
            this._rbNewCategory.UseVisualStyleBackColor = true;
            // 
            // _rbExistingCategory
            // 
            resources.ApplyResources(this._rbExistingCategory, "_rbExistingCategory");
            this._rbExistingCategory.Name = "_rbExistingCategory";
            this._rbExistingCategory.TabStop = true;
            this._rbExistingCategory.UseVisualStyleBackColor = true;
            this._rbExistingCategory.CheckedChanged += new System.EventHandler(this.OnCategory_CheckedChanged);
            // 
            // _cboxExistingCategory
            // 
            resources.ApplyResources(this._cboxExistingCategory, "_cboxExistingCategory");
            this._cboxExistingCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxExistingCategory.FormattingEnabled = true;
            this._cboxExistingCategory.Name = "_cboxExistingCategory";
            // 
            // _txtItemName
            // 
            resources.ApplyResources(this._txtItemName, "_txtItemName");
            this._txtItemName.Name = "_txtItemName";
            // 
            // FormAddShapeToToolbox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._panelMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddShapeToToolbox";
            this.Load += new System.EventHandler(this.FormAddShapeToToolbox_Load);
            this.panelBottom.ResumeLayout(false);
            this._panelMain.ResumeLayout(false);
            this._panelMain.PerformLayout();
            this._gboxCategory.ResumeLayout(false);
            this._gboxCategory.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
