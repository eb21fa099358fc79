namespace valsaVia.Interface
{
    /// <summary>
    /// The basic line type for shapes
    /// </summary>
    public enum BasicLineType
    {
        /// <summary>
        /// Basic is explicitly 0 so the default line type is Basic.
        /// </summary>
        Basic = 0,
        Track,
        Marker,
        BasicTrack = Track,
        Normal = Basic,
        SolidLine = Basic,
    }
}
