namespace valsaVia.Utility
{
    /// <summary>
    /// Dimensions of a two-dimensional array indexed [row, column], for Array.GetLength.
    /// </summary>
    public enum RankInfo
    {
        Row = 0,
        Column = 1,
    }
}
