namespace valsaVia.Interface
{
    /// <summary>
    /// Values of StampShapeType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum StampShapeType
    {
        Circle,
        Square,
        RoundCornerSquare,
        Diamond,
        Oval = Circle,
    }
}
