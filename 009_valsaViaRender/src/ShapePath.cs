/*
 * A free-path shape that only sets its type to Path; both clone methods copy nothing but the
 * common shape data from the base class, with or without the effect resources.
 */
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 自由路径类
    /// </summary>
    class ShapePath : Shape
    {
        public ShapePath()
        {
            _type = ShapeType.Path;
        }

        public override object Clone()
        {
            ShapePath se = new ShapePath();
            se.CopyCommonDataFrom(this);

            return se;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapePath se = new ShapePath();
            se.CopyCommonDataWithoutEffectFrom(this);

            return se;
        }
    }
}
