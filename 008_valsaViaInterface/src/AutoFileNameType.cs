/*
 * Ways to name files automatically; AutoNumber, at 0, is the default value.
 */
namespace valsaVia.Interface
{
    public enum AutoFileNameType
    {
        AutoNumber,
        TimeStamp,
        AutoInc = AutoNumber,
        Timestamp = TimeStamp,
    }
}
