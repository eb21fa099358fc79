/*
 * Internal step enum: Unknown is -1, center, start and end points take 0 to 2, and Done is 3.
 */
namespace valsaVia.Editor
{
    internal enum CreateAngularDimensionStatus
    {
        Unknown = -1,
        WillCreateCenterPoint,
        WillCreateStartPoint,
        WillCreateEndPoint,
        Done
    }
}
