/*
 * Makes three ribbon buttons act as a single-choice selector for horizontal text alignment. A
 * click presses only the clicked button, reads the alignment back from the pressed state and
 * raises DataChanged. Setting the TextHorizontalAlign property instead redraws the pressed state
 * and raises no event.
 */
using System;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class TextHAlignControl
    {
        private RibbonMenuButton _btnAlignLeft;
        private RibbonMenuButton _btnAlignCenter;
        private RibbonMenuButton _btnAlignRight;

        private List<RibbonMenuButton> _vButtons;
        private TextHorizontalAlign _align;

        /// <summary>
        /// True while UpdateUI sets buttons from code. A Click arriving then still updates the
        /// value but does not raise DataChanged.
        /// </summary>
        private bool _bUpdateByCode;

        public TextHAlignControl(RibbonMenuButton btnAlignLeft, RibbonMenuButton btnAlignCenter, RibbonMenuButton btnAlignRight)
        {
            _btnAlignLeft = btnAlignLeft;
            _btnAlignCenter = btnAlignCenter;
            _btnAlignRight = btnAlignRight;

            _vButtons = new List<RibbonMenuButton>();
            _vButtons.Add(_btnAlignLeft);
            _vButtons.Add(_btnAlignCenter);
            _vButtons.Add(_btnAlignRight);

            foreach (RibbonMenuButton btn in _vButtons)
            {
                btn.Click += new EventHandler(OnButtonClick);
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            try
            {
                RibbonMenuButton btn = sender as RibbonMenuButton;
                foreach (RibbonMenuButton b in _vButtons)
                {
                    // The comparison is with sender, not btn. A sender that isn't a
                    // RibbonMenuButton leaves all three buttons unpressed, skips reading the
                    // value, and still fires DataChanged.
                    b.IsPressed = (b == sender);
                }

                if (btn != null)
                {
                    CollectValues();
                }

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

        private void UpdateUI()
        {
            // Saves and restores the old flag rather than clearing it, so a nested call cannot end
            // the suppression early.
            bool old = _bUpdateByCode;
            _bUpdateByCode = true;

            try
            {
                foreach (RibbonMenuButton b in _vButtons)
                {
                    b.IsPressed = false;
                }

                // A value other than these three cases leaves every button unpressed.
                switch (_align)
                {
                    case TextHorizontalAlign.Left:
                        _btnAlignLeft.IsPressed = true;
                        break;
                    case TextHorizontalAlign.Center:
                        _btnAlignCenter.IsPressed = true;
                        break;
                    case TextHorizontalAlign.Right:
                        _btnAlignRight.IsPressed = true;
                        break;
                }
            }
            finally
            {
                _bUpdateByCode = old;
            }
        }

        private void CollectValues()
        {
            //read text horizontal align
            if (_btnAlignLeft.IsPressed)
            {
                _align = TextHorizontalAlign.Left;
            }
            else if (_btnAlignCenter.IsPressed)
            {
                _align = TextHorizontalAlign.Center;
            }
            else
            {
                _align = TextHorizontalAlign.Right;
            }            
        }

        #region events
        /// <summary>
        /// Raised after a user click, with the new value already readable from TextHorizontalAlign.
        /// </summary>
        public event EventHandler DataChanged;

        private void FireEvent_DataChanged()
        {
            if (null != DataChanged)
            {
                DataChanged(this, new EventArgs());
            }
        }
        #endregion

        public TextHorizontalAlign TextHorizontalAlign
        {
            get 
            {
                return _align;
            }
            set 
            {
                _align = value;
                // Redraws the buttons only. DataChanged is raised by user clicks alone.
                UpdateUI();
            }
        }
    }
}
