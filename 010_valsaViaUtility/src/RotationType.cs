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

        // The same kinds under the names the rotate command compares with; a full turn is none.
        Rotation90 = Deg90,
        Rotation180 = Deg180,
        Rotation270 = Deg270,
        Rotation360 = None,
    }
}
