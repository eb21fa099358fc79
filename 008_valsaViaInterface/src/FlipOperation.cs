namespace valsaVia.Interface
{
    /// <summary>
    /// Operation to flip
    /// </summary>
    public enum FlipOperation
    {
        /// <summary>
        /// NoFlip is 0, so a default value leaves the image unflipped.
        /// </summary>
        NoFlip = 0,
        HorizontalFlip,
        VerticalFlip,
        Horizontal = HorizontalFlip,
        Vertical = VerticalFlip,
    }
}
