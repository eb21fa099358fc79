namespace valsaVia.Render {
    /// <summary>
    /// image resource type
    /// </summary>
    public enum ImageResourceType {
        /// <summary>
        /// The numeric values are fixed in place.
        /// </summary>
        ShapeFill = 0,
        TextFill = 1,
        Shadow = 2,
        BlurImage = 3,
        Pixelation = 4,
        BulletImage = 5
    }
}
