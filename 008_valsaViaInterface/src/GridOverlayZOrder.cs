/*
 * Whether the grid overlay draws over or under shapes; over is the default.
 */
namespace valsaVia.Interface
{
    public enum GridOverlayZOrder
    {
        OverShapes = 0,
        UnderneathShapes,
    }
}
