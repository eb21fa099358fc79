namespace valsaVia.Interface
{
    /// <summary>
    /// Right is 0 and so is the default; LeftRight and UpDown describe two-headed arrows. The
    /// other names callers use are aliases of these.
    /// </summary>
    public enum ArrowDirection
    {
        Right,
        Down,
        Left,
        Up,
        LeftRight,
        UpDown,
        ADRight = Right,
        Top = Up,
        Bottom = Down,
        TOP = Up,
        BOTTOM = Down,
        RIGHT = Right,
        HORIZONTAL = LeftRight,
        VERTICAL = UpDown,
        Backward = Left,
    }
}
