namespace valsaVia.Interface
{
    /// <summary>
    /// Right is 0 and so is the default; LeftRight and UpDown describe two-headed arrows.
    /// </summary>
    public enum ArrowDirection
    {
        Right,
        Down,
        Left,
        Up,
        LeftRight,
        UpDown,

    }
}
