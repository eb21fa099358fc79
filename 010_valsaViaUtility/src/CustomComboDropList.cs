/*
 * Extends ComboDropList to turn combo box events into three notifications. TransientDataChanged
 * fires while the user moves through an open CustomComboBox dropdown. On close, DataChanged or
 * DataUnchanged fires, depending on whether the selected key differs from the one last recorded.
 * _nCurrentIndex holds that recorded key and is updated on close and by the CurrentItemInt setter.
 * _bChangedByCode silences both handlers while that setter runs.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// CustomComboBox中，当用户弹出时(Clicked)，鼠标高亮当前项目时，会触发TransientDataChanged事件
    /// 
    /// </summary>
    public class CustomComboDropList : ComboDropList
    {
        public event EventHandler DataChanged;
        public event EventHandler TransientDataChanged; // 暂时的数据改变
        public event EventHandler DataUnchanged;

        int _nCurrentIndex = -1;
        bool _bChangedByCode;

        public CustomComboDropList() :base(){}

        /// <summary>
        /// Repeats the base Init instead of calling it, then subscribes. A null comboBox passes the
        /// first two checks but throws at the DropDownClosed subscription, and calling Init twice
        /// subscribes twice.
        /// </summary>
        public override void Init(ComboBox comboBox)
        {
            m_comboBox = comboBox;
            if (m_comboBox != null)
            {
                m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            CustomComboBox ccb = comboBox as CustomComboBox;
            if (ccb != null)
            {
                ccb.HighLightedItemChanged += OnComboBox_HighLightedItemChanged;
            }

            comboBox.DropDownClosed += OnComboBox_DropDownClosed;
        }


        public override int CurrentItemInt
        {
            get { return base.CurrentItemInt; }
            // _nCurrentIndex stores the selected key, not a list index. Recording it here means a
            // later close with no user change reports DataUnchanged.
            set { _bChangedByCode = true; base.CurrentItemInt = value; _nCurrentIndex = base.CurrentItemInt;  _bChangedByCode = false; }
        }


        // 触发两个事件: TransientDataChanged -- DataChanged

        void OnComboBox_HighLightedItemChanged(object sender, EventArgs e)
        {
            if (_bChangedByCode)
                return;
            // 不属于代码修改数据，而是用户的无意浏览过程中(在弹出窗口情况下)鼠标在窗口内移动，视为user code，需要对此事件进行响应
            try
            {
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                // Exceptions from subscribers are shown through LogHelper instead of propagating
                // into the combo box's event dispatch.
                LogHelper.ShowError(ex);
            }
        }

        void OnComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (_bChangedByCode)
                return;
            // 不属于代码修改数据，视为user code，需要对此事件进行响应
            try
            {
                // Example: key 3 is recorded and the user picks key 5 and closes, so
                // _nCurrentIndex becomes 5 and DataChanged fires. Closing again while still on 5
                // fires DataUnchanged.
                if (_nCurrentIndex == CurrentItemInt)
                {
                    FireEvent_DataUnchanged();
                }
                else
                {
                    _nCurrentIndex = CurrentItemInt;
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }

    }
}
