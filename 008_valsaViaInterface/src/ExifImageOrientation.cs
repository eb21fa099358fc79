namespace valsaVia.Interface
{
    public enum ExifImageOrientation
    {
        /// <summary>
        /// Known values start at 1 so each member's number equals the EXIF orientation tag value;
        /// Unknown is -1.
        /// </summary>
        Unknown = -1,
        Horizontal = 1, 
        HorizontalFlip,
        RotateLeft180,
        VerticalFlip,
        VerticalFlipRotateRight90,
        RotateRight90,
        HorizontalFlipRotateRight90,
        RotateLeft90,
    }
}
