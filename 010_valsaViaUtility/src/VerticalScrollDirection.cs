/*
 * Two scroll directions, where Up is zero and Down is one.
 */
namespace valsaVia.Utility
{
    public enum VerticalScrollDirection
    {
        Up = 0,
        Down,
    }
}
