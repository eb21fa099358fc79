/*
 * Recognizes special shape types by a range of ShapeType values and draws such shapes by building
 * a plain rectangle, oval or polygon with the same geometry and rotation. That shape is styled
 * with fixed default fill and line colors. DrawSpecialShape creates it, draws it once with the
 * given converter and disposes it. A type with no matching case yields null, and nothing is drawn.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// 特殊控件图元辅助器.
    /// </summary>
    public class SpecialShapeHelper
    {
        /// <summary>
        /// 检查图元是否属于特殊控件.
        /// </summary>
        /// <param name="type">类型.</param>
        /// <returns>如果图元属于特殊控件，则返回true; 否则，返回false.</returns>
        public static bool IsSpecialShape(ShapeType type)
        {
            bool result = false;

            // The range test relies on the enum's numeric order. Every ShapeType member valued
            // between SPECIAL_RECT and SPECIAL_MULT_PLINE counts as special, so reordering or
            // inserting members changes the result.
            if (type >= ShapeType.SPECIAL_RECT && type <= ShapeType.SPECIAL_MULT_PLINE)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 检查图元是否属于特殊控件.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        ///<returns>如果图元属于特殊控件，则返回true; 否则，返回false.</returns>
        public static bool IsSpecialShape(IShape shape)
        {
            if (shape == null)
            {
                return false;
            }
            // Type is cast to ShapeType, so the shape's numeric type code must use the enum's
            // values.
            return IsSpecialShape((ShapeType)shape.Type);
        }

        /// <summary>
        /// 为特殊控件图元创建一个虚拟图元，用于绘制实际的特殊图元.
        /// </summary>
        /// <param name="shape">特殊控件图元.</param>
        /// <returns>返回被创建的虚拟图元，虚拟图元具有与特殊图元相同的外形.</returns>
        public static IShape CreateDummyShape(IShape shape)
        {
            IShape result = null;

            if (shape == null)
                return null;

            // Cases are grouped by geometry, and the cast in each case throws InvalidCastException
            // if the object is not of that class. Any type not listed leaves result null.
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.SPECIAL_RECT:
                case ShapeType.SPECIAL_MULT_RECT:
                case ShapeType.SPECIAL_PINNED:
                case ShapeType.RectangularPixelation:
                case ShapeType.RectangularBlur:
                case ShapeType.RectangularHighlighter:
                    result = CreateDummyShape((ShapeRectangle)shape);
                    break;
                case ShapeType.SPECIAL_ELLIPSE:
                case ShapeType.SPECIAL_MULT_ELLIPSE:
                case ShapeType.OvalPixelation:
                case ShapeType.OvalBlur:
                    result = CreateDummyShape((ShapeOval)shape);
                    break;
                case ShapeType.SPECIAL_POLYGON:
                case ShapeType.SPECIAL_MULT_POLYGON:
                case ShapeType.SPECIAL_MULT_PLINE:
                case ShapeType.PolygonPixelation:
                case ShapeType.PolygonBlur:
                case ShapeType.PolygonHighlighter:
                    result = CreateDummyShape((ShapePolygon)shape);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 绘制特殊的图元.
        /// </summary>
        /// <param name="g">GDI+绘图工具.</param>
        /// <param name="shape">图元对象.</param>
        /// <param name="imageSpaceConverter">图像坐标系转换器.</param>
        public static void DrawSpecialShape(Graphics g, IShape shape, IImageSpaceConverter imageSpaceConverter)
        {
            // A using statement accepts a null resource, so an unhandled type draws nothing. A
            // created shape is disposed right after its single draw.
            using (IShape dummyShape = CreateDummyShape(shape))
            {
                if (dummyShape != null)
                {
                    dummyShape.Draw(g, imageSpaceConverter);
                }
            }
        }

        #region 方法 - 私有方法
        /// <summary>
        /// 根据矩形图元创建统一的虚拟图元.
        /// </summary>
        /// <param name="shape">矩形图元.</param>
        /// <returns>返回创建的虚拟图元.</returns>
        private static IShape CreateDummyShape(ShapeRectangle shape)
        {
            ShapeRectangle result = new ShapeRectangle();
            // Only the data rectangle and the rotation carry over; ConfigHighlightStyleForShape
            // overwrites the styling.
            RectangleF rect = shape.GetData();
            result.SetData(rect);
            result.Rotation = shape.Rotation;

            ConfigHighlightStyleForShape(result);
            return result;
        }


        /// <summary>
        /// 根据椭圆图元创建统一的虚拟图元.
        /// </summary>
        /// <param name="shape">椭圆图元.</param>
        /// <returns>返回创建的虚拟图元.</returns>
        private static IShape CreateDummyShape(ShapeOval shape)
        {
            ShapeOval result = new ShapeOval();

            RectangleF rect = shape.GetData();
            result.SetData(rect);
            result.Rotation = shape.Rotation;
            ConfigHighlightStyleForShape(result);

            return result;
        }

        /// <summary>
        /// 根据多边形图元创建统一的虚拟图元.
        /// </summary>
        /// <param name="shape">多边形图元.</param>
        /// <returns>返回创建的虚拟图元.</returns>
        private static IShape CreateDummyShape(ShapePolygon shape)
        {
            ShapePolygon result = new ShapePolygon();

            // The points go through UtilData.ClonePoints before being assigned, rather than the
            // source's list being assigned directly.
            List<PointF> points = UtilData.ClonePoints(shape.Points);
            result.Points = points;

            result.Rotation = shape.Rotation;
            ConfigHighlightStyleForShape(result);

            return result;
        }

        /// <summary>
        /// 根据指定的虚拟图元配置图元的样式.
        /// </summary>
        /// <param name="shape">虚拟图元.</param>
        private static void ConfigHighlightStyleForShape(IShape shape)
        {
            // Every generated shape gets the same constant fill and line colors, whatever the
            // source shape's style.
            shape.StyleSettings.FillSettings.SetData(Constants.SpecialShapeDefaultFillColor);
            shape.StyleSettings.LineSettings.SetData(Constants.SpecialShapeDefaultLineColor);
        }
        #endregion
    }
}
