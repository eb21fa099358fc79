/*
 * Edits a four-sided margin with four spin boxes and offers it as drop-down content. The control
 * keeps its own Margin in _data. UpdateWithData, InitData and the CurrentData setter write into
 * _data and push it to the spins through UpdateUI. User edits flow back through
 * OnMargin_ValueChanged, CollectDataFromUI and the DataChanged event. The _bChangedByCode flag
 * keeps the two directions apart, so updates made by code raise no DataChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;


namespace valsaVia.Controls
{
    public partial class UCMargin : UserControl, IDropDownContent
    {
        #region Variables
        Margin _data;
        /// <summary>
        /// The constructor applies this range to all four spins, replacing the ±1000 range set in
        /// the designer code.
        /// </summary>
        float _minValue = -10000;
        float _maxValue = 10000;
        /// <summary>
        /// True while UpdateUI is writing spin values, so the ValueChanged events those writes
        /// cause are ignored.
        /// </summary>
        bool _bChangedByCode = false;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public UCMargin()
        {
            // Must run first, because the Apply methods below use the spins created here.
            InitializeComponent();
            _data = new Margin();
            ApplyMinimumValue();
            ApplyMaximumValue();
        }

        #region Methods
        public void UpdateWithData(Margin data)
        {
            // _data remains the same instance, so a reference obtained from TransientData stays
            // valid.
            _data.CopyFrom(data);
            UpdateUI();
        }

        #region Method: ApplyMinimumValue
        void ApplyMinimumValue()
        {
            _spinMarginLeft.Minimum = (decimal)_minValue;
            _spinMarginTop.Minimum = (decimal)_minValue;
            _spinMarginRight.Minimum = (decimal)_minValue;
            _spinMarginBottom.Minimum = (decimal)_minValue;
        }
        #endregion

        #region Method: ApplyMaximumValue
        void ApplyMaximumValue()
        {
            _spinMarginLeft.Maximum = (decimal)_maxValue;
            _spinMarginTop.Maximum = (decimal)_maxValue;
            _spinMarginRight.Maximum = (decimal)_maxValue;
            _spinMarginBottom.Maximum = (decimal)_maxValue;
        }
        #endregion

        /// <summary>
        /// A null argument is ignored; otherwise the control's values go into the caller's object.
        /// </summary>
        public void CollectData(Margin data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public void InitData()
        {
            _data.Left = 0;
            _data.Top = 0;
            _data.Right = 0;
            _data.Bottom = 0;
            UpdateUI();
        }

        /// <summary>
        /// All four spins share this handler, so a change in any one re-reads all four sides before
        /// DataChanged is raised. Exceptions are reported through LogHelper and do not leave the
        /// event.
        /// </summary>
        private void OnMargin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_bChangedByCode)
                {
                    CollectDataFromUI();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void CollectDataFromUI()
        {
            _data.Left = Convert.ToSingle(_spinMarginLeft.Value);
            _data.Top = Convert.ToSingle(_spinMarginTop.Value);
            _data.Right = Convert.ToSingle(_spinMarginRight.Value);
            _data.Bottom = Convert.ToSingle(_spinMarginBottom.Value);
        }

        private void UpdateUI()
        {
            // The previous flag value is restored at the end rather than cleared, so a call nested
            // inside another update made by code leaves that outer update still suppressed.
            bool bChangedByCode = _bChangedByCode;
            _bChangedByCode = true;
            // NumericUpDown rejects a Value outside its Minimum..Maximum, so _data must lie within
            // MinimumValue..MaximumValue for this to succeed.
            _spinMarginLeft.Value = (decimal)_data.Left;
            _spinMarginTop.Value = (decimal)_data.Top;
            _spinMarginRight.Value = (decimal)_data.Right;
            _spinMarginBottom.Value = (decimal)_data.Bottom;
            _bChangedByCode = bChangedByCode;
        }

        private void FireEvent_DataChanged()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Properties
        [Browsable(true)]
        public float MinimumValue
        {
            get { return _minValue; }
            set
            {
                // One bound for every side: the new value is pushed to all four spins at once.
                _minValue = value;
                ApplyMinimumValue();
            }
        }

        [Browsable(true)]
        public float MaximumValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                ApplyMaximumValue();
            }
        }

        #endregion

        #region IDropDownContent Members

        public event EventHandler DataChanged;

        public event AskToCloseEventHandler AskForClose;

        public object CurrentData
        {
            get
            {
                // Returns a new Margin, so callers cannot change _data through the result.
                Margin copy = new Margin();
                copy.CopyFrom(_data);
                return copy;
            }
            set
            {
                Margin newData = value as Margin;
                _data.CopyFrom(newData);
                UpdateUI();
            }
        }

        /// <summary>
        /// Returns the control's own instance rather than a copy, because edits go straight into _data.
        /// </summary>
        public object TransientData
        {
            get { return _data; }
        }

        #endregion
    }
}
