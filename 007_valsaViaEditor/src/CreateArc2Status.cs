/*
 * Internal step enum: Unknown is -1, start, end and mid points take 0 to 2, and Done is 3.
 */
namespace valsaVia.Editor
{
    internal enum CreateArc2Status
    {
        Unknown = -1,
        WillCreateStartPoint,
        WillCreateEndPoint,
        WillCreateMidPoint,
        Done
    }
}
