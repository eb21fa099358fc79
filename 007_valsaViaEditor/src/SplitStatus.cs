/*
 * Internal enum: Inactive is -1, the two position steps take 0 and 1, and Done is 2.
 */
namespace valsaVia.Editor
{
    internal enum SplitStatus
    {
        Inactive = -1,
        WillSetStartingPosition,
        WillSetEndingPosition,
        Done
    }
}
