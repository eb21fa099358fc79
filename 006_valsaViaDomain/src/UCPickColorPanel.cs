/*
 * Shows the colour under the cursor as a sample swatch plus text giving its RGB values,
 * hexadecimal code, position and picked count. The count in the text is whatever ShowPickedCount
 * last stored. Call ShowPickedCount before ShowColor so the text is current.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Information panel of the screen colour picker: the colour under the cursor (sample, RGB
    /// and hexadecimal values), its position and the number of colours picked.
    /// </summary>
    public class UCPickColorPanel : UserControl
    {
        private readonly Panel _pnlSample = new Panel();
        private readonly Label _lblValues = new Label();
        private IBitmapProvider _bmpProvider;

        public UCPickColorPanel()
        {
            _pnlSample.Location = new Point(6, 6);
            _pnlSample.Size = new Size(40, 40);
            _pnlSample.BorderStyle = BorderStyle.FixedSingle;
            _lblValues.Location = new Point(52, 4);
            _lblValues.AutoSize = true;
            Controls.Add(_pnlSample);
            Controls.Add(_lblValues);
            Size = new Size(200, 64);
        }

        public void Init(IBitmapProvider bmpProvider)
        {
            _bmpProvider = bmpProvider;
        }

        /// <summary>
        /// Only read when ShowColor builds its text, so setting it alone changes nothing on screen.
        /// </summary>
        private int _pickedCount;

        public void ShowColor(Point position, Color color)
        {
            // An empty colour blanks the panel: the swatch takes the panel's own background and
            // the text is cleared. For colour (255, 128, 0) at (10, 20) with count 3, the text
            // reads "RGB: 255, 128, 0", then "#FF8000", then "(10, 20)  [3]".
            _pnlSample.BackColor = color.IsEmpty ? BackColor : color;
            _lblValues.Text = color.IsEmpty ? string.Empty : string.Format("RGB: {0}, {1}, {2}\r\n#{0:X2}{1:X2}{2:X2}\r\n({3}, {4})  [{5}]",
                color.R, color.G, color.B, position.X, position.Y, _pickedCount);
        }

        public void ShowPickedCount(int count)
        {
            _pickedCount = count;
        }
    }
}
