/*
 * A drop-down editor for second-level numbering, where a checkbox enables a group of start, end
 * and next number spinners. SetData and the CurrentData setter copy settings into a private
 * SecondLevelNumberSettings, and UpdateUI pushes them to the controls. While UpdateUI writes,
 * _changedByCode is set so the spinners' ValueChanged events are ignored. User edits go through
 * OnDataChanged, which collects the control values back into the private copy and raises
 * DataChanged. GetData validates the copy and clamps the next number before handing it out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    public partial class UCSecondLevelNumberSettings : UserControl, IDropDownContent
    {
        
        public UCSecondLevelNumberSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // The single private copy that every other member reads and writes; callers never hold
            // it through SetData or GetData.
            _data = new SecondLevelNumberSettings();

            // Range
            UtilUI.SetMaxUnlimitedRange(_spinStartNumber, 0.0d);
            UtilUI.SetMaxUnlimitedRange(_spinEndNumber, 1);
            UtilUI.SetMaxUnlimitedRange(_spinNextNumber, 0);
        }

        public void SetData(SecondLevelNumberSettings data, int nextNumber)
        {
            _data.CopyFrom(data);
            _nextNumber = nextNumber;

            _data.ValidateData();
            // The next number is clamped against the start and end only after ValidateData has
            // corrected them.
            UtilValueRange.ClampInt(ref _nextNumber, _data.StartNumber, _data.EndNumber);
            
            // Before the handle exists, the Load handler pushes the data to the controls instead.
            if (IsHandleCreated)
            {
                UpdateUI();
            }
        }


        public void GetData(SecondLevelNumberSettings data, out int nextNumber)
        {
            if (data != null)
            {
                // Validation runs on the private copy before it is copied out. nextNumber is still
                // returned when data is null, but it is then not re-clamped.
                _data.ValidateData();
                UtilValueRange.ClampInt(ref _nextNumber, _data.StartNumber, _data.EndNumber);

                data.CopyFrom(_data);
            }
            nextNumber = _nextNumber;
        }
    
        private void UpdateUI()
        {
            // Do not trigger change event.
            bool save = _changedByCode;
            // The previous flag is restored rather than cleared, so a call made while the flag is
            // already true leaves it true.
            _changedByCode = true;
            try
            {
                // data
                _cboxSecondLevelNumber.Checked = _data.UseSecondLevelNumber;
                _spinStartNumber.Value = _data.StartNumber;
                _spinEndNumber.Value = _data.EndNumber;
                _spinNextNumber.Value = _nextNumber;
                SetControlStatus();
            }
            finally
            {
                _changedByCode = save;
            }
        }

        private void CollectDataFromUI()
        {
            _data.UseSecondLevelNumber = _cboxSecondLevelNumber.Checked;
            _data.StartNumber = (int)_spinStartNumber.Value;
            _data.EndNumber = (int)_spinEndNumber.Value;

            _nextNumber = (int)_spinNextNumber.Value;
        }

        private void SetControlStatus()
        {
            _gbox2LevelSettings.Enabled = _data.UseSecondLevelNumber;
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// _changedByCode starts true, so events raised during construction are ignored. It is
        /// cleared here even when UpdateUI throws.
        /// </summary>
        private void UCTwoLevelNumberingSettings_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }
        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_changedByCode)
                {
                    // Collecting before SetControlStatus lets the group box follow the checkbox
                    // the user just toggled.
                    CollectDataFromUI();
                    SetControlStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnValidatingData(object sender, CancelEventArgs e)
        {
            try
            {
                if(sender == _spinStartNumber)
                {
                    // The new start is checked against the stored end, not the end spinner's
                    // current text.
                    if(!SecondLevelNumberSettings.AreStartAndEndNumberValid((int)_spinStartNumber.Value, 
                                                                             _data.EndNumber))
                    {
                        e.Cancel = true;
                    }
                }
                else if (sender == _spinEndNumber)
                {
                    int value = (int)_spinEndNumber.Value;
                    if(!SecondLevelNumberSettings.AreStartAndEndNumberValid(_data.StartNumber, 
                                                                             value))
                    {
                        e.Cancel = true;
                    }
                }
                else if (sender == _spinNextNumber)
                {
                    int v = (int)_spinNextNumber.Value;
                    // The next number must lie in the inclusive start-to-end range; for example,
                    // with start 1 and end 5, a value of 6 cancels leaving the spinner.
                    if (v < _data.StartNumber || v > _data.EndNumber)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region IDropDownContent Members

        public event EventHandler DataChanged;

        public object CurrentData
        {
            get
            {
                return _data;
            }
            set
            {
                // Unlike SetData, this leaves _nextNumber untouched and does not call
                // ValidateData. A value of another type gives null here.
                SecondLevelNumberSettings data = value as SecondLevelNumberSettings;
                _data.CopyFrom(data);
                UpdateUI();
            }
        }

        /// <summary>
        /// Returns the same live instance as CurrentData, so later edits show through it.
        /// </summary>
        public object TransientData
        {
            get
            {
                return _data;
            }
        }

        public event AskToCloseEventHandler AskForClose;
		#endregion

        private SecondLevelNumberSettings _data;


        private int _nextNumber = 1;

        /// <summary>
        /// Starts true so nothing fires until the Load handler has filled the controls.
        /// </summary>
        private bool _changedByCode = true;
    }
}
