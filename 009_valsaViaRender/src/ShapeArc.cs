/*
 * Draws an elliptical arc laid out in the rectangle inherited from ShapeOval, bounded by a start
 * angle and a sweep angle kept in two fields. Every drawing path first copies the stored rectangle
 * and converts the copy to view coordinates. The transformed variants then re-express that copy
 * relative to the shape's view-space center. Shadow and glow are painted before the arc. The arc
 * itself is only stroked with line settings and is never filled. Angles set through the properties
 * are clamped. SetAngles and FlipShape refresh the effect resources after they change the angles.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 圆弧的形状
    /// </summary>
    public class ShapeArc : ShapeOval
    {
        /// <summary>
        /// 起始角
        /// </summary>
        protected double _angleStart = Constants.DefaultArcStartAngle;

        /// <summary>
        /// 扫掠角
        /// </summary>
        protected double _angleSweep = Constants.DefaultArcSweepAngle;

        #region //构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeArc() : base() 
        {
            _type = ShapeType.Arc;
        }
        #endregion

        #region //圆弧角度设置，取值

        /// <summary>
        /// 设置角度
        /// </summary>
        /// <param name="startAngle">起始角</param>
        /// <param name="sweepAngle">扫掠角</param>
        public void SetAngles(double startAngle, double sweepAngle)
        {
            // Both values pass through the property setters, so each is clamped before the single
            // effect refresh below.
            StartAngle = startAngle;
            SweepAngle = sweepAngle;

            // The refresh runs once, after both angles are stored, so the effect resources are
            // rebuilt from the final pair rather than from a half-updated one.
            UpdateShapeEffectResource(ShapeSettingsType.None);
        }
        #endregion

        #region //变换操作

        /// <summary>
        /// 形状镜像操作
        /// </summary>
        /// <param name="flip"></param>
        public override void FlipShape(FlipResult flip)
        {
            // The old end is taken before any field changes, because a single-axis flip derives
            // the new start from it. Example: start 30 and sweep 60 give an end of 90, which is
            // what the X or Y branch passes to the flip helper. The sweep is never changed in this
            // method.
            double dbEndAngle = _angleStart + _angleSweep;
            switch (flip) 
            {
                case FlipResult.FlipX:
                    // This writes the field directly, so the result does not go through the
                    // StartAngle clamp.
                    _angleStart = UtilFlip.HorizontalFlipAngle(dbEndAngle);
                    UpdateShapeEffectResource(ShapeSettingsType.None); 
                    break;
                case FlipResult.FlipY:
                    _angleStart = UtilFlip.VerticalFlipAngle(dbEndAngle);
                    UpdateShapeEffectResource(ShapeSettingsType.None); 
                    break;
                case FlipResult.FlipXY:
                    // The two-axis case maps the old start angle instead of the end, unlike the
                    // two single-axis cases.
                    _angleStart = UtilFlip.XYFlipAngle(_angleStart);
                    UpdateShapeEffectResource(ShapeSettingsType.None); 
                    break;
                // Any other flip value leaves both angles alone and skips the effect refresh.
                default:
                    break;
            }
        }
        #endregion

        #region //绘制函数

        /// <summary>
        /// 绘制函数，绘制形状主体
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // With no body drawer, the overload below strokes the arc with the shape's own line
            // settings.
            DrawShape(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// This routes to the variant that draws relative to the shape's center.
        /// </summary>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 绘制函数，绘制形状主体
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // A null Graphics makes the whole call a silent no-op.
            if (null == g)
            {
                return;
            }
            // Only a local copy is converted, so _rect itself keeps its original coordinates.
            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            // Shadow and glow are painted before the stroke so that the arc ends up above them.
            DrawContentShadow(g, imageSpaceConverter, nowRect);
            DrawContentGlow(g, imageSpaceConverter);

            // With a body drawer, the arc is stroked with the drawer's line settings instead of
            // the shape's own.
            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, nowRect);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, nowRect, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g)
            {
                return;
            }

            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            // The center is converted to view space in the same way as the rectangle, so both are
            // in one space before the rectangle is re-expressed relative to it.
            PointF rectCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref rectCenter);
            UtilGraphic.RelateToPoint(ref nowRect, rectCenter);

            DrawContentShadow(g, imageSpaceConverter, nowRect);
            DrawContentGlow(g, imageSpaceConverter);

            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, nowRect);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, nowRect, bodyDrawer);
            }
        }

        /// <summary>
        /// Only the stroke for one style layer is drawn, picked by its index counted from the
        /// bottom; no shadow or glow is drawn here.
        /// </summary>
        protected override void DrawShapeWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            if (null == g)
            {
                return;
            }

            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            ShapeHelper.DrawArcWithStyleLayer(g, imageSpaceConverter, nowRect, _angleStart, _angleSweep, _styleSettings.LineSettings, indexFromBottom);
        }

        /// <summary>
        /// This is the center-relative counterpart of the style-layer drawing above, with the
        /// rectangle prepared as in DrawShapeWithTransformation.
        /// </summary>
        protected override void DrawShapeWithStyleLayerInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            if (null == g)
            {
                return;
            }

            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            PointF rectCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref rectCenter);
            UtilGraphic.RelateToPoint(ref nowRect, rectCenter);

            ShapeHelper.DrawArcWithStyleLayer(g, imageSpaceConverter, nowRect, _angleStart, _angleSweep, _styleSettings.LineSettings, indexFromBottom);
        }

        /// <summary>
        /// Only the shadow and glow are drawn, without the arc stroke itself.
        /// </summary>
        protected override void DrawShapeShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (null == g)
            {
                return;
            }
            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            DrawContentShadow(g, imageSpaceConverter, nowRect);
            DrawContentGlow(g, imageSpaceConverter);
        }

        /// <summary>
        /// This is the center-relative counterpart of the method above.
        /// </summary>
        protected override void DrawShapeShadowAndGlowInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (null == g)
            {
                return;
            }

            RectangleF nowRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref nowRect);

            PointF rectCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref rectCenter);
            UtilGraphic.RelateToPoint(ref nowRect, rectCenter);

            DrawContentShadow(g, imageSpaceConverter, nowRect);
            DrawContentGlow(g, imageSpaceConverter);
        }
        #endregion

        #region //复制与克隆函数

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The new arc receives the rectangle and both angles before CopyCommonDataFrom copies
            // the shared shape data across.
            ShapeArc aShape = new ShapeArc();

            aShape.SetData(_rect);
            // The angles are copied through the properties, so the clamps run again on values that
            // have already passed them.
            aShape.StartAngle = _angleStart;
            aShape.SweepAngle = _angleSweep;

            aShape.CopyCommonDataFrom(this);

            return aShape;
        }

        /// <summary>
        /// 复制时忽略阴影发光等效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            // This differs from Clone only in the last copy step, which leaves out the effect
            // resources.
            ShapeArc aShape = new ShapeArc();

            aShape.SetData(_rect);
            aShape.StartAngle = _angleStart;
            aShape.SweepAngle = _angleSweep;

            aShape.CopyCommonDataWithoutEffectFrom(this);

            return aShape;
        }
        #endregion

        #region //外延和移动函数

        /// <summary>
        /// 创建圆弧内容的绘图路径
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // The path follows only the arc curve for the given rectangle, using the same stored
            // start and sweep angles as the drawing code.
            return DrawHelper.CreateArcPath(r, _angleStart, _angleSweep);
        }
        #endregion

        #region //形状蒙版复制

        /// <summary>
        /// 绘制形状的蒙板
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="maskType"></param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // The mask uses the arc's own line settings, adapted to the requested mask type, so it
            // is drawn along the same stroked arc.
            StyleSettings shapeEffectStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            
            // RectangleF is a value type, so this is a copy and the conversion leaves _rect
            // untouched.
            RectangleF rRange = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rRange);
            // Unlike the body drawing paths, the mask draws no shadow or glow.
            DrawContent(g, imageSpaceConverter, rRange, shapeEffectStyleSettings);
        }
        #endregion

        #region //有关属性和字段

        /// <summary>
        /// 椭圆弧的起始角
        /// </summary>
        public double StartAngle
        {
            get { return _angleStart; }
            set
            {
                // The value is stored first and then clamped in place, so the field holds a
                // clamped value once this setter returns.
                _angleStart = value;
                UtilValueRange.ClampAngle(ref _angleStart);
            }
        }

        /// <summary>
        /// 扫掠角，也即是椭圆弧的角度
        /// </summary>
        public double SweepAngle
        {
            get { return _angleSweep; }
            set
            {
                // The field is set only from the helper's result, never from the raw value.
                _angleSweep = UtilValueRange.ClampToPositiveDegree(value);
            }
        }
        #endregion

        #region //绘制相关操作

        /// <summary>
        /// 绘制椭圆弧
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // Only line settings are read, so the arc is stroked whatever the fill settings hold.
            ShapeHelper.DrawArcWithStyle(g, imageSpaceConverter, r, _angleStart, _angleSweep, _styleSettings.LineSettings);
        }

        /// <summary>
        /// 绘制椭圆弧
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // The solid shadow and the mask use this overload, passing derived style settings in
            // place of _styleSettings.
            ShapeHelper.DrawArcWithStyle(g, imageSpaceConverter, r, _angleStart, _angleSweep, styleSettings.LineSettings);
        }

        /// <summary>
        /// 绘制椭圆弧主体
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bodyDrawer"></param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            // The arc geometry is kept, but the stroke style comes from the body drawer.
            ShapeHelper.DrawArcWithStyle(g, imageSpaceConverter, r, _angleStart, _angleSweep, bodyDrawer.LineSettings);
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rBox"></param>
        protected virtual void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox)
        {
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rBox"></param>
        protected virtual void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, OutlineSettings lineSettings)
        {
        }

        /// <summary>
        /// This is shared by the normal and the center-relative drawing paths, so r must already be
        /// in view coordinates.
        /// </summary>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            // The blurred shadow call does not take r; only the solid shadow uses the rectangle.
            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r);
            }
        }

        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            double dbHorzOffset, dbVertOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out dbHorzOffset, out dbVertOffset);
            // r arrived by value, so offsetting it moves only this copy, and the caller still
            // holds the unshifted rectangle for the stroke it draws next. For example, a rectangle
            // at (10, 20) with offsets 4 and 3 is drawn at (14, 23).
            r.Offset((float)dbHorzOffset, (float)dbVertOffset);
            // The shadow is the arc stroke drawn again, with shadow-specific style settings
            // derived from the shape's own.
            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, r, shadowStyleSettings);
        }
        #endregion
    }
}
