/*
 * Centring directions; None is -1, and each Centralize name aliases Horizontal or Vertical.
 */
namespace valsaVia.Interface
{
    public enum CentralizeOption
    {
        None = -1,
        Horizontal,
        Vertical,
        CentralizeHorizontal = Horizontal,
        CentralizeHorizontally = Horizontal,
        CentralizeVertical = Vertical,
        CentralizeVertically = Vertical,
    }
}
