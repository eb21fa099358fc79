namespace valsaVia.Interface
{
    public enum DataSettingType
    {
        /// <summary>
        /// None is -1, so the default value 0 is Font.
        /// </summary>
        None = -1,
        Font,
        Outline,
        Fill,
        Image,
        Text,
        /// <summary>
        /// Values follow their declaration position after Font; inserting an entry shifts every
        /// later value, which matters wherever these values are persisted or switched on.
        /// </summary>
        LinearDimension,
        AngularDimension,
        LeaderLine,
        ScaleBar,
        TextEffect,
        Pixelation,
        Blur,
        Shadow,
        Glow,
        WavyLine,
        JaggedRect,
        RoundCornersEffect,
        Highlighter,
        Misc,
        Highlight = Highlighter,
        MiscSettings = Misc,
    }
}
