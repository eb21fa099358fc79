/*
 * A user control that edits an outline's dash, thickness, color and opacity through four buttons,
 * two of which are driven by a dash controller and a line-width controller. It keeps two
 * OutlineSettings: _data holds committed values and _dataTransient holds preview values. Events
 * from every sub-control go through guarded handlers that collect button values into the matching
 * copy and then raise DataChanged, DataUnchanged or TransientDataChanged. Callers push values in
 * with UpdateData or Clear, and read them back with GetData or GetTransientData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCSimpleLineSettings : UserControl
    {
        public event EventHandler TransientDataChanged = null;
        public event EventHandler DataChanged = null;
        public event EventHandler DataUnchanged = null;

        /// <summary>
        /// Starts true so that events raised while InitializeComponent and InitMembers set initial
        /// values are ignored. InitMembers clears it once all handlers are wired.
        /// </summary>
        private bool _changedByCode = true;

        private OutlineSettings _data = new OutlineSettings();
        /// <summary>
        /// Preview copy. It is overwritten from _data after every committed or unchanged event, so
        /// no preview value outlives a commit.
        /// </summary>
        private OutlineSettings _dataTransient = new OutlineSettings();

        private LineWidthController _lineWidthController = null;

        private DashItemsController _dashController = null;

        #region Init

        public UCSimpleLineSettings()
        {
            InitializeComponent();

            this.InitMembers();
        }

        private void InitMembers()
        {
            _dashController = new DashItemsController(this._btnDash);
            _dashController.SetData(_data.GetDash());
            _dashController.DataChanged += OnDataChanged;
            _dashController.TransientDataChanged += OnTransientDataChanged;
            _dashController.DataUnchanged += this.OnDataUnchanged;

            _lineWidthController = new LineWidthController(this._btnLineWidth, this._menuLineWidth);
            _lineWidthController.CurrentLineWidth = _data.Thickness;
            _lineWidthController.DataChanged += OnDataChanged;
            _lineWidthController.TransientDataChanged += OnTransientDataChanged;
            _lineWidthController.DataUnchanged += this.OnDataUnchanged;

            this._btnAlpha.DataChanged += this.OnDataChanged;
            this._btnAlpha.TransientDataChanged += this.OnTransientDataChanged;
            this._btnAlpha.DataUnchanged += this.OnDataUnchanged;
            // Overrides the designer's false so the user can pick "no outline". CollectData turns
            // that choice into OutlineType.Undefined.
            this._btnColor.HasNoColorOption = true;
            this._btnColor.NoColorOptionCaption = Properties.Resources.LineSettingsControl_NoOutline;
            this._btnColor.DataChanged += this.OnDataChanged;
            this._btnColor.TransientDataChanged += this.OnTransientDataChanged;
            this._btnColor.DataUnchanged += this.OnDataUnchanged;

            this._changedByCode = false;
        }

        /// <summary>
        /// Passes the dash collections on to the dash controller.
        /// </summary>
        public void Init(IDashCollections dashCollections)
        {
            _dashController.Init(dashCollections);
        }

        public void Clear()
        {
            _data.Reset();
            this.SynchronizeTransientData();
            this.UpdateUI();
        }

        /// <summary>
        /// Copies the values through CopyFrom instead of keeping the caller's object. It then
        /// resets the preview copy and redraws the buttons.
        /// </summary>
        public void UpdateData(OutlineSettings data)
        {
            _data.CopyFrom(data);
            this.SynchronizeTransientData();
            this.UpdateUI();
        }

        /// <summary>
        /// A null target is ignored.
        /// </summary>
        public void GetData(OutlineSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public void GetTransientData(OutlineSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        public void SetCustomDashes(List<DashDef> vDashes)
        {
            _dashController.UpdateCustomDashList(vDashes);
        }

        /// <summary>
        /// Saves the flag and restores it instead of setting it to false. The handlers call this
        /// while the flag is already true, and the guard must stay in place until the handler
        /// itself clears it.
        /// </summary>
        private void UpdateUI()
        {
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;

            try
            {
                _dashController.SetData(_data.GetDash());
                _lineWidthController.CurrentLineWidth = _data.Thickness;
                // The color and alpha buttons show a line only for NormalLine. For example, a
                // reset or Undefined outline passes false.
                bool bHasOutline = (_data.OutlineType == OutlineType.NormalLine);
                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, this._btnColor, this._btnAlpha, bHasOutline);
            }
            finally
            {
                _changedByCode = oldChangedByCode;
            }
        }

        private void CollectData()
        {
            _data.SetDash(_dashController.Dash);
            _data.Thickness = _lineWidthController.CurrentLineWidth;

            ColorData curColor = new ColorData();
            _btnColor.GetCurrentData(curColor);

            _data.Color.SetColor((byte)this._btnAlpha.AlphaValue, curColor.Color);
            // A "no color" choice still stores the button's color value but marks the outline as
            // Undefined.
            _data.OutlineType = (curColor.HasColor) ? OutlineType.NormalLine : OutlineType.Undefined;
        }

        /// <summary>
        /// Mirrors CollectData but reads the Transient* getters and writes only _dataTransient.
        /// </summary>
        private void CollectTransientData()
        {
            _dataTransient.SetDash(_dashController.TransientDash);
            _dataTransient.Thickness = _lineWidthController.TransientLineWidth;

            ColorData curTransientColor = new ColorData();
            this._btnColor.GetTransientData(curTransientColor);

            _dataTransient.Color.SetColor((byte)this._btnAlpha.TransientAlphaValue, curTransientColor.Color);
            _dataTransient.OutlineType = (curTransientColor.HasColor) ? OutlineType.NormalLine : OutlineType.Undefined;
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fills the dash button's content on load. Errors are shown to the user instead of being
        /// thrown.
        /// </summary>
        private void UCSimpleLineSettings_Load(object sender, EventArgs e)
        {
            try
            {
                _btnDash.UpdateContent();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        /// <summary>
        /// The flag blocks re-entry, because UpdateUI writes into the buttons and could raise
        /// events again. The order collect, sync, redraw, notify ensures listeners see matching
        /// GetData and GetTransientData results.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            _changedByCode = true;

            try
            {
                CollectData();
                SynchronizeTransientData();
                UpdateUI();
                FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }

            _changedByCode = false;
        }

        /// <summary>
        /// Runs the same steps as OnDataChanged but raises DataUnchanged. Recollecting from the
        /// buttons and syncing discards any preview held in _dataTransient.
        /// </summary>
        private void OnDataUnchanged(object sender, EventArgs e)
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
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }

            _changedByCode = false;
        }

        /// <summary>
        /// Updates only the preview copy, without redrawing the buttons. GetData keeps returning
        /// the last committed values.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            _changedByCode = true;

            try
            {
                this.CollectTransientData();
                FireEvent_TransientDataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }

            _changedByCode = false;
        }

        /// <summary>
        /// Raises the event only when a subscriber exists, passing this control as sender.
        /// </summary>
        private void FireEvent_TransientDataChanged()
        {
            if (this.TransientDataChanged != null)
            {
                this.TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (this.DataUnchanged != null)
            {
                this.DataUnchanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
