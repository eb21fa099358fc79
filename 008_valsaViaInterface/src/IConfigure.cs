namespace valsaVia.Interface
{
    /// <summary>
    /// Configure (via dialog, mostly)
    /// </summary>
    public interface IConfigure
    {
        /// <summary>
        /// Configure color palettes
        /// </summary>
        bool ConfigColorPalettes();
    }
}
