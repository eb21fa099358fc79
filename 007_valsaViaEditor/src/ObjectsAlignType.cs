namespace valsaVia.Editor
{
    /// <summary>
    /// How CommandAlign lines the selected shapes up with the first one. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum ObjectsAlignType
    {
        AlignLeft,
        AlignCenter,
        AlignRight,
        AlignTop,
        AlignMiddle,
        AlignMid = AlignMiddle,
        AlignBottom
    }
}
