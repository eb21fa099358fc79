/*
 * Base panel for settings controls that turns change notifications into its own three events.
 * OnDataChanged, OnTransientDataChanged and OnDataUnchanged have the EventHandler signature, so
 * they can be subscribed to child controllers' events. Each sets _changedByCode while it runs,
 * calls the virtual hooks in a fixed order and then raises the matching event. The hooks are empty
 * here. _changedByCode starts true, so all three handlers ignore events until StartInput clears
 * it.
 */
using System;

using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class SettingsControl : UserControl
    {
        #region Event

        public event EventHandler				TransientDataChanged;

        public event EventHandler				DataChanged;

        public event EventHandler				DataUnchanged;


        #region Notify Event Handler

        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                this.TransientDataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                this.DataUnchanged(this, new EventArgs());
            }
        }

        #endregion



        #endregion



        #region Initialization & Construction

        public SettingsControl()
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SettingsControl";
            this.ResumeLayout(false);
        }

        #endregion



        #region Control Operation

        public virtual void CollectData()
        {

        }

        protected virtual void UpdateUI()
        {

        }

        protected virtual void CollectTransientData()
        {
        }

        protected virtual void SetControlStatus()
        {

        }

        #endregion



        #region Event Operation

        protected virtual void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;

            // The flag is set before the hooks run, so events raised by UpdateUI writing to child
            // controls return early instead of re-entering.
            _changedByCode = true;

            try
            {
                _isDirty = true;

                // The hooks run in a fixed order: preprocessing sees the sender, CollectData reads
                // the controls, and UpdateUI redisplays. Listeners hear DataChanged only after
                // that, so they read finished data.
                PreprocessDataChangeEvent(sender);
                CollectData();
                UpdateUI();

                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // The flag is reset after the catch, so an exception in a hook still leaves the
            // handlers active.
            _changedByCode = false;
        }

        /// <summary>
        /// Reverts the UI to the stored data. A cancelled pick changed no data, so the dirty flag
        /// stays as it was: changes made before the drop-down opened are still unsaved.
        /// </summary>
        protected virtual void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;

            _changedByCode = true;

            try
            {
                // Redisplays the stored data, discarding any preview shown while the user browsed.
                UpdateUI();

                FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _changedByCode = false;
        }

        protected virtual void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;

            _changedByCode = true;

            try
            {
                // The transient path neither marks the control dirty nor refreshes the UI; it only
                // gathers preview data.
                PreprocessTransientDataChangeEvent(sender);
                CollectTransientData();

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _changedByCode = false;
        }


        #endregion



        #region Displayed Data Operation

        public virtual void GetSettingsData(IDataSettings data)
        {

        }

        public virtual void GetTransientData(out ShapeDataSettings data)
        {
            // The base control has no data, so it returns null.
            data = null;
        }

        public virtual void GetSettingsDataCopy(out IDataSettings data)
        {
            data = null;
        }

        public virtual void Clear()
        {
            // In the base control, Clear only resets the dirty flag.
            _isDirty = false;
        }

        #endregion



        #region Event Pre-processing Operation, changeCaller, isDataChanageEvent

        protected virtual void PreprocessDataChangeEvent(object sender)
        {

        }

        protected virtual void PreprocessTransientDataChangeEvent(object sender)
        {

        }

        #endregion



        #region Dirty State, Start Input

        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        public void StartInput()
        {
            // The handlers start reacting to events, and the dirty flag starts clean.
            _changedByCode = false;
            _isDirty = false;
        }

        #endregion



        #region Data Member

        protected bool							_isDirty;

        /// <summary>
        /// True from construction, so the event handlers do nothing before StartInput.
        /// </summary>
        protected bool							_changedByCode = true;

        #endregion
    }
}
