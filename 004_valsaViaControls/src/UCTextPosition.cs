/*
 * Lets the user pick a text anchor from a configurable list and enter X and Y offsets, keeping the
 * result in a private TextPosition. SetData and GetData copy values in and out. Controls are
 * written only once a window handle exists; before that, the Load handler builds the list and
 * shows the data. User edits run OnDataChanged, which reads the combo box and spinners back into
 * _data, marks the control dirty and raises DataChanged, while writes made by code set
 * _changedByCode so the events they trigger are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public partial class UCTextPosition : UserControl
    {
        /// <summary>
        /// Wraps _cboxTextPositionType and keys each item by the integer value of its
        /// TextPositionType.
        /// </summary>
        private ComboDropList        _clistTextPosition = null;
        private TextPosition        _data = null;
        private bool                 _changedByCode = false;
        private bool                 _isDirty = false;
        /// <summary>
        /// Anchor types offered, in display order; SetChoices replaces the five defaults added in
        /// InitMembers.
        /// </summary>
        private List<TextPositionType>  _choices = null;

        public event EventHandler DataChanged;

        public UCTextPosition()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new TextPosition();

            _choices = new List<TextPositionType>();
            _choices.Add(TextPositionType.Center);
            _choices.Add(TextPositionType.Left);
            _choices.Add(TextPositionType.Top);
            _choices.Add(TextPositionType.Right);
            _choices.Add(TextPositionType.Bottom);

            _clistTextPosition = new ComboDropList();
            _clistTextPosition.Init(_cboxTextPositionType);
            InitAnchorList();
            UtilUI.SetUnlimitedRange(_spinTextPosXOffset);
            UtilUI.SetUnlimitedRange(_spinTextPosYOffset);
        }

        public void SetChoices(params TextPositionType[] items)
        {
            _choices.Clear();
            // A null array or an empty argument list leaves the list empty.
            if (items != null)
            {
                foreach (TextPositionType type in items)
                {
                    _choices.Add(type);
                }
            }
            InitAnchorList();

            // Once the handle exists, the Load handler will not run again, so the selection is
            // restored here.
            if (IsHandleCreated == true)
            {
                UpdateUI();
            }
        }

        public void SetData(TextPosition data)
        {
            // The caller's object is copied, not kept.
            _data.CopyFrom(data);

            if (IsHandleCreated == true)
            {
                UpdateUI();
            }
        }

        public void GetData(TextPosition data)
        {
            // A null target is ignored.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public bool IsDirty
        {
            // Set on every user edit and never cleared by this class, so owners reset it through
            // the setter.
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        private void UpdateUI()
        {
            bool bak = _changedByCode;
            try
            {
                _changedByCode = true;

                // Selects the item whose key is the enum's integer value, the same key
                // InitAnchorList used.
                _clistTextPosition.CurrentItemInt = (int)_data.PositionType;
                // Converting a NaN or infinite double to decimal throws, and NumericUpDown throws
                // when Value is outside its Minimum and Maximum.
                _spinTextPosXOffset.Value = (decimal)_data.Offset.X;
                _spinTextPosYOffset.Value = (decimal)_data.Offset.Y;
            }
            finally
            {
                _changedByCode = bak;
            }
        }

        private void CollectData()
        {
            // The cast back is valid because every key was added from a TextPositionType in
            // InitAnchorList.
            _data.PositionType = (TextPositionType)_clistTextPosition.CurrentItemInt;
            _data.Offset.X = (double)_spinTextPosXOffset.Value;
            _data.Offset.Y = (double)_spinTextPosYOffset.Value;
        }

        private void SetControlStatus()
        {

        }

        private void InitAnchorList()
        {
            bool bak = _changedByCode;
            try
            {
                _changedByCode = true;
                // Clearing and refilling can change the selected index and raise
                // SelectedIndexChanged; the flag makes OnDataChanged ignore that, and BeginUpdate
                // holds off repainting until EndUpdate.
                _cboxTextPositionType.BeginUpdate();

                _clistTextPosition.Clear();
                foreach (TextPositionType type in _choices)
                {
                    // A type without a case below is still added, with an empty title.
                    string title = string.Empty;
                    switch (type)
                    {
                        case TextPositionType.Auto: title = Properties.Resources.UCTextPosition_Auto; break;
                        case TextPositionType.Center: title = Properties.Resources.UCTextPosition_Center; break;
                        case TextPositionType.Left: title = Properties.Resources.UCTextPosition_Left; break;
                        case TextPositionType.Top: title = Properties.Resources.UCTextPosition_Top; break;
                        case TextPositionType.Right: title = Properties.Resources.UCTextPosition_Right; break;
                        case TextPositionType.Bottom: title = Properties.Resources.UCTextPosition_Bottom; break;
                        case TextPositionType.ArcInside: title = Properties.Resources.UCTextPosition_InnerArc; break;
                        case TextPositionType.ArcOutside: title = Properties.Resources.UCTextPosition_OuterArc; break;
                        case TextPositionType.ArcStart: title = Properties.Resources.UCTextPosition_ArcStart; break;
                        case TextPositionType.ArcEnd: title = Properties.Resources.UCTextPosition_ArcEnd; break;
                    }
                    _clistTextPosition.AddItem((int)type, title);
                }
                // Widens the drop-down to fit the longest title just added.
                UtilUI.AutoUpdateDropDownWidth(_cboxTextPositionType);
            }
            finally
            {
                _cboxTextPositionType.EndUpdate();
                _changedByCode = bak;
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void UCTextPosition_Load(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the list and shows _data, which covers SetChoices and SetData calls
                // made before the handle existed.
                InitAnchorList();
                UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode == true)
            {
                return;
            }

            // The flag blocks re-entry while collecting. Exceptions are shown and swallowed, so it
            // is cleared after the catch on both paths.
            _changedByCode = true;
            try
            {
                _isDirty = true;
                CollectData();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }
    }
}
