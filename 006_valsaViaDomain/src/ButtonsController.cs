/*
 * Tracks which of a set of ribbon buttons lies under the mouse and paints them on a rounded panel,
 * drawing that button as hot. Callers hand it a panel through SetPanel and buttons through
 * SetButtons, then pass mouse positions to SetMousePosition, which raises SelectedButtonChanged
 * when the button under the pointer changes. DrawButtons reads that same current button to pick
 * each face color. Button bounds are relative to the panel, so hit testing and drawing both add
 * the panel's Left and Top.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Drawing;

namespace valsaVia.Domain
{
    internal class ButtonsController
    {
        private RoundConerPanel _panel;
        private System.Collections.Generic.List<RibbonMenuButton> _vButtons;

        public System.EventHandler SelectedButtonChanged;

        /// <summary>
        /// The button under the pointer as of the last SetMousePosition call, or null when the
        /// pointer is over none.
        /// </summary>
        private RibbonMenuButton _btnCurrent;

        public ButtonsController()
        {
            _btnCurrent = null;
            _vButtons = new System.Collections.Generic.List<RibbonMenuButton>();
        }

        public void SetPanel(RoundConerPanel panel)
        {
            _panel = panel;
        }

        /// <summary>
        /// Appends to the existing list, so repeated calls add more buttons and duplicates are
        /// kept; a null array is ignored.
        /// </summary>
        public void SetButtons(params RibbonMenuButton[] buttons)
        {
            if (buttons != null)
            {
                foreach (RibbonMenuButton button in buttons)
                {
                    _vButtons.Add(button);
                }
            }
        }

        /// <summary>
        /// Converts each button to outer coordinates before testing: with the panel at (10,20) and
        /// a button at Left 5, Top 5, the test rectangle starts at (15,25). The first match in list
        /// order wins, and null means no button; SetPanel must have been called first.
        /// </summary>
        public RibbonMenuButton ButtonContainsMouse(int xMouse, int yMouse)
        {
            int xPanel = _panel.Left;
            int yPanel = _panel.Top;

            foreach (RibbonMenuButton btn in _vButtons)
            {
                int x = xPanel + btn.Left;
                int y = yPanel + btn.Top;
                int right = xPanel + btn.Right;
                int bottom = yPanel + btn.Bottom;
                if (UtilGraphic.IsPointInRect(xMouse, yMouse, x, y, right, bottom))
                {
                    return btn;
                }
            }

            return null;
        }

        public void DrawButtons(Graphics g)
        {
            int xPanel = _panel.Left;
            int yPanel = _panel.Top;
            _panel.DrawOn(g, xPanel, yPanel);

            foreach (RibbonMenuButton btn in _vButtons)
            {
                if (btn == _btnCurrent)
                {
                    btn.SetFaceColor(ButtonStatus.Hot);
                }
                else
                {
                    btn.SetFaceColor(ButtonStatus.Up);
                }
                btn.DrawOn(g, btn.Left + xPanel, btn.Top + yPanel);
            }
        }

        public void SetMousePosition(int x, int y)
        {
            RibbonMenuButton btnOld = _btnCurrent;
            _btnCurrent = this.ButtonContainsMouse(x, y);
            // Also fires when moving onto or off every button, since null counts as a distinct
            // value.
            if (_btnCurrent != btnOld)
            {
                this.FireEvent_SelectedButtonChanged();
            }
        }

        private void FireEvent_SelectedButtonChanged()
        {
            if (this.SelectedButtonChanged != null)
            {
                this.SelectedButtonChanged(this, new EventArgs());
            }
        }
    }
}
