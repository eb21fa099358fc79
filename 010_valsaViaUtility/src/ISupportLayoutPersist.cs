namespace valsaVia.Utility
{
    /// <summary>
    /// Marks a window whose layout (size, splitters) is kept between sessions.
    /// </summary>
    public interface ISupportLayoutPersist
    {
    }
}
