/*
 * Gradient shapes, with Linear at 0 as the default value.
 */
namespace valsaVia.Interface
{
    public enum GradientType
    {
        Linear = 0,
        Radial,
        Rectangular,
    }
}
