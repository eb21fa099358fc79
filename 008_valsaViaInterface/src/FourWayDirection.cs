namespace valsaVia.Interface
{
    public enum FourWayDirection
    {
        /// <summary>
        /// Up is 0 and so is the default direction.
        /// </summary>
        Up = 0,
        Down,
        Left,
        Right,
        Top = Up,
        Bottom = Down,
        North = Up,
        South = Down,
        East = Right,
        West = Left,
    }
}
