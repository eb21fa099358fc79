/*
 * Edits general settings in a property grid bound to a private CustomGeneralSettings object.
 * SetData calls CopyFrom on that object, GetData calls CopyFrom on the caller's object, and user
 * edits in the grid raise DataChanged. The _changedByCode flag silences DataChanged while the
 * control refreshes the grid itself.
 */
using System;
using valsaVia.Controls;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing.Imaging;

namespace valsaVia.Domain
{
    public partial class GeneralSettingsControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// True while code, not the user, is updating the grid; the change handlers return early
        /// while it is set.
        /// </summary>
        bool _changedByCode = false;
        CustomGeneralSettings _data;
        public event EventHandler DataChanged;

        public GeneralSettingsControl()
        {
            InitializeComponent();

            InitMembers();
        }

        void InitMembers()
        {
            _data = new CustomGeneralSettings();
            // The grid edits this same instance, so SetData and GetData need no further wiring to
            // the UI.
            _propertyGrid.SelectedObject = _data;
        }

        public void SetData(GeneralSettings data)
        {
            _data.CopyFrom(data);
        }

        public void GetData(GeneralSettings data)
        {
            // A null target is ignored rather than throwing.
            if (data != null)
                data.CopyFrom(_data);
        }


        void UpdateUI()
        {
            // The previous value is saved and restored in finally, so a nested call or an
            // exception from RefreshUI cannot leave events switched off.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;
            try
            {
                _data.RefreshUI();
            }
            finally
            {
                _changedByCode = oldChangedByCode;
            }
        }

        void CollectDataFromUI()
        {
        }


        void FireEvent_DataChanged()
        {
            if (this.DataChanged != null)
                this.DataChanged(this, new EventArgs());
        }

        private void GeneralSettingsControl_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
            }
            catch (Exception ex)
            {
                // Errors during Load are shown to the user instead of propagating.
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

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

        private void _propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            if (_changedByCode)
                return;

            try
            {
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
