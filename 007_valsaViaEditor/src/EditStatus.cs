/*
 * Public enum of five states, numbered 0 for Inactive through 4 for ActiveToDragRegion.
 */
namespace valsaVia.Editor
{
    public enum EditStatus
    {
        Inactive,
        Active,
        Editing,
        EditVertex,
        ActiveToDragRegion
    }
}
