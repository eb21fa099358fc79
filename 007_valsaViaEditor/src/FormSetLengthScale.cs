/*
 * A modal dialog that edits a private copy of an ImageLengthScaleInfo: a distance in pixels, the
 * matching distance in units, a unit chosen through two combo boxes, and optionally an enabled
 * flag and whether to auto-create a linear dimension. SetData copies the caller's object in before
 * the form is shown, and Load pushes those values into the controls through UpdateUI. Each control
 * change runs OnDataChanged, which pulls the values back with CollectDataFromUI and refreshes
 * which controls are enabled or visible. OK validates, collects and closes with DialogResult.OK,
 * and the caller reads the result through GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    public partial class FormSetLengthScale : Form
    {
        #region Fields

        UnitSelectController _unitSelectController;
        LengthUnitSettings _unitSettings;
        GeneralSettings _generalSettings;
        Dictionary<int, string> _unitDictionary;
        ImageLengthScaleInfo _data;
        /// <summary>
        /// Set while UpdateUI writes to the controls, so OnDataChanged ignores the change events
        /// that those writes raise.
        /// </summary>
        bool _changedByCode;
        /// <summary>
        /// When false the enable checkbox is hidden, the settings group is always enabled, and
        /// _data.Enabled is never written from the UI.
        /// </summary>
        bool _allowEnableScale;
        bool _allowCreateLinearDimension;
        bool _autoCreateLinearDimension;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before InitMembers, because UnitSelectController is handed
        /// the combo boxes it creates.
        /// </summary>
        public FormSetLengthScale(LengthUnitSettings unitSettings, GeneralSettings generalSettings
            , bool allowEnableScale = false, bool allowCreateLinearDimension = false, bool autoCreateLinearDimension = false)
        {
            _unitSettings = unitSettings;
            _generalSettings = generalSettings;
            _allowEnableScale = allowEnableScale;
            _allowCreateLinearDimension = allowCreateLinearDimension;
            _autoCreateLinearDimension = autoCreateLinearDimension;

            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            _unitDictionary = new Dictionary<int, string>();
            _data = new ImageLengthScaleInfo();
            // The controller drives both unit combo boxes, and its DataChanged goes to the same
            // handler as the other controls.
            _unitSelectController = new UnitSelectController(_cboxUnitType, _cboxUnit, _unitSettings);
            _unitSelectController.DataChanged += OnDataChanged;
        }

        #endregion

        #region Do dialog

        /// <summary>
        /// Copies into the dialog's own instance, so the caller's object is untouched until
        /// GetData. Call this before the form loads, because Load reads _data into the controls.
        /// </summary>
        public void SetData(ImageLengthScaleInfo data)
        {
            _data.CopyFrom(data);
        }

        /// <summary>
        /// A null target is ignored. OnDataChanged collects on every edit, so this returns the
        /// latest values even if the dialog was cancelled.
        /// </summary>
        public void GetData(ImageLengthScaleInfo data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public bool AutoCreateLinearDimension
        {
            get
            {
                return _autoCreateLinearDimension;
            }

            set
            {
                _autoCreateLinearDimension = value;
            }
        }
        #endregion

        #region Private midhods

        void CollectDataFromUI()
        {
            if (_allowEnableScale)
            {
                _data.Enabled = _cboxEnableScale.Checked;
            }
            _data.DistanceInPixels = UtilConverter.ToDouble(_txtDistanceInPixels.Text);
            _data.DistanceInUnits = UtilConverter.ToDouble(_txtDistanceInUnits.Text);
            _data.UnitID = _unitSelectController.CurrentUnitID;

            _autoCreateLinearDimension = _cboxCreateLinearDimension.Checked;
        }

        void UpdateUI()
        {
            // The flag is restored to its saved value in finally rather than cleared, so an
            // exception cannot leave change handling switched off.
            bool oldVal = _changedByCode;
            try
            {
                _changedByCode = true;

                if (_allowEnableScale)
                {
                    _cboxEnableScale.Checked = _data.Enabled;
                }
                _unitSelectController.CurrentUnitID = _data.UnitID;
                // Distances are formatted with the general distance precision, so the text can
                // show a rounded form of the stored value.
                _txtDistanceInPixels.Text = UtilConverter.ToString(_data.DistanceInPixels, _generalSettings.DistancePrecision);
                _txtDistanceInUnits.Text = UtilConverter.ToString(_data.DistanceInUnits, _generalSettings.DistancePrecision);

                _cboxCreateLinearDimension.Checked = _autoCreateLinearDimension;
            }
            finally
            {
                _changedByCode = oldVal;
            }
        }

        /// <summary>
        /// The unit is checked against _data and is required only when the scale is enabled. The
        /// pixel distance must be at least 1 and the unit distance strictly above 0, and each
        /// label's text names its field in the message. The first failure stops the checks.
        /// </summary>
        bool ValidateInput()
        {
            if (_data.Enabled)
            {
                if (string.IsNullOrWhiteSpace(_data.UnitID))
                {
                    UtilMsgBox.ShowErrorMsg(Properties.Resources.FormSetLengthScale_ErrNoUnit);
                    _cboxUnit.Focus();
                    return false;
                }
            }

            if (!UtilValidation.ValidateNumericFieldGreaterThanOrEqual(_txtDistanceInPixels, 1, _lblDistanceInPixels.Text))
            {
                return false;
            }

            if (!UtilValidation.ValidateNumericFieldGreaterThan(_txtDistanceInUnits, 0, _lblDistanceInUnits.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With the enable option, the checkbox stands in for the group caption and enables or
        /// disables the whole group. Without it, the group always accepts input and shows the
        /// caption from resources.
        /// </summary>
        void SetControlStatus()
        {
            if (_allowEnableScale)
            {
                _cboxEnableScale.Visible = true;
                _gboxSettings.Enabled = _cboxEnableScale.Checked;
                _gboxSettings.Text = string.Empty;
            }
            else
            {
                _cboxEnableScale.Visible = false;
                _gboxSettings.Enabled = true;
                _gboxSettings.Text = Properties.Resources.FormSetLengthScale_Input;
            }

            _cboxCreateLinearDimension.Enabled = _allowCreateLinearDimension;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// UpdateUI runs before SetControlStatus, so the group's enabled state follows the checkbox
        /// value that was just loaded.
        /// </summary>
        void FormLengthScaleInfo_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetControlStatus();
                UtilUI.HCenterControls(_pnlBottom, btnOK, btnCancel);
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        void FormLengthScaleInfo_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, btnOK, btnCancel);
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so the form stays open when validation fails.
        /// Values are collected only after they pass.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateInput())
                {
                    CollectDataFromUI();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// Returns early while UpdateUI fills the controls. Otherwise each write would collect
        /// half-updated controls, for example the new pixel text together with the old unit text.
        /// </summary>
        void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                if (_changedByCode)
                {
                    return;
                }

                CollectDataFromUI();
                SetControlStatus();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
        #endregion
    }
}
