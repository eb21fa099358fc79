namespace valsaVia.Utility
{
    /// <summary>
    /// Reference direction of a GPS bearing (EXIF GPSImgDirectionRef and the like).
    /// </summary>
    public enum NavigationDirection
    {
        Unknow = 0,
        East,
        South,
        West,
        North,
    }
}
