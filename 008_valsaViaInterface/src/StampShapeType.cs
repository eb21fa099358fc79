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
        /// <summary>
        /// A copy of a shape chosen from the image, kept as the stamp settings' Shape.
        /// </summary>
        Custom,
        Oval = Circle,
    }
}
