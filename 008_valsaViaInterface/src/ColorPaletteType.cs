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
        // The palette that shows the standard colours row (the basic one).
        STANDARD = Basic,
        // The built-in standard palettes (BS, RAL, FS ...), the kind an import takes over.
        Standard = Predefined,
    }
}
