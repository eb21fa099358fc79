/*
 * Shape picker given candidate shapes by Init and returning one through GetSelectedShape.
 */
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public interface IChooseShape
    {
        void Init(List<IShape> shapes);
        IShape GetSelectedShape();
    }
}
