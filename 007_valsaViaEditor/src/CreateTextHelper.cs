/*
 * Builds a new text shape with default drawing settings and the given text. It then sizes the
 * shape at (x, y) with a Graphics created from the picture box control and disposed right
 * afterwards.
 */
using System.Drawing;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class CreateTextHelper
    {
        public static ShapeText CreateTextShape(IPicBox picBox, string strText, float x, float y, DrawingSettings defaultSettings)
        {
            ShapeText shpText = new ShapeText();
            SetDefaultSettingsForShape(shpText, defaultSettings);
            // The text must be set before the sizing step below, which measures it.
            shpText.BlockText.Text = strText;
            using (Graphics g = picBox.CreateGraphicsFromControl())
            {
                UtilText.AutoResizeForTextShapeAt(g, shpText, x, y);
            }

            return shpText;
        }

        private static void SetDefaultSettingsForShape(IShape shape, DrawingSettings defaultSettings)
        {
            UtilShape.UpdateShapeWithDefaultSettings(shape, defaultSettings);
        }
    }
}
