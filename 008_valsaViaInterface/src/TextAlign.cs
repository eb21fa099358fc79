/*
 * Lists the three horizontal text alignments: left, center and right.
 */
namespace valsaVia.Interface
{
    public enum TextAlign
    {
        Left,
        Center,
        Right,
    }
}
