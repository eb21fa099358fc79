namespace valsaVia.Interface
{
    /// <summary>
    /// Possible item type in the toolbox
    /// </summary>
    public enum ExtendedToolboxItemType
    {
        /// <summary>
        /// Image is 0 and so is the default item type.
        /// </summary>
        Image = 0,
        Shape,
        IMAGE = Image,
        SHAPE = Shape,
        ImageProcess = Image,
        ShapeFill = Shape,
    }
}
