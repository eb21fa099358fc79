namespace valsaVia.Interface
{
    /// <summary>
    /// Operation to change the font size
    /// </summary>
    public enum ChangeFontSizeOperation
    {
        /// <summary>
        /// Do nothing
        /// </summary>
        NoChange = -1,

        /// <summary>
        /// Use next larger item from the font size collections
        /// </summary>
        IncreaseToNextLarger,

        /// <summary>
        /// Use next smalle item from the font size collections
        /// </summary>
        DecreaseToNextSmaller,

        /// <summary>
        /// Increase by 1 (unit)
        /// </summary>
        IncreaseByOne,

        /// <summary>
        /// Decrease by 1 (unit)
        /// </summary>
        DecreaseByOne,
        Increase = IncreaseByOne,
        Decrease = DecreaseByOne,
        IncreaseToNextStop = IncreaseToNextLarger,
        DecreaseToNextStop = DecreaseToNextSmaller,
        GrowFont = IncreaseToNextLarger,
        ShrinkFont = DecreaseToNextSmaller,
        IncrementOne = IncreaseByOne,
        DecrementOne = DecreaseByOne,
    }
}
