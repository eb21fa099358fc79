/*
 * Horizontal sense with explicit values, Left 0 and Right 1.
 */
namespace valsaVia.Interface
{
    public enum HorizontalDirection
    {
        Left = 0,
        Right = 1,
    }
}
