namespace valsaVia.Render {
    using System.Drawing;
    using valsaVia.Interface;

    /// <summary>
    /// utility text
    /// </summary>
    public class UtilText {
        #region Public Methods

        /// <summary>
        /// Determine the text extent
        /// </summary>
        /// <param name="text">blocktext to measure</param>
        /// <param name="settings">settings</param>
        /// <returns>size of the text</returns>
        public static SizeF DetermineTextSize(string text, StyleSettings settings) {
            SizeF size = new SizeF();
            // A screen graphics from a null window handle lets text be measured without a control;
            // it is disposed after measuring.
            using (Graphics g = Graphics.FromHwnd(System.IntPtr.Zero)) {
                size = DetermineTextSize(g, text, settings);
            }
            return size;
        }

        /// <summary>
        /// Determine the text extent with a given graphics for estimation
        /// </summary>
        /// <param name="g">the based graphics</param>
        /// <param name="text">blocktext</param>
        /// <param name="settings">settings</param>
        /// <returns>size of the text</returns>
        public static SizeF DetermineTextSize(Graphics g, string text, StyleSettings settings) {
            SizeF size;
            // The font is built from the raw name and size, with no image-space scaling; the
            // overload that takes a converter scales it.
            using (Font font = new Font(settings.FontSettings.Name, settings.FontSettings.Size)) {
                // MeasureString adds some padding, so the size can be a little larger than the
                // tight glyph bounds.
                size = g.MeasureString(text, font);
            }
            return size;
        }

        public static SizeF DetermineTextSize(Graphics g, IImageSpaceConverter imageSpaceConverter, string text, StyleSettings settings) {
            SizeF size;
            // The font comes from the converter, so the measured size follows the image's scale
            // rather than raw font points.
            using (Font font = ShapeHelper.ConstructFont(imageSpaceConverter, settings.FontSettings)) {
                size = g.MeasureString(text, font);
            }
            return size;
        }

        /// <summary>
        /// Automatically resize the text shape for the changes
        /// </summary>
        /// <param name="g">the based graphics</param>
        /// <param name="shape">the shape</param>
        public static void AutoResizeForTextShape(Graphics g, ShapeText shape) {
            if (g == null || shape == null) {
                return;
            }
            // Only the width and height change; the top-left corner stays where it was.
            SizeF size = DetermineTextSize(g, shape.BlockText.Text, shape.StyleSettings);
            shape.SetExtents(new RectangleF(shape.Extent.X, shape.Extent.Y, size.Width, size.Height));

        }

        /// <summary>
        /// Automatically resize the text shape for the changes
        /// </summary>
        /// <param name="shape">the shape</param>
        public static void AutoResizeForTextShape(ShapeText shape) {
            if (shape == null) {
                return;
            }

            // Measures on a screen graphics, so the size follows screen resolution instead of the
            // target surface.
            SizeF size = DetermineTextSize(shape.BlockText.Text, shape.StyleSettings);
            shape.SetExtents(new RectangleF(shape.Extent.X, shape.Extent.Y, size.Width, size.Height));
        }

        /// <summary>
        /// Automatically resize the text shape for the changes
        /// </summary>
        /// <param name="g">the based graphics</param>
        /// <param name="shape">the shape</param>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        public static void AutoResizeForTextShapeAt(Graphics g, ShapeText shape, float x, float y) {
            if (g == null || shape == null) {
                return;
            }
            SizeF size = DetermineTextSize(g, shape.BlockText.Text, shape.StyleSettings);
            // Moves the shape to the given point and sizes it to fit the text in one step.
            shape.SetExtents(new RectangleF(x, y, size.Width, size.Height));
        }

        /// <summary>
        /// Automatically resize the text shape for the changes
        /// </summary>
        /// <param name="shape">the shape</param>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        public static void AutoResizeForTextShapeAt(ShapeText shape, float x, float y) {
            if (shape == null) {
                return;
            }

            SizeF size = DetermineTextSize(shape.BlockText.Text, shape.StyleSettings);
            shape.SetExtents(new RectangleF(x, y, size.Width, size.Height));
        }

        #endregion
    }

}
