/*
 * Declares access to the current shape, the selection as a list and in z order, and an angular
 * dimension provider, on top of property listening.
 */
using System.Collections.Generic;


namespace valsaVia.Interface
{
    public interface IShapeProvider:IPropertyEventListener
    {
        IShape CurrentShape { get; }

        List<IShape> SelectedShapes { get; }
        List<IShape> GetSelectedShapesInZOrder();


        IAngularDimensionProvider AngularDimensionProvider { get; }
    }
}
