namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TextListType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum TextListType
    {
        None,
        Bulleted,
        BULLETED_LIST = Bulleted,
        tlBullets = Bulleted,
        Numbered,
        NUMBERED_LIST = Numbered,
        tlNumbering = Numbered,
    }
}
