/*
 * Lets the user pick a starting number for automatic numbering, from 1 to 65536. The constructor
 * stores the number, Load copies it into the spin box, and each user change updates
 * _startingNumber and sends it to the listener immediately. CurrentStartingNumber exposes the
 * stored value.
 */
namespace valsaVia.Controls {
    using System;
    using System.Windows.Forms;
    using valsaVia.Interface;
    using valsaVia.Utility;

    /// <summary>
    /// 设置自动编号的当前值
    /// </summary>
    internal partial class FormSetNumberingValue : Form {
        /// <summary>
        /// 数据是否被代码更新
        /// </summary>
        private bool _changedByCode;
        /// <summary>
        /// 数据发生改变事件的接受者
        /// </summary>
        private IDataEventListener _dataEventListener;
        /// <summary>
        /// 起始值
        /// </summary>
        private int _startingNumber = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSetNumberingValue(int startingNumber, IDataEventListener dataEventListener) {
            // The number reaches the spin box only when Load calls UpdateUI.
            _startingNumber = startingNumber;
            _dataEventListener = dataEventListener;

            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// 初始化成员
        /// </summary>
        private void InitMembers() {
            // Example: a starting number of 0 or 70000 is outside these bounds, so UpdateUI throws
            // on Load and the error is shown through LogHelper.
            _spinStartingNumber.Minimum = 1;
            _spinStartingNumber.Maximum = 65536;
        }

        /// <summary>
        /// 获得或设置当前起始值
        /// </summary>
        public int CurrentStartingNumber {
            get {
                return _startingNumber;
            }
            // Setting changes only the field; the spin box is refreshed only by UpdateUI on Load.
            set {
                _startingNumber = value;
            }
        }

        /// <summary>
        /// 从UI上获得数据
        /// </summary>
        private void CollectDataFromUI() {
            // The spin box has no decimal places set, so its value is whole and the cast drops
            // nothing.
            _startingNumber = (int)_spinStartingNumber.Value;
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        private void UpdateUI() {
            // The flag is saved and raised so that the ValueChanged this assignment raises is
            // ignored.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;
            try {
                _spinStartingNumber.Value = _startingNumber;
            } finally {
                _changedByCode = oldChangedByCode;
            }
        }

        /// <summary>
        /// 窗体被载入时初始化一些数据
        /// </summary>
        private void FormSetNumberingValue_Load(object sender, EventArgs e) {
            try {
                UpdateUI();
                UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnOK, _btnCancel });

            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        /// <summary>
        /// 数值发生变化
        /// </summary>
        private void _spinStartingNumber_ValueChanged(object sender, EventArgs e) {
            if (_changedByCode) {
                return;
            }
            try {
                CollectDataFromUI();
                // The listener must be non-null here; otherwise the call throws and the exception
                // goes to LogHelper.ShowError.
                _dataEventListener.OnDataChanged(_startingNumber);

            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }
    }
}
