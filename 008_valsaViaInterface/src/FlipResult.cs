/*
 * Flip outcomes with None at 0 as the default; FlipXY means both axes, and the remaining names
 * alias these four.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// Flip result of values
    /// </summary>
    public enum FlipResult
    {
        None = 0,
        FlipX,
        FlipY,
        FlipXY,
        NoFlip = None,
        NotFlipped = None,
        /// <summary>
        /// Horizontal, Horz, X and XFlip all equal FlipX.
        /// </summary>
        Horizontal = FlipX,
        Horz = FlipX,
        X = FlipX,
        XFlip = FlipX,
        Vertical = FlipY,
        Vert = FlipY,
        Y = FlipY,
        YFlip = FlipY,
        Both = FlipXY,
        BothFlip = FlipXY,
        XY = FlipXY,
        XYFlip = FlipXY,
    }
}
