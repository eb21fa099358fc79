namespace valsaVia.Interface
{
    public enum DataSettingType
    {
        /// <summary>
        /// None is -1. Every other member has the value of the ShapeSettingsType under which the
        /// shapes' settings buckets store that data, so both name the same bucket entry.
        /// </summary>
        None = -1,
        Font = ShapeSettingsType.Font,
        Outline = ShapeSettingsType.Outline,
        Fill = ShapeSettingsType.Fill,
        Image = ShapeSettingsType.Image,
        Text = ShapeSettingsType.BlockText,
        /// <summary>
        /// Each value is set explicitly from ShapeSettingsType; the order of the entries does not
        /// matter.
        /// </summary>
        LinearDimension = ShapeSettingsType.LinearDimension,
        AngularDimension = ShapeSettingsType.AngularDimension,
        LeaderLine = ShapeSettingsType.LeaderLine,
        ScaleBar = ShapeSettingsType.ScaleBar,
        TextEffect = ShapeSettingsType.TextEffect,
        Pixelation = ShapeSettingsType.Pixelation,
        Blur = ShapeSettingsType.Blur,
        Shadow = ShapeSettingsType.Shadow,
        Glow = ShapeSettingsType.Glow,
        WavyLine = ShapeSettingsType.WavyLine,
        JaggedRect = ShapeSettingsType.JaggedRect,
        RoundCornersEffect = ShapeSettingsType.RoundCorners,
        Highlighter = ShapeSettingsType.Highlight,
        Misc = ShapeSettingsType.Misc,
        Highlight = Highlighter,
        MiscSettings = Misc,
    }
}
