using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// The angle configuration control
    /// </summary>
    public class UCConfigAngle : UserControl
    {
        /// <summary>
        /// Event for data change
        /// </summary>
        public event EventHandler DataChanged;

        //the angle value
        private double _angle = 0;

        //whether the UI is changed by internal code
        //if it is by internal code then we don't need to process UI changed events - validation etc
        //since we are chaning the value programmatically
        //otherwise we need to process the change to ensure the values are not out of range
        private bool _changedByCode = true;

        //designer components
        private IContainer components = null;
        private Label label9;
        private NumericUpDown _spinAngle;
        private AngleControl _angleControl;

        /// <summary>
        /// Constructor
        /// </summary>
        public UCConfigAngle()
        {
            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// Initialize members
        /// </summary>
        private void InitMembers()
        {
            // Matches the designer's Maximum of 360 on the spin box.
            UtilUI.SetValueRange(_spinAngle, 0, 360);
        }

        /// <summary>
        /// Value of the angle
        /// </summary>
        public double Value
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
                // The angle is clamped on set, so Value always returns an angle within
                // ClampAngle's range.
                UtilValueRange.ClampAngle(ref _angle);

                // Before the handle exists the value is only stored; the Load handler pushes it to
                // the controls later.
                if (this.IsHandleCreated)
                {
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        private void UpdateUI()
        {
            // The flag is raised while both controls are written so their ValueChanged events are
            // ignored. The earlier state is restored even if a write throws.
            bool flag = _changedByCode;
            _changedByCode = true;

            try
            {
                _spinAngle.Value = (decimal)_angle;
                _angleControl.Angle = _angle;
            }
            finally
            {
                _changedByCode = flag;
            }
        }

        //collect the data from the control who fires the event
        private void CollectDataFromUI(object sender)
        {
            if (sender == _spinAngle)
            {
                _angle = (double)_spinAngle.Value;
            }
            else if (sender == _angleControl)
            {
                _angle = (double)_angleControl.Angle;
            }

            // The value read from either control is clamped again before it is copied to the other
            // one.
            UtilValueRange.ClampAngle(ref _angle);
        }

        //fire data change event
        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        //synchronize the angle value to the other control
        //in this case, we have only two controls whose value might need synchronization
        //_spinAngle and _angleControl. So we need to sync their values
        private void SynchronizeAngleControls(object sender)
        {
            bool flag = _changedByCode;

            try
            {
                _changedByCode = true;

                //update other controls
                if (sender == _spinAngle)
                {
                    _angleControl.Angle = _angle;
                }
                else if (sender == _angleControl)
                {
                    // Only the control that did not raise the event is written, so the user's
                    // input is not overwritten.
                    _spinAngle.Value = (decimal)_angle;
                }
            }
            finally
            {
                _changedByCode = flag;
            }
        }

        /// <summary>
        /// Load handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCConfigAngle_Load(object sender, EventArgs e)
        {
            try
            {
                // The flag starts true, so events raised while the designer sets up the controls
                // are ignored until Load runs.
                _changedByCode = false;

                UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Event handler for data change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataChanged(object sender, EventArgs e)
        {
            // Changes made by UpdateUI or SynchronizeAngleControls are skipped so they do not
            // raise DataChanged again.
            if (_changedByCode)
            {
                return;
            }

            try
            {
                // The order is: read the new angle, copy it to the other control, then notify.
                // Listeners therefore see both controls agreeing.
                CollectDataFromUI(sender);
                SynchronizeAngleControls(sender);
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create the child controls
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCConfigAngle));
            this.label9 = new Label();
            this._spinAngle = new NumericUpDown();
            this._angleControl = new AngleControl();
            ((ISupportInitialize)(this._spinAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _spinAngle
            // 
            resources.ApplyResources(this._spinAngle, "_spinAngle");
            this._spinAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this._spinAngle.Name = "_spinAngle";
            this._spinAngle.ValueChanged += new EventHandler(this.OnDataChanged);
            // 
            // _angleControl
            // 
            this._angleControl.Angle = 0D;
            this._angleControl.LineColor = Color.DarkGray;
            resources.ApplyResources(this._angleControl, "_angleControl");
            this._angleControl.Name = "_angleControl";
            this._angleControl.PointerColor = Color.Red;
            this._angleControl.UseIntegerAngleOnly = true;
            this._angleControl.ValueChanged += new EventHandler(this.OnDataChanged);
            // 
            // UCConfigAngle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label9);
            this.Controls.Add(this._spinAngle);
            this.Controls.Add(this._angleControl);
            this.Name = "UCConfigAngle";
            this.Load += new EventHandler(this.UCConfigAngle_Load);
            ((ISupportInitialize)(this._spinAngle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
