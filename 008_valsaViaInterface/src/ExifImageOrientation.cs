/*
 * Values follow the EXIF Orientation tag, 1 through 8, with Unknown as -1; 0 names no member, so a
 * default-initialised field holds an undefined value.
 */
namespace valsaVia.Interface
{
    public enum ExifImageOrientation
    {
        Unknown = -1,
        Horizontal = 1, 
        HorizontalFlip,
        RotateLeft180,
        VerticalFlip,
        VerticalFlipRotateRight90,
        RotateRight90,
        HorizontalFlipRotateRight90,
        RotateLeft90,
        NotReady = Unknown,
        Vertical = RotateLeft180,
        RightLow = RotateRight90,
        LeftLow = RotateLeft90,
        /// <summary>
        /// The RowAt aliases name the four orientation values 5 to 8.
        /// </summary>
        RowAtLeftColAtTop = VerticalFlipRotateRight90,
        RowAtRightColAtTop = RotateRight90,
        RowAtRightColAtBottom = HorizontalFlipRotateRight90,
        RowAtLeftColAtBottom = RotateLeft90,
    }
}
