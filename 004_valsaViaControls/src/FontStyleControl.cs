/*
 * Maps four toggle buttons to the Bold, Italic, Underline and Strikeout flags of a FontStyle. A
 * click rebuilds the whole style from the pressed state of all four buttons and raises
 * DataChanged. Setting FontStyle goes the other way: it sets each button's pressed state from the
 * flags under a flag that keeps DataChanged from being raised.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 字体效果控制
    /// </summary>
    public class FontStyleControl
    {
        /// <summary>
        /// 粗体按钮
        /// </summary>
        private RibbonMenuButton _btnBold = null;
        /// <summary>
        /// 斜体按钮
        /// </summary>
        private RibbonMenuButton _btnItalic = null;
        /// <summary>
        /// 下划线
        /// </summary>
        private RibbonMenuButton _btnUnderline = null;
        /// <summary>
        /// 删除线按钮
        /// </summary>
        private RibbonMenuButton _btnStrikeout = null;

        /// <summary>
        /// 字体样式
        /// </summary>
        private FontStyle _fontStyle;

        /// <summary>
        /// 以编程方式更新界面
        /// </summary>
        private bool _bUpdateByCode = false;

        /// <summary>
        /// Raised after a user click, when FontStyle already reflects all four buttons.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// All four buttons share one click handler. The buttons are not synchronised here, so
        /// _fontStyle stays Regular until the FontStyle property is set.
        /// </summary>
        public FontStyleControl(RibbonMenuButton btnBold,RibbonMenuButton btnItalic,
            RibbonMenuButton btnUnderline,RibbonMenuButton btnStrikeout)
        {
            _btnBold = btnBold;
            _btnItalic = btnItalic;
            _btnUnderline = btnUnderline;
            _btnStrikeout = btnStrikeout;

            _btnBold.Click += new EventHandler(OnButtonClick);
            _btnItalic.Click += new EventHandler(OnButtonClick);
            _btnUnderline.Click += new EventHandler(OnButtonClick);
            _btnStrikeout.Click += new EventHandler(OnButtonClick);
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is RibbonMenuButton)
                {
                    // The style is rebuilt from every button, not only the one clicked, so it
                    // always matches the four pressed states.
                    CollectValues();
                }

                // Clicks handled while UpdateUI is running update _fontStyle but raise no event.
                if (!_bUpdateByCode)
                {
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        private void UpdateUI()
        {
            // The old flag value is saved and restored in finally, so a nested call keeps the
            // outer state and an exception cannot leave events suppressed.
            bool bOldVal = _bUpdateByCode;
            _bUpdateByCode = true;
            try
            {
                // Each button is pressed exactly when its flag is set; for example, Bold |
                // Underline presses bold and underline and releases italic and strikeout.
                _btnBold.IsPressed = (_fontStyle & FontStyle.Bold) == FontStyle.Bold;
                _btnItalic.IsPressed = (_fontStyle & FontStyle.Italic) == FontStyle.Italic;
                _btnUnderline.IsPressed = (_fontStyle & FontStyle.Underline) == FontStyle.Underline;
                _btnStrikeout.IsPressed = (_fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout;
            }
            finally
            {
                _bUpdateByCode = bOldVal;
            }
        }

        /// <summary>
        /// 取值
        /// </summary>
        private void CollectValues()
        {
            // Starting from Regular, which has no flags, means a released button clears its flag
            // instead of leaving the earlier value in place.
            _fontStyle = FontStyle.Regular;
            if (_btnBold.IsPressed)
            {
                _fontStyle |= FontStyle.Bold;
            }

            if (_btnItalic.IsPressed)
            {
                _fontStyle |= FontStyle.Italic;
            }

            if (_btnUnderline.IsPressed)
            {
                _fontStyle |= FontStyle.Underline;
            }

            if (_btnStrikeout.IsPressed)
            {
                _fontStyle |= FontStyle.Strikeout;
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// 获取/设置字体样式
        /// </summary>
        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set 
            { 
                // Setting the style from code updates the buttons but never raises DataChanged.
                _fontStyle = value;
                UpdateUI();
            }
        }

    }
}
