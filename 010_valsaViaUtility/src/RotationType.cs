namespace valsaVia.Utility
{
    /// <summary>
    /// Kind of an image rotation. Deg90, Deg180 and Deg270 are consecutive, which
    /// UtilImageRotation relies on.
    /// </summary>
    public enum RotationType
    {
        None = 0,
        Deg90,
        Deg180,
        Deg270,
        Arbitrary,
    }
}
