namespace valsaVia.Render {
    /// <summary>
    /// Define the corner locations for the positiom
    /// </summary>
    public enum CornerPosition {
        /// <summary>
        /// Left top
        /// </summary>
        LeftTop = 0,
        /// <summary>
        /// right top
        /// </summary>
        RightTop = 1,
        /// <summary>
        /// right bottom
        /// </summary>
        RightBottom = 2,
        /// <summary>
        /// left bottom
        /// </summary>
        LeftBottom = 3
    }
}
