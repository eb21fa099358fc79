/*
 * Edits a fill description in a WinForms settings panel: radio buttons pick the fill kind, and one
 * of four detail boxes, stacked at the same spot, shows the editor for that kind. Two FillSettings
 * objects are kept: _data holds the committed values and _dataTransient holds in-progress preview
 * values. Callers use Init to hand over the file service and gradient collection, SetData to load
 * values, and GetData or GetSettingsData to read them back. Events from the child editors and
 * colour buttons flow into three handlers that collect from the controls, refresh the UI and raise
 * the matching base-class event. _changedByCode stops control updates made by code from
 * re-entering those handlers.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCFillSettings : SettingsControl
    {
        /// <summary>
        /// Committed settings; GetData and OnDataChanged refresh them from the controls through
        /// CollectData before using them.
        /// </summary>
        private valsaVia.Interface.FillSettings _data;
        /// <summary>
        /// Preview settings, overwritten by CollectTransientData during in-progress edits and reset
        /// from _data each time committed data is collected.
        /// </summary>
        private valsaVia.Interface.FillSettings _dataTransient;

        /// <summary>
        /// Maps each fill-type radio button to its FillType cast to int, so a selection and a
        /// FillType convert both ways by ID.
        /// </summary>
        private RadioButtonGroup _rbGroupFillType;
        private valsaVia.Interface.IFileService _service;

        public UCFillSettings()
        {
            InitializeComponent();

            // Must follow InitializeComponent because it uses the controls the designer code
            // creates.
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new valsaVia.Interface.FillSettings();
            _dataTransient = new valsaVia.Interface.FillSettings();
            
            _rbGroupFillType = new RadioButtonGroup();
            // CollectData casts the selected ID back to FillType, so each button needs a distinct
            // enum value here.
            _rbGroupFillType.AddButton(_rbNoFill, ((int)valsaVia.Interface.FillType.Empty));
            _rbGroupFillType.AddButton(_rbColor, ((int)valsaVia.Interface.FillType.Solid));
            _rbGroupFillType.AddButton(_rbPicture, ((int)valsaVia.Interface.FillType.FromImage));
            _rbGroupFillType.AddButton(_rbGradient, ((int)valsaVia.Interface.FillType.Gradient));
            _rbGroupFillType.AddButton(_rbCurrentImage, ((int)valsaVia.Interface.FillType.EmbedCurrentImage));

            HookupEventForColorButton(_btnColor);
            HookupEventForAlphaButton(_btnAlphaColor);

            // The image, current-image and gradient boxes are moved onto the colour box's
            // position; SetUIStatus shows at most one of them at a time.
            _gbImage.Location = _gbColor.Location;
            _ucConfigPicFill.DataChanged += OnDataChanged;
            _ucConfigPicFill.TransientDataChanged+=OnTransientDataChanged;
            _ucConfigPicFill.DataUnchanged += OnDataUnchanged;

            _gbCurrentImage.Location = _gbColor.Location;
            // Only DataChanged is wired for this editor, and CollectTransientData does not read it
            // either.
            _ucConfigFillCurImage.DataChanged += OnDataChanged;

            _gbGradient.Location = _gbColor.Location;
            _ucGradient.DataChanged += OnDataChanged;
            _ucGradient.TransientDataChanged += OnTransientDataChanged ;
            _ucGradient.DataUnchanged += OnDataUnchanged;
        }


        /// <summary>
        /// Gives the file service to the picture editor and the gradient collection to the gradient
        /// editor, and keeps the service in _service.
        /// </summary>
        public void Init(valsaVia.Interface.IFileService service, IGradientCollections gradients)
        {
            _service = service;
            _ucConfigPicFill.Init(_service);
            _ucGradient.Init(gradients);
        }

        private void HookupEventForColorButton(SelectColorButton btn)
        {
            btn.DataChanged+=OnDataChanged;
            btn.TransientDataChanged+= OnTransientDataChanged;
            btn.DataUnchanged+=OnDataUnchanged;
        }

        private void HookupEventForAlphaButton(SelectAlphaButton btn)
        {
            btn.DataChanged+=OnDataChanged;
            btn.TransientDataChanged+=OnTransientDataChanged;
            btn.DataUnchanged+=OnDataUnchanged;
        }

        /// <summary>
        /// Loads the argument into _data, resets the transient copy from it, feeds each
        /// sub-settings object to its child editor, then UpdateUI selects the radio button and the
        /// visible box.
        /// </summary>
        public void SetData(valsaVia.Interface.FillSettings data)
        {
            _data.CopyFrom(data);
            SynchronizeTransientData();

            _ucConfigPicFill.SetData(_data.EmbeddedImage);
            _ucConfigFillCurImage.SetData(_data.FillWithCurrentImageSettings);

            _ucGradient.InitUI();
            _ucGradient.SetData(_data.GradientSettings);

            UpdateUI();
        }

        /// <summary>
        /// The controls are collected even when data is null; only the copy-out is skipped.
        /// </summary>
        public void GetData(valsaVia.Interface.FillSettings data)
        {
            CollectData();

            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        /// <summary>
        /// Nothing is collected here, so the result reflects the last CollectTransientData or
        /// synchronisation.
        /// </summary>
        public void GetTransientData(valsaVia.Interface.FillSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        private void SetUIStatus()
        {
            _gbColor.Enabled = (_data.FillType == valsaVia.Interface.FillType.Solid);

            // Exactly one detail box is visible per known type and none for Empty; a FillType
            // without a case leaves visibility unchanged.
            switch (_data.FillType)
            {
                case valsaVia.Interface.FillType.Empty:
                    _gbColor.Visible = false;
                    _gbImage.Visible = false;
                    _gbGradient.Visible = false;
                    _gbCurrentImage.Visible = false;
                    break;
                case valsaVia.Interface.FillType.Solid:
                    _gbImage.Visible = false;
                    _gbColor.Visible = true;
                    _gbGradient.Visible = false;
                    _gbCurrentImage.Visible = false;
                    break;
                case valsaVia.Interface.FillType.FromImage:
                    _gbColor.Visible = false;
                    _gbImage.Visible = true;
                    _gbGradient.Visible = false;
                    _gbCurrentImage.Visible = false;
                    break;
                case valsaVia.Interface.FillType.EmbedCurrentImage:
                    _gbColor.Visible = false;
                    _gbImage.Visible = false;
                    _gbGradient.Visible = false;
                    _gbCurrentImage.Visible = true;
                    break;
                case valsaVia.Interface.FillType.Gradient:
                    _gbColor.Visible = false;
                    _gbImage.Visible = false;
                    _gbGradient.Visible = true;
                    _gbCurrentImage.Visible = false;
                    break;
            }
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }


        /// <summary>
        /// Reads the colour, then the type from the selected radio ID, then each child editor's
        /// sub-settings, and finally copies everything to the transient copy so the preview matches
        /// the committed state.
        /// </summary>
        public override void CollectData()
        {
            UIControlHelper.CollectColorData(_data.Color, _btnColor, _btnAlphaColor);
            _data.FillType = (valsaVia.Interface.FillType)_rbGroupFillType.GetSelectedButtonID();
            _ucConfigPicFill.GetData(_data.EmbeddedImage);
            _ucConfigFillCurImage.GetData(_data.FillWithCurrentImageSettings);
            _ucGradient.GetData(_data.GradientSettings);

            SynchronizeTransientData();
        }

        /// <summary>
        /// Unlike CollectData, this skips the current-image editor, so that part of the transient
        /// copy keeps its value from the last synchronisation.
        /// </summary>
        protected override void  CollectTransientData()
        {
 	        UIControlHelper.CollectTransientColorData(_dataTransient.Color, _btnColor, _btnAlphaColor);
            _dataTransient.FillType = (valsaVia.Interface.FillType)_rbGroupFillType.GetSelectedButtonID();
            _ucConfigPicFill.GetTransientData(_dataTransient.EmbeddedImage);
            _ucGradient.GetTransientData(_dataTransient.GradientSettings);
        }

        /// <summary>
        /// Raises _changedByCode while values are pushed into the controls, so the events those
        /// assignments fire return at once from the handlers. The old value is restored in finally
        /// so that a call from inside a handler keeps the flag set.
        /// </summary>
        protected override void UpdateUI()
        {
            bool oldFlag = _changedByCode;
            _changedByCode = true;
            try
            {
                _rbGroupFillType.SelectButtonByID(((int)_data.FillType));
                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, _btnColor, _btnAlphaColor);
                SetUIStatus();
            }
            finally
            {
                _changedByCode = oldFlag;
            }
        }

        /// <summary>
        /// Committed-change path: marks the control dirty, pulls all values, refreshes the controls
        /// (for example, picking Gradient shows _gbGradient) and raises DataChanged. Exceptions are
        /// shown through LogHelper rather than rethrown, and the flag is cleared either way.
        /// </summary>
        protected override void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            _changedByCode = true;
            try
            {
                _isDirty = true;
                CollectData();
                SynchronizeTransientData();
                UpdateUI();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        /// <summary>
        /// Preview path: only the transient copy changes before the event is raised, so _data and
        /// the controls stay as they were.
        /// </summary>
        protected override void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            _changedByCode = true;
            try
            {
                CollectTransientData();
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        /// <summary>
        /// Same steps as OnDataChanged except that _isDirty is not set and DataUnchanged is raised.
        /// The preview copy is reset to the committed values read back from the controls.
        /// </summary>
        protected override void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            _changedByCode = true;
            try
            {
                CollectData();
                SynchronizeTransientData();
                UpdateUI();

                FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        /// <summary>
        /// Clears the embedded image in _data itself when the type is not FromImage, so an image
        /// picked earlier is dropped before copying out.
        /// </summary>
        public override void GetSettingsData(valsaVia.Interface.IDataSettings data)
        {
            if (_data.FillType != valsaVia.Interface.FillType.FromImage)
            {
                _data.EmbeddedImage.Clear();
            }
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out valsaVia.Interface.IDataSettings data)
        {
            // The clone is cast with as, so data is null if Clone does not return an
            // IDataSettings.
            data = _data.Clone() as valsaVia.Interface.IDataSettings;
        }

        /// <summary>
        /// Copies the preview state into a fresh FillSettings before wrapping it, so the result
        /// does not share _dataTransient.
        /// </summary>
        public override void GetTransientData(out valsaVia.Interface.ShapeDataSettings data)
        {
            valsaVia.Interface.FillSettings fillSettings = new valsaVia.Interface.FillSettings();
            GetTransientData(fillSettings);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(fillSettings);
        }

    }
}
