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
        // Top and Bottom name the way a slider pointer points: Top points up from below its tip
        // (Down in SliderPointer.DrawAt), Bottom points down from above it (Up).
        Top = Down,
        Bottom = Up,
        North = Up,
        South = Down,
        East = Right,
        West = Left,
    }
}
