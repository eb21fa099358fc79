/*
 * Internal step enum: Unknown is -1, PointTo, MidPoint and StartPoint take 0 to 2, and Done is 3.
 */
namespace valsaVia.Editor
{
    internal enum CreateLeaderLineStatus
    {
        Unknown = -1,
        WillCreatePointTo,
        WillCreateMidPoint,
        WillCreateStartPoint,
        Done
    }
}
