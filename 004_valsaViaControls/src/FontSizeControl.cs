/*
 * Keeps a font size for a combo box and reports three kinds of change: a preview while the user
 * highlights items in the open list, a commit, and a close of the list on the value already in
 * force. The constructor fills the list from the SystemEnv size list and attaches handlers.
 * Closing the list on an item commits that item. Enter or leaving the box commits typed text after
 * it is parsed and clamped. Every commit goes through CurrentFontSize, which also resets the
 * preview value and rewrites the box text, before the matching event is raised.
 */
using System;
using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 字体大小控制
    /// </summary>
    public class FontSizeControl
    {
        /// <summary>
        /// 默认字体大小
        /// </summary>
        private const float DEFAULT_FONT_SIZE = 9f;

        /// <summary>
        /// 组合框
        /// </summary>
        private CustomComboBox _comboBox = null; 


        /// <summary>
        /// 最小字体大小
        /// </summary>
        private float _minValue = SystemEnv.GetInstance().MinFontSize;
        /// <summary>
        /// 最大字体大小
        /// </summary>
        private float _maxValue = SystemEnv.GetInstance().MaxFontSize;
        /// <summary>
        /// 字体大小列表
        /// </summary>
        private float[] _lstSize = SystemEnv.GetInstance().GetFontSizeList();

        /// <summary>
        /// 当前编辑大小
        /// </summary>
        private float _currentValue = 0;

        /// <summary>
        /// 瞬时大小
        /// </summary>
        private float _transientValue = 0;

        /// <summary>
        /// 控件瞬间数据（预选中项目）改变事件
        /// </summary>
        public event EventHandler TransientDataChanged;

        /// <summary>
        /// 控件数据改变事件
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// 控件数据始终未改变
        /// </summary>
        public event EventHandler DataUnchanged;

        /// <summary>
        /// 通过代码修改
        /// </summary>
        private bool _bChangedByCode = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comboBox"></param>
        public FontSizeControl(CustomComboBox comboBox)
        {
            // Handlers are attached before the list is filled and the default size is set, so
            // anything raised during that setup reaches them. The two handlers that check
            // _bChangedByCode ignore it, because the flag starts true.
            _comboBox = comboBox;
            _comboBox.DropDownClosed += new EventHandler(OnComboBox_DropDownClosed);
            _comboBox.KeyDown += new KeyEventHandler(OnComboBox_KeyDown);
            _comboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(OnComboBox_PreviewKeyDown);
            _comboBox.LostFocus += new EventHandler(OnComboBox_LostFocus);

            _comboBox.HighLightedItemChanged += new EventHandler(OnComboBox_HighLightedItemChanged);

            _comboBox.BeginUpdate();
            _comboBox.Items.Clear();
            // Items are added in _lstSize order, so item index i always holds _lstSize[i];
            // DropDownClosed relies on this when it reads _lstSize[SelectedIndex].
            for (int i = 0; i < _lstSize.Length; i++)
            {
                _comboBox.Items.Add(_lstSize[i]);
            }
            _comboBox.EndUpdate();

            // Setting the default goes through the property, so the text and the preview value
            // start at 9 as well. The flag is cleared only after this, and nothing in the class
            // sets it again.
            CurrentFontSize = DEFAULT_FONT_SIZE;

            _bChangedByCode = false;
        }

        /// <summary>
        /// 获取/设置当前字体大小
        /// </summary>
        public float CurrentFontSize
        {
            get { return _currentValue; }
            set
            {
                // Committing a value also discards any preview, so TransientFontSize equals
                // CurrentFontSize after every commit. The setter raises no event; each caller
                // raises DataChanged or DataUnchanged itself.
                _currentValue = value;
                _transientValue = _currentValue;
                _comboBox.Text = UtilConverter.ToString(_currentValue);
            }
        }

        /// <summary>
        /// 获取瞬时字体大小
        /// </summary>
        public float TransientFontSize
        {
            // Holds the value of the last highlighted list item while the user browses; it differs
            // from CurrentFontSize only until the next commit.
            get { return _transientValue; }
        }

        /// <summary>
        /// 最小值范围
        /// </summary>
        public float MinValue
        {
            get { return _minValue; }
            // The minimum and maximum are read only when typed text is clamped in
            // GetComboboxValue; changing them does not alter the list items or the current value.
            set { _minValue = value; }
        }
        /// <summary>
        /// 最大值范围
        /// </summary>
        public float MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// 组合框关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (_bChangedByCode)
            {
                return;
            }
            try
            {
                int index = _comboBox.SelectedIndex;
                // An index of -1 (no selection) or one past the list ends the handler without
                // raising any event.
                if (index < 0 || index >= _lstSize.Length)
                {
                    return;
                }
                float size = _lstSize[index];
                if (UtilValue.DoubleValueIdentical(size, CurrentFontSize))
                {
                    // Choosing the size already in force reassigns it so that the preview value
                    // and the box text fall back to it. DataUnchanged then tells listeners that
                    // any previewed size was not kept.
                    CurrentFontSize = _currentValue;
                    FireEvent_DataUnchanged();
                }
                else
                {
                    CurrentFontSize = size;
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnComboBox_HighLightedItemChanged(object sender, EventArgs e)
        {
            if (_bChangedByCode)
            {
                return;
            }
            try
            {
                int index = _comboBox.CurrentHighLightedItemIndex;
                // Only the preview value changes here; CurrentFontSize stays as it was until the
                // list closes or the input is validated.
                _transientValue = GetValueByIndex(index);
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Delete and Ctrl+A/C/V/X/Z edit the typed size; they are not the main menu's shortcuts for
        /// the shapes while the box has the focus.
        /// </summary>
        private void OnComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UtilKeyboard.IsTextEditKey(e.KeyData))
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// 组合框键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifiers, so only a plain Enter commits; Shift+Enter or
                // Ctrl+Enter does not.
                if (e.KeyData == Keys.Enter)
                {
                    ValidateInput();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 组合框失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Leaving the box commits typed text in the same way as Enter, so an edit is not
                // lost when focus moves elsewhere.
                ValidateInput();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 检查输入合法性
        /// </summary>
        /// <returns></returns>
        private void ValidateInput()
        {
            float value = GetComboboxValue();
            // Text that is not a number comes back as the current value and lands here; rewriting
            // the text replaces the typed text with the formatted current size. In this branch no
            // event is raised, not even DataUnchanged.
            if (UtilValue.DoubleValueIdentical(value, _currentValue))
            {
                _comboBox.Text = UtilConverter.ToString(_currentValue);
            }
            else
            {
                CurrentFontSize = value;
                FireEvent_DataChanged();
            }
        }


        /// <summary>
        /// 通过索引值取得控件显示的值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private float GetValueByIndex(int index)
        {
            // The preview value is the parsed text that GetItemText returns for the highlighted
            // index, not a direct lookup in _lstSize.
            return (float)UtilConverter.ToDouble(_comboBox.GetItemText(index));
        }

        /// <summary>
        /// 获取组合框的字体数值
        /// </summary>
        /// <returns></returns>
        private float GetComboboxValue()
        {
            string text = _comboBox.Text;

            float size = 0;
            if (UtilValidation.IsValidNumber(text))
            {
                size = (float)UtilConverter.ToDouble(text);

                // Out-of-range numbers are clamped rather than rejected. For example, with a range
                // of 8 to 72, typing 100 yields 72 and typing 2 yields 8.
                if (size < _minValue)
                {
                    size = _minValue;
                }
                else if (size > _maxValue)
                {
                    size = _maxValue;
                }
            }
            else
            {
                // Falling back to the current value makes ValidateInput treat invalid text as no
                // change.
                size = _currentValue;
            }
            return size;
        }

        private void FireEvent_TransientDataChanged()
        {
            // Each Fire method raises its event with this control as sender and a new EventArgs,
            // and does nothing when no handler is attached.
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }
    }
}
