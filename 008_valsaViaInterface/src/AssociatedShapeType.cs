/*
 * Shapes that can be associated; None is -1, so Oval, at 0, is the default value.
 */
namespace valsaVia.Interface
{
    public enum AssociatedShapeType
    {
        None = -1,
        Oval,
        Rectangle,
        RoundedRectangle,
        Diamond,        
        Hexagon,
        Octagon,
        Ellipse = Oval,
        NoneAssociatedShape = None,
        RoundedRect = RoundedRectangle,
    }
}
