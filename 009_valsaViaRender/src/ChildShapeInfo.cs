/*
 * Holds one child shape and its rotation in radians, and copies such pairs. The full deep copy
 * goes through ICloneable, and the lighter copy goes through the shape's own
 * CloneWithoutEffectResources.
 */
using System;
using valsaVia.Interface;
// using valsaVia.Interface.FilterEffect; (no such namespace in any part, and nothing here uses one)

namespace valsaVia.Render
{
    public class ChildShapeInfo : ICloneable
    {
        double _rotation = 0;
        /// <summary>
        ///  Rotation（单位：弧度）
        /// </summary>
        public double Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        IShape _shape = null;
        /// <summary>
        /// 子图形
        /// </summary>
        public IShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        public void CopyFrom(ChildShapeInfo data)
        {
            if (data == null)
                return;

            _rotation = data.Rotation;
            // Needs data.Shape to be non-null and to implement ICloneable; if the clone is not an
            // IShape, the as cast leaves _shape null instead of throwing.
            _shape = ((ICloneable)data.Shape).Clone() as IShape;
        }

        public void CopyWithoutEffectResourcesFrom(ChildShapeInfo data)
        {
            if (data == null)
                return;

            _rotation = data.Rotation;
            _shape = data.Shape.CloneWithoutEffectResources();
        }

        public ChildShapeInfo CloneWithoutEffectResources()
        {
            ChildShapeInfo info = new ChildShapeInfo();

            // Needs a non-null _shape; the rotation is a plain value copy.
            info.Shape = _shape.CloneWithoutEffectResources();
            info.Rotation = _rotation;

            return info;
        }

        /// <summary>
        /// 克隆当前对象,实现ICloneable的接口,深度拷贝
        /// </summary>
        /// <returns>克隆后的对象</returns>
        public object Clone()
        {
            ChildShapeInfo info = new ChildShapeInfo();
            // Unlike CopyFrom, this hard cast throws InvalidCastException when the clone is not an
            // IShape, and a null _shape throws as well.
            info.Shape = (IShape)((ICloneable)_shape).Clone();
            info.Rotation = _rotation;

            return info;
        }

        public ChildShapeInfo()
        {
            _rotation = 0;
            _shape = null;
        }
    }
}
