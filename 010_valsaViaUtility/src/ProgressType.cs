namespace valsaVia.Utility
{
    /// <summary>
    /// How ProgressDialog shows progress: a 0..100 bar, or a marquee when the amount is unknown.
    /// </summary>
    public enum ProgressType
    {
        Continuous = 0,
        Marquee,
    }
}
