namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TextListType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum TextListType
    {
        None,
        Bulleted,
        Numbered,
        BULLETED_LIST = Bulleted,
        tlBullets = Bulleted,
        NUMBERED_LIST = Numbered,
        tlNumbering = Numbered,
    }
}
