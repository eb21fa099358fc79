namespace valsaVia.Utility
{
    /// <summary>
    /// Where a point lies against a directed line, as UtilGraphic.DeterminePointOnLineSide reports
    /// it: Beginning for a degenerate line, On for a point on it, else Left or Right.
    /// </summary>
    public enum PointLinePosition
    {
        Beginning = 0,
        On,
        Left,
        Right,

        // The same sides under the names the editors compare with.
        OnLine = On,
        LineLeft = Left,
        OnLineLeft = Left,
        LineRight = Right,
        OnLineRight = Right,
    }
}
