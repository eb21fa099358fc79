/*
 * Turns a PictureBox into a close button with a hover effect. The constructor subscribes to the
 * box's click, enter and leave events, loads two bitmaps from resources and shows the normal one.
 * Entering the box swaps in the highlight bitmap and leaving restores the normal one. A click
 * calls FireEvent_AskToClose on the IMainProperty passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Domain.Properties;

namespace valsaVia.Domain
{
    internal class CloseButton
    {
        private Bitmap _bmpNormal;
        private Bitmap _bmpHighLight;
        private PictureBox _picButton;
        private IMainProperty _control;

        public CloseButton(IMainProperty control, PictureBox picBox)
        {
            _control = control;
            _picButton = picBox;
            _picButton.Click += this._picButton_Click;
            _picButton.MouseLeave += this._picButton_MouseLeave;
            _picButton.MouseEnter += this._picButton_MouseEnter;

            // The bitmaps must be loaded before Image is assigned; otherwise _bmpNormal is still
            // null and the box starts with no image.
            LoadButonBmps();
            _picButton.Image = _bmpNormal;
        }

        private void LoadButonBmps()
        {
            _bmpNormal = Resources.CloseNormal;
            _bmpHighLight = Resources.CloseHighLight;
        }

        private void _picButton_MouseEnter(object sender, EventArgs e)
        {
            _picButton.Image = _bmpHighLight;
        }

        private void _picButton_MouseLeave(object sender, EventArgs e)
        {
            _picButton.Image = _bmpNormal;
        }

        private void _picButton_Click(object sender, EventArgs e)
        {
            _control.FireEvent_AskToClose();
        }
    }
}
