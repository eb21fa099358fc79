namespace valsaVia.Interface
{
    /// <summary>
    /// Method to extend (only 1 layer) the edge of the processed bitmap
    /// </summary>
    public enum EdgeExtensionMethod
    {
        /// <summary>
        /// Reflect values. For example, (-1, 0) extended from (0, 0)
        /// </summary>
        Reflection = 0,

        /// <summary>
        /// Use a fixed value. For example, (-1, 0) to (158, 0) extended from (0, 0)
        /// if 158 is fixed value as given.
        /// </summary>
        FixedValue,
        MIRROR = Reflection,
        FIXED_VALUE = FixedValue,
    }
}
