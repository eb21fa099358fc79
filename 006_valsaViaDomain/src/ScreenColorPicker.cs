/*
 * Collects colours from the host's bitmap while a screen operation runs. Mouse moves and clicks go
 * to the base operator first; CurrentColor is then read at the position the base keeps. Each left
 * click on a point inside the bitmap adds one colour to the list, and ProcessAllDataInput turns
 * that list into clipboard text once input ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Picks colours from the screen: the panel shows the colour under the cursor, a left click
    /// adds it to the picked colours; when the window closes they go to the clipboard as text
    /// (one hexadecimal RGB value per line).
    /// </summary>
    internal class ScreenColorPicker : ScreenOperator
    {
        protected KnowAboutMsgBoxController _knowAboutMsgBoxController;
        protected ScreenOperationSettings _operationSettings;
        /// <summary>
        /// Kept in click order; a colour clicked twice is listed twice.
        /// </summary>
        protected List<Color> _selectedColors = new List<Color>();

        public ScreenColorPicker(KnowAboutMsgBoxController knowAboutMsgBoxController, ScreenOperationSettings operationSettings)
        {
            _knowAboutMsgBoxController = knowAboutMsgBoxController;
            _operationSettings = operationSettings;
        }

        public UCPickColorPanel PickColorInfoPanel { get; set; }

        public override CursorType CursorType
        {
            get { return CursorType.CursorIDColorPickerCross; }
        }

        public override void ShowKnowAboutDialogIfNecessary()
        {
            _knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_ScreenColorPicker");
        }

        /// <summary>
        /// Color.Empty outside the bitmap (negative, or at or past Width or Height), e.g. X = 800
        /// on an 800-pixel-wide bitmap; callers test IsEmpty to tell this from a real pixel.
        /// </summary>
        protected Color CurrentColor
        {
            get
            {
                IBitmapProvider provider = _host.BitmapProvider;
                Size size = provider.Size;
                if (_currentPosition.X < 0 || _currentPosition.Y < 0 || _currentPosition.X >= size.Width || _currentPosition.Y >= size.Height)
                {
                    return Color.Empty;
                }
                return provider.GetPixel(_currentPosition.X, _currentPosition.Y);
            }
        }

        public override void OnMouseMoved(object sender, MouseEventArgs e)
        {
            base.OnMouseMoved(sender, e);
            // The panel is optional; the colour is only shown when one has been set.
            if (PickColorInfoPanel != null)
            {
                PickColorInfoPanel.ShowColor(e.Location, CurrentColor);
            }
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            base.OnMouseClicked(sender, e);
            if (e.Button == MouseButtons.Left)
            {
                Color color = CurrentColor;
                // A click outside the bitmap adds nothing and leaves the shown count unchanged.
                if (!color.IsEmpty)
                {
                    _selectedColors.Add(color);
                    if (PickColorInfoPanel != null)
                    {
                        PickColorInfoPanel.ShowPickedCount(_selectedColors.Count);
                    }
                }
            }
        }

        public override void DrawOverlay(Graphics g)
        {
            DrawCross(g, _currentPosition, Color.Red);
        }

        public override void ProcessAllDataInput()
        {
            // With no picked colours, the clipboard keeps what it had.
            if (_selectedColors.Count <= 0)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (Color color in _selectedColors)
            {
                // Alpha is dropped: a colour with R 255, G 128, B 0 gives the line #FF8000.
                text.AppendLine(string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B));
            }
            Clipboard.SetText(text.ToString());
        }
    }
}
