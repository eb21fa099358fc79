namespace valsaVia.Utility
{
    /// <summary>
    /// Structure representing a color in HSL system. Each component is a fraction in 0..1, as
    /// ColorConverter reads and writes them.
    /// </summary>
    public struct HSLColor
    {
        /// <summary>
        /// Hue
        /// </summary>
        public float Hue;
        /// <summary>
        /// Saturation
        /// </summary>
        public float Saturation;
        /// <summary>
        /// Lightness
        /// </summary>
        public float Lightness;

        /// <summary>
        /// Constructs a HSLColor structure
        /// </summary>
        public HSLColor(float hue, float saturation, float lightness)
        {
            Hue = hue;
            Saturation = saturation;
            Lightness = lightness;
        }
    }
}
