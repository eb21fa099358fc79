/*
 * Internal enum with Idle at 0, then StartPoint, EndPoint and ConrolPoint at 1 to 3.
 */
namespace valsaVia.Editor
{
    internal enum CreateBezierProgress
    {
        Idle,
        StartPoint,
        EndPoint,
        ConrolPoint
    }
}
