/*
 * Makes three ribbon buttons act as a single-choice selector for vertical text alignment. A click
 * presses only the clicked button, reads the alignment back from the pressed state and raises
 * DataChanged. Setting the TextVerticalAlign property instead redraws the pressed state and raises
 * no event.
 */
using System;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class TextVAlignControl
    {
        private RibbonMenuButton _btnAlignTop;
        private RibbonMenuButton _btnAlignMiddle;
        private RibbonMenuButton _btnAlignBottom;

        private List<RibbonMenuButton> _vButtons;
        /// <summary>
        /// Starts at Middle, so the getter returns Middle before any set or click.
        /// </summary>
        private TextVerticalAlign _align = TextVerticalAlign.Middle; 
        
        /// <summary>
        /// True while UpdateUI sets buttons from code. A Click arriving then still updates the
        /// value but does not raise DataChanged.
        /// </summary>
        private bool _bUpdateByCode;

        public TextVAlignControl(RibbonMenuButton btnAlignTop, RibbonMenuButton btnAlignMiddle, RibbonMenuButton btnAlignBottom)
        {
            _btnAlignTop = btnAlignTop;
            _btnAlignMiddle = btnAlignMiddle;
            _btnAlignBottom = btnAlignBottom;

            _vButtons = new List<RibbonMenuButton>();
            _vButtons.Add(_btnAlignTop);
            _vButtons.Add(_btnAlignMiddle);
            _vButtons.Add(_btnAlignBottom);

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
                    case TextVerticalAlign.Top:
                        _btnAlignTop.IsPressed = true;
                        break;
                    case TextVerticalAlign.Middle:
                        _btnAlignMiddle.IsPressed = true;
                        break;
                    case TextVerticalAlign.Bottom:
                        _btnAlignBottom.IsPressed = true;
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
            //read text verticalalign
            if (_btnAlignTop.IsPressed)
            {
                _align = TextVerticalAlign.Top;
            }
            else if(_btnAlignMiddle.IsPressed)
            {
                _align = TextVerticalAlign.Middle;                
            }
            else
            {
                _align = TextVerticalAlign.Bottom;
            }
        }

        #region events
        /// <summary>
        /// Raised after a user click, with the new value already readable from TextVerticalAlign.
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

        public TextVerticalAlign TextVerticalAlign 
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
