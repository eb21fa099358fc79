/*
 * Declares separate X and Y conversions from ruler coordinates to screen coordinates.
 */
namespace valsaVia.Interface
{
    public interface IRulerSpaceConverter
    {
        double FromRulerToScreenX(double x);
        double FromRulerToScreenY(double y);
    }
}
