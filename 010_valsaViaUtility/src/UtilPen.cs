/*
 * Builds GDI+ Pen objects from a color, a width and dash text, and the caller must dispose them.
 * ConfigDashPattern decides the style: empty or blank text gives a solid line, one of five exact
 * style names maps to a built-in style through NameTypeConverter, and any other text is parsed by
 * DashPattern into a custom dash array. The dash offset is applied only to custom patterns.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class UtilPen
	{
		public static Pen CreateDashPen(string dashPattern, double dashOffset, SimpleColor crPen, float width)
		{
			Pen pen = new Pen(SimpleColor.ToDotNetColor(crPen), width);
			ConfigDashPattern(pen, dashPattern, dashOffset);

			return pen;
		}

        public static Pen CreatePen(Color cr, double width, string dash, double dashOffset)
        {
            Pen pen = new Pen(cr, (float)width);
            ConfigDashPattern(pen, dash, dashOffset);

            return pen;
        }

        public static Pen CreatePen(SimpleColor cr, double width, string dash, double dashOffset, LineJoin lineJoin, bool startLineCap = false, bool endLineCap = false)
        {
            Pen pen = new Pen(UtilGeneralConversion.SimpleColorToColor(cr), (float)width);
            ConfigDashPattern(pen, dash, dashOffset);
            pen.LineJoin = lineJoin;
            SetLineCap(pen, startLineCap, endLineCap);

            return pen;
        }

        // default is solid line
        public static Pen CreatePen(SimpleColor cr, double width)
        {
            return new Pen(UtilGeneralConversion.SimpleColorToColor(cr), (float)width);
        }

        /// <summary>
        /// Scales the thickness, so Thickness 2 with factor 1.5 gives a 3-unit pen. A null data or
        /// a factor of 0 or less returns null.
        /// </summary>
        public static Pen CreatePen(BasicLine data, double thicknessFactor, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            Pen pen = null;

            if (data != null && (thicknessFactor > 0))
            {
                double thickness = data.Thickness*thicknessFactor;

                pen = CreatePen(data.Color, thickness, data.Dash, data.DashOffset, lineJoin, startRoundCap, endRoundCap);
            }

            return pen;
        }

		private static void ConfigDashPattern(Pen pen, string dash, double dashOffset)
		{
			// Trimming here means text made only of spaces also falls back to a solid line.
			dash = (string.IsNullOrEmpty(dash) ? string.Empty : (dash.Trim()));
            // When dash is empty, use default dash style
            if (string.IsNullOrEmpty(dash))
            {
                pen.DashStyle = DashStyle.Solid;
                return;
            }

			// Determine if is Split line
			if (IsPredefinedDash(dash))
			{
				pen.DashStyle = NameTypeConverter.GetDashStyleByName(dash);
			}
			else
			{
				DashPattern ds = new DashPattern();
				ds.Pattern = dash;
				pen.DashOffset = (float)dashOffset;
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = ds.GetDashArray();
			}
		}

		/// <summary>
		/// The name match is case-sensitive, so "dash" is not treated as the built-in style and
		/// goes to custom parsing instead.
		/// </summary>
		private static bool IsPredefinedDash(string lineDash)
		{
			bool isSpecial = false;
			lineDash = lineDash.Trim();
            if (lineDash == "Solid" ||
                lineDash == "Dash" || 
                lineDash == "Dot" || 
                lineDash == "DashDot" || 
                lineDash == "DashDotDot")
			{
				isSpecial = true;
			}

			return isSpecial;
		}

        /// <summary>
        /// A false flag sets a flat cap, so both ends are flat by default.
        /// </summary>
        private static void SetLineCap(Pen pen, bool startLineCap, bool endLineCap)
        {
            pen.StartCap = (startLineCap ? LineCap.Round : LineCap.Flat);
            pen.EndCap = (endLineCap ? LineCap.Round : LineCap.Flat);
        }
	}
}
