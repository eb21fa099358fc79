/*
 * Lets the user edit an anchor position and X/Y offsets that are held in a private AnchorSettings
 * object. Nine picture boxes from the designer are mapped to positions. Clicking one sets the
 * position, recolors the boxes and raises DataChanged. Edits in the spin boxes are written back to
 * the settings and also raise DataChanged, except when UpdateUI is the one setting their values.
 * Callers load values with SetData followed by UpdateUI (Load also calls UpdateUI) and read them
 * back with GetData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCAnchorSettings : UserControl
    {
        /// <summary>
        /// Working copy of the settings. SetData and GetData copy into and out of it, while
        /// DataInstance hands out or replaces the object itself.
        /// </summary>
        AnchorSettings _data;
        Dictionary<AnchorPosition, Control> _vAnchorPositionControls;

        /// <summary>
        /// Set while UpdateUI writes the spin values, so that OnDataChanged ignores those writes
        /// instead of treating them as user edits.
        /// </summary>
        bool _changedByCode;

        public event EventHandler DataChanged;

        public UCAnchorSettings()
        {
            InitializeComponent();
            InitMembers();
        }
        void InitMembers()
        {
            _data = new AnchorSettings();
            _data.AnchorPosition = AnchorPosition.RightBottom;

            _vAnchorPositionControls = new Dictionary<AnchorPosition, Control>();
            _vAnchorPositionControls.Add(AnchorPosition.LeftTop, _picLeftTop);
            _vAnchorPositionControls.Add(AnchorPosition.Top, _picTop);
            _vAnchorPositionControls.Add(AnchorPosition.RightTop, _picRightTop);
            _vAnchorPositionControls.Add(AnchorPosition.Left, _picLeft);
            _vAnchorPositionControls.Add(AnchorPosition.Center, _picCenter);
            _vAnchorPositionControls.Add(AnchorPosition.Right, _picRight);
            _vAnchorPositionControls.Add(AnchorPosition.LeftBottom, _picLeftBottom);
            _vAnchorPositionControls.Add(AnchorPosition.Bottom, _picBottom);
            _vAnchorPositionControls.Add(AnchorPosition.RightBottom, _picRightBottom);

            // Both spin boxes use the AnchorSettings limits. NumericUpDown throws if UpdateUI
            // later assigns an offset outside this range.
            _spinXOffset.Minimum = (decimal)AnchorSettings.MinOffset;
            _spinXOffset.Maximum = (decimal)AnchorSettings.MaxOffset;
            _spinYOffset.Minimum = (decimal)AnchorSettings.MinOffset;
            _spinYOffset.Maximum = (decimal)AnchorSettings.MaxOffset;
        }

        /// <summary>
        /// Copies the values only and does not refresh the controls, so call UpdateUI afterwards
        /// unless the control has not loaded yet.
        /// </summary>
        public void SetData(AnchorSettings data)
        {
            _data.CopyFrom(data);
        }

        public void GetData(AnchorSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public void UpdateUI()
        {
            // The previous flag is restored in finally, so a nested call keeps the caller's state
            // and an exception cannot leave spin events suppressed.
            bool oldChanged = _changedByCode;
            _changedByCode = true;
            try
            {
                _spinXOffset.Value = (decimal)_data.XOffset;
                _spinYOffset.Value = (decimal)_data.YOffset;

                UpdateAnchorPositionButtons();
            }
            finally
            {
                _changedByCode = oldChanged;
            }
        }

        public AnchorSettings DataInstance
        {
            get { return _data; }
            set { _data = value; }
        }

        Color _crArrowNormal = System.Drawing.Color.Transparent;
        Color _crArrowSelected = System.Drawing.Color.Orange;

        void UpdateAnchorPositionButtons()
        {
            foreach (KeyValuePair<AnchorPosition, Control> item in _vAnchorPositionControls)
            {
                AnchorPosition pos = item.Key;
                Control ctrl = item.Value;
                // Only the box whose key matches the current position gets the orange back color;
                // all the others are reset to transparent.
                if (pos == _data.AnchorPosition)
                {
                    ctrl.BackColor = _crArrowSelected;
                }
                else
                {
                    ctrl.BackColor = _crArrowNormal;
                }
            }
        }

        void CollectDataFromUI()
        {
            _data.XOffset = (double)_spinXOffset.Value;
            _data.YOffset = (double)_spinYOffset.Value;
        }

        void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void UCAnchorSettings_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
            }
            catch (Exception ex)
            {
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

        private void OnPositionButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked box is found by reference. If the sender is not in the map, the
                // position stays the same but the refresh and the event still happen.
                foreach (KeyValuePair<AnchorPosition, Control> item in _vAnchorPositionControls)
                {
                    AnchorPosition pos = item.Key;
                    if (item.Value == sender)
                    {
                        _data.AnchorPosition = pos;
                        break;
                    }
                }
                // UpdateUI suppresses the spin handlers, so this click raises DataChanged only
                // once, on the next line.
                UpdateUI();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
