namespace valsaVia.Domain
{
    /// <summary>
    /// Split direction and the part kept, as one value (the group ID of the split buttons).
    /// </summary>
    public enum SplitDirResult
    {
        HorizontalKeepBoth,
        HorizontalKeepTop,
        HorizontalKeepBottom,
        HorizontalKeepMid,
        VerticalKeepBoth,
        VerticalKeepLeft,
        VerticalKeepRight,
        VerticalKeepMid
    }
}
