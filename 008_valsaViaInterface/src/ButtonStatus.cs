/*
 * Button visual states; Hot aliases On, and Up aliases Normal, which is 0.
 */
namespace valsaVia.Interface
{
    public enum ButtonStatus
    {
        Normal = 0,
        On,
        Pressed,
        Hot = On,
        Up = Normal,
    }
}
