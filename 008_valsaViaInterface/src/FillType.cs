namespace valsaVia.Interface
{
    public enum FillType
    {
        /// <summary>
        /// None is 0, so unfilled is the default.
        /// </summary>
        None = 0,
        Color,
        Image,
        Gradient,
        CurrentImage,
    }
}
