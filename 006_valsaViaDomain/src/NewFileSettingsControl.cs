#region "using"
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using System.IO;
using valsaVia.Utility;
#endregion

namespace valsaVia.Domain
{
    /// <summary>
    /// A component to display & edit NewImageSettings data.
    /// </summary>
    public partial class NewFileSettingsControl : UserControl
    {
        #region Member Variables


        /// <summary>
        /// Set while UpdateUI writes to the text boxes, so OnDataChanged ignores those edits and
        /// does not fire DataChanged.
        /// </summary>
        private bool _changedByCode;
        private NewImageSettings _data;

        #endregion

        #region Events

        /// <summary>
        /// Notify when data in this control is changed.
        /// </summary>
        [Category("Action")]
        public event EventHandler DataChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public NewFileSettingsControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // This is a private copy. SetData and GetData copy values in and out, so the caller's
            // object changes only through GetData.
            _data = new NewImageSettings();
        }

        #endregion

        #region Outer Data Access

        /// <summary>
        /// Set data from outside, update UI.
        /// </summary>
        /// <param name="data"></param>
        public void SetData(NewImageSettings data)
        {
            _data.CopyFrom(data);
            UpdateUI();
        }

        /// <summary>
        /// Get data to outside.
        /// </summary>
        /// <param name="data"></param>
        public void GetData(NewImageSettings data)
        {
            // A null target is ignored.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        #endregion

        #region Inner Implementation

        /// <summary>
        /// Update UI from local data.
        /// </summary>
        public void UpdateUI()
        {
            // The previous flag value is saved and restored rather than cleared, so a nested call
            // cannot end the suppression early. The finally block restores it even if building the
            // sample name throws.
            bool byCode = _changedByCode;
            _changedByCode = true;

            try
            {
                _txtDefaultFolder.Text = _data.DefaultFolder;
                _txtSampleFileName.Text = NewImageFileNameCreator.ConstructImageFileName(_data.FileNameFormat);
            }
            finally
            {
                _changedByCode = byCode;
            }
        }

        /// <summary>
        /// Collect data from UI to local data.
        /// </summary>
        private void CollectDataFromUI()
        {
            _data.DefaultFolder = _txtDefaultFolder.Text;
        }

        #endregion

        #region Event Handlers

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Edit image name format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnNewFileNameFormat_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormScreenCaptureFileSettings dlg = new FormScreenCaptureFileSettings())
                {
                    dlg.SetData(_data.FileNameFormat);
                    // Nothing is applied when the user presses OK without changing anything, so no
                    // DataChanged fires in that case.
                    if (dlg.ShowDialog(this) == DialogResult.OK && dlg.IsDataChanged)
                    {
                        dlg.GetData(_data.FileNameFormat);
                        // The sample file name is refreshed before listeners are notified.
                        UpdateUI();
                        FireEvent_DataChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Select a folder as new file default folder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnNewFileFolder_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, _data.DefaultFolder);
                // An empty result, a folder that does not exist, or the current folder is ignored.
                // The comparison is ordinal and case-sensitive, so a change in letter case alone
                // counts as a new folder.
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder)
                    && !string.Equals(folder, _data.DefaultFolder))
                {
                    _data.DefaultFolder = folder;
                    // UpdateUI sets the text box with the flag raised, so OnDataChanged does not
                    // fire a second event.
                    UpdateUI();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        
        /// <summary>
        /// Update local data if UI changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            try
            {
                // Only the folder text box is wired here, and its text is stored as typed; the
                // existence check applies only to the browse button.
                CollectDataFromUI();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion
    }
}
