namespace valsaVia.Utility
{
    /// <summary>
    /// Data type of an image property (PropertyItem.Type), as GDI+ and EXIF number them.
    /// </summary>
    public enum PropertyTagType
    {
        PropertyTagTypeByte = 1,
        PropertyTagTypeASCII = 2,
        PropertyTagTypeShort = 3,
        PropertyTagTypeLong = 4,
        PropertyTagTypeRational = 5,
        PropertyTagTypeUndefined = 7,
        PropertyTagTypeSLONG = 9,
        PropertyTagTypeSRational = 10,
    }
}
