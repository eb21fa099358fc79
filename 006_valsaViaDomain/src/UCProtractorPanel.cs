/*
 * Shows the protractor's measured angle in a single label formatted through a resource string.
 * Each ShowAngle call replaces the text and passes the degrees through unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Information panel of the screen protractor: the measured angle.
    /// </summary>
    public class UCProtractorPanel : UserControl
    {
        private readonly Label _lblValues = new Label();
        private IBitmapProvider _bmpProvider;

        public UCProtractorPanel()
        {
            _lblValues.Location = new Point(6, 6);
            _lblValues.AutoSize = true;
            Controls.Add(_lblValues);
            Size = new Size(160, 32);
        }

        public void Init(IBitmapProvider bmpProvider)
        {
            _bmpProvider = bmpProvider;
        }

        public void ShowAngle(double degrees)
        {
            _lblValues.Text = string.Format(Properties.Resources.UCProtractorPanel_Angle, degrees);
        }
    }
}
