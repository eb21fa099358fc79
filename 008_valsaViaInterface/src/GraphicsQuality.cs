/*
 * Rendering quality levels; every name after Current aliases Low or High.
 */
namespace valsaVia.Interface
{
    public enum GraphicsQuality
    {
        Low = 0,
        High,
        Current,
        Lowest = Low,
        HighSpeedAliasing = Low,
        NonAliasing = Low,
        HighQuality = High,
        NormalPrint = High,
    }
}
