namespace valsaVia.Editor
{
    /// <summary>
    /// What CommandSameSize copies from the first selected shape to the others. Members that
    /// several callers name differently share one value.
    /// </summary>
    public enum SameSizeOption
    {
        None,
        Width,
        SameWidth = Width,
        Height,
        SameHeight = Height,
        HeightWidth,
        SameSize = HeightWidth
    }
}
