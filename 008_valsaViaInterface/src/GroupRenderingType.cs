/*
 * Group or individual rendering; Yes is 0 and Unknown is -1.
 */
namespace valsaVia.Interface
{
    public enum GroupRenderingType
    {
        Unknown = -1,
        Yes = 0,
        No,
        Enabled = Yes,
        Group = Yes,
        Disabled = No,
        Individual = No,
    }
}
