namespace valsaVia.Interface
{
    public enum ColorPaletteType
    {
        /// <summary>
        /// Basic is 0, the default palette type.
        /// </summary>
        Basic = 0,
        Predefined,
        Custom,
    }
}
