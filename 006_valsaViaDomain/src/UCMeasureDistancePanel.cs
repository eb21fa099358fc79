using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Information panel of the screen distance measurer: the length of the measured segment and
    /// its horizontal and vertical parts, in pixels.
    /// </summary>
    public class UCMeasureDistancePanel : UserControl
    {
        private readonly Label _lblValues = new Label();
        private IBitmapProvider _bmpProvider;

        public UCMeasureDistancePanel()
        {
            _lblValues.Location = new Point(6, 6);
            _lblValues.AutoSize = true;
            Controls.Add(_lblValues);
            Size = new Size(200, 64);
        }

        public void Init(IBitmapProvider bmpProvider)
        {
            _bmpProvider = bmpProvider;
        }

        public void ShowDistance(Point start, Point end)
        {
            _lblValues.Text = string.Format(Properties.Resources.UCMeasureDistancePanel_Values,
                ScreenDistanceMeasurer.CalcDistance(start, end), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y),
                start.X, start.Y, end.X, end.Y);
        }
    }
}
