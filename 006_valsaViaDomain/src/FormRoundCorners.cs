/*
 * Modal dialog that edits a single corner radius, held in a private RoundCornersSettings instance.
 * SetData copies the caller's settings in and pushes them to the spin box, and GetData copies them
 * back out. Each change the user makes in the spin box is collected into that instance, sent to
 * the shape provider from Init as transient data, and marks the dialog dirty. The _changedByCode
 * flag stops changes made by code from doing the same. The OK and Cancel buttons are re-centred in
 * their panel on load and on resize.
 */
using System;
using System.Windows.Forms;

using valsaVia.Editor;
using valsaVia.Utility;

using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    public partial class FormRoundCorners : Form
    {
        /// <summary>
        /// Starts true so that ValueChanged events raised while InitializeComponent and the range
        /// setup run are ignored. InitMembers clears it at the end.
        /// </summary>
        private bool _changedByCode = true;

        private RoundCornersSettings _data;
        private IShapeProvider _shapeProvider;
        private bool _dataChanged = false;

        public FormRoundCorners()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new RoundCornersSettings();

            // Limits the radius to 0 through 1e8.
            UtilUI.SetValueRange(_spinCornerRadius, 0, 1e8);

            _changedByCode = false;
        }

        public void Init(IShapeProvider shapeProvider)
        {
            _shapeProvider = shapeProvider;
        }

        public void SetData(RoundCornersSettings data)
        {
            // The caller's object is only read here. Later edits reach it only through GetData.
            _data.CopyFrom(data);
            UpdateUI();
        }

        public void GetData(RoundCornersSettings data)
        {
            if (data != null)
                data.CopyFrom(_data);
        }

        public bool IsDataDirty
        {
            get { return _dataChanged; }
        }

        #region help methods

        private void UpdateUI()
        {
            // The previous flag is saved and restored rather than reset to false, so a call made
            // while the flag is already true keeps it true. The finally block restores it even if
            // the assignment throws, as NumericUpDown does for a radius outside 0 to 1e8.
            bool lastChangedByCode = _changedByCode;
            _changedByCode = true;

            try
            {
                _spinCornerRadius.Value = (decimal)_data.Radius;
            }
            finally { _changedByCode = lastChangedByCode; }
        }

        private void CollecteDataFromUI()
        {
            _data.Radius = (double)_spinCornerRadius.Value;
        }

        #endregion

        #region Form event handlers

        private void FormRoundCorners_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();

                UtilUI.HCenterControls(_pnlButtons, new Control[] { btnOK, btnCancel }); //水平居中两个按钮

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormRoundCorners_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlButtons, new Control[] { btnOK, btnCancel }); //水平居中两个按钮

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips values that UpdateUI pushed, so loading data neither previews the shape
                // nor marks the dialog dirty.
                if (_changedByCode)
                    return;

                CollecteDataFromUI();

                if (_shapeProvider != null)
                {
                    var transientData = ShapeDataSettingsHelper.CreateShapeDataSettings(_data);
                    _shapeProvider.OnTransientDataChanged(transientData, false);
                }

                // The dirty flag is set only on user edits and is never cleared here.
                _dataChanged = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion
    }
}
