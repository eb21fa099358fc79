/*
 * Clipboard content categories: Unknown is -1, PlainText is 0, and Image through ShapesData take 1
 * to 4.
 */
namespace valsaVia.Editor
{
    public enum ClipboardDataType
    {
        Unknown = -1,
        PlainText = 0,
        Image,
        Shape,
        Shapes,
        ShapesData
    }
}
