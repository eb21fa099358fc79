namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SettingsType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum SettingsType
    {
        BlockText,
        Highlight,
        LineSpacing,
        LineStyle,
        Shadow,
        Highlighter = Highlight,
    }
}
