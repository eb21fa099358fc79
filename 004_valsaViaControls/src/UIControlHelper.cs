/*
 * Static helpers that move a color between a SimpleColor model and the color and alpha picker
 * buttons. UpdateColorButton and UpdateColorAndAlphaButtons push the model's color and alpha into
 * the buttons. CollectColorData reads the buttons' current data back into the model, and
 * CollectTransientColorData does the same from their transient data and transient alpha. Each of
 * these methods does nothing when any argument it needs is null. InitSliderWithHorizontalLineStyle
 * separately gives a slider its content painter.
 */
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public class UIControlHelper
    {
        public static void UpdateColorAndAlphaButtons(SimpleColor data, SelectColorButton btnColor,
                                               SelectAlphaButton btnAlpha)
        {
            if (data == null
                || btnColor == null
                || btnAlpha == null)
            {
                return;
            }
            Color color;
            byte alpha;
            // The model hands out alpha and color as two separate values in one call.
            data.GetColor(out alpha, out color);
            btnColor.CurrentColor = color;
            btnColor.Refresh();
            btnAlpha.AlphaValue = alpha;
            // The alpha button receives the color as well as the alpha value.
            btnAlpha.AlphaColor = color;
        }

        public static void UpdateColorAndAlphaButtons(SimpleColor data, 
                   SelectColorButton btnColor, 
                   SelectAlphaButton btnAlpha,
                   bool hasColor)
        {
            if (data == null
                || btnColor == null
                || btnAlpha == null)
            {
                return;
            }
            Color color;
            byte alpha;
            data.GetColor(out alpha, out color);
            btnColor.CurrentColor = color;
            // Unlike the three-argument overload, this one also sets the HasColor flag before the
            // repaint.
            btnColor.HasColor = hasColor;
            btnColor.Refresh();
            btnAlpha.AlphaValue = alpha;
            btnAlpha.AlphaColor = color;
        }

        public static void CollectColorData(SimpleColor data,
                                            SelectColorButton btnColor)
        {
            if (data == null
                || btnColor == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            btnColor.GetCurrentData(colorData);
            // There is no alpha button to read, so alpha is fixed at 0xff, the largest byte value.
            data.SetColor(0xff, colorData.Color);
        }

        public static void CollectColorData(SimpleColor data, SelectColorButton btnColor,
            SelectAlphaButton btnAlpha)
        {
            if (data == null
                 || btnColor == null
                 || btnAlpha == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            btnColor.GetCurrentData(colorData);
            data.SetColor((byte)btnAlpha.AlphaValue, colorData.Color);
        }

        public static void CollectColorData(SimpleColor data,
                                       SelectColorButton btnColor,
                                       SelectAlphaButton btnAlpha,
                                       out bool bHasColor)
        {
            // Set before the null check because an out parameter must be assigned on every path;
            // callers get false when nothing was collected.
            bHasColor = false;
            if (data == null
                 || btnColor == null
                 || btnAlpha == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            btnColor.GetCurrentData(colorData);
            data.SetColor((byte)btnAlpha.AlphaValue, colorData.Color);
            // Reports whether the picker holds a color at all, apart from the color written above.
            bHasColor = colorData.HasColor;
        }

        public static void CollectTransientColorData(SimpleColor data, SelectColorButton btnColor,
                                                SelectAlphaButton btnAlpha)
        {
            if (data == null
                || btnColor == null
                || btnAlpha == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            // Reads the button's transient state, not the current data used by CollectColorData.
            btnColor.GetTransientData(colorData);
            data.SetColor((byte)btnAlpha.TransientAlphaValue, colorData.Color); 
        }

        public static void CollectTransientColorData(SimpleColor data, SelectColorButton btnColor)
        {
            if (data == null
                || btnColor == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            btnColor.GetTransientData(colorData);
            // Same fixed 0xff alpha as the two-argument CollectColorData.
            data.SetColor(0xff, colorData.Color);
        }

        public static void CollectTransientColorData(SimpleColor data,
                                       SelectColorButton btnColor,
                                       SelectAlphaButton btnAlpha,
                                       out bool bHasColor)
        {
            bHasColor = false;
            if (data == null
                 || btnColor == null
                 || btnAlpha == null)
            {
                return;
            }
            ColorData colorData = new ColorData();
            btnColor.GetTransientData(colorData);
            data.SetColor((byte)btnAlpha.TransientAlphaValue, colorData.Color);
            // Stays false on the early-return path, as in the out overload of CollectColorData.
            bHasColor = colorData.HasColor;
        }

        public static void UpdateColorButton(SimpleColor data, SelectColorButton btnColor)
        {
            if (data == null
                || btnColor == null)
            {
                return;
            }
            Color color;
            byte alpha;
            data.GetColor(out alpha, out color);
            btnColor.CurrentColor = color;
            // Only the color button is updated; the alpha read from the model is not used here.
            btnColor.Refresh();
        }

        public static void InitSliderWithHorizontalLineStyle(CustomSlider slider)
        {
            if (slider != null)
            {
                HorizontalLineContentPainter painter = new HorizontalLineContentPainter();
                // Color is a struct, so the painter keeps the slider's background as it is at this
                // call; a later change to slider.BackColor does not reach it.
                painter.BackColor = slider.BackColor;
                slider.ContentPainter = painter;
            }
        }
    }
}
