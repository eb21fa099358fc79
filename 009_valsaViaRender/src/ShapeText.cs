/*
 * A text shape built on the rectangle shape that draws only its text block, with no shadow, glow,
 * fill or outline. Both draw paths convert _rect to view coordinates, and the transformed path
 * also makes the rectangle relative to the view-space center before the text style is chosen.
 * Extent, Size and SetExtents write _rect directly, without the size-change hook or effect refresh
 * that ShapeRectangle.SetData performs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeText : ShapeRectangle
    {
        #region 变量

        /// <summary>
        /// Defaults to true; nothing here reads it apart from the AutoSize property.
        /// </summary>
        private bool _autoSize = true; //自动缩放

        #endregion

        #region 构造函数

        public ShapeText()
        {
            _type = ShapeType.Text;
        }

        #endregion

        #region 重绘

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            // Only the text is drawn, through the rectangle-clipped DrawTextBlock, so inherited
            // rounding, shadow and glow settings are not rendered by this shape.
            RectangleF rView = new RectangleF(this._rect.X, this._rect.Y, this._rect.Width, this._rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rView);

            // 绘制本身
            this.DrawContent(g, imageSpaceConverter, rView);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF rView = new RectangleF(this._rect.X, this._rect.Y, this._rect.Width, this._rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rView);

            // rotate
            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);
            // As in ShapeRectangle.DrawShapeWithTransformation, the view rectangle is made
            // relative to the shape's view-space center.
            UtilGraphic.RelateToPoint(ref rView, ptCenter);

            // 绘制本身
            this.DrawContent(g, imageSpaceConverter, rView);
        }

        public override object Clone()
        {
            ShapeText se = new ShapeText();

            // SetExtents assigns the rectangle without running the size hook or effect refresh
            // that ShapeRectangle.SetData would run.
            se.SetExtents(this._rect);
            se.CopyCommonDataFrom(this);

            return se;
        }

        /// <summary>
        /// 拷贝形状，当前的形状数据，但是不包含当前图形中 Effect 相关的资料
        /// </summary>
        /// <returns>拷贝后的形状</returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeText se = new ShapeText();

            se.SetExtents(this._rect);
            se.CopyCommonDataWithoutEffectFrom(this);

            return se;
        }

        #endregion

        #region 操作

        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X += xDelta;
            _rect.Y += yDelta;
        }

        #endregion

        #region 属性

        public override SizeF Size
        {
            get
            {
                return this._rect.Size;
            }

            set
            {
                // Only the Size of _rect is replaced, so resizing keeps the top-left corner fixed.
                this._rect.Size = value;
            }
        }

        /// <summary>
        /// 图形形体外缘
        /// </summary>
        public override RectangleF Extent
        {
            get
            {
                return this._rect;
            }
            set
            {
                this._rect = value;
            }
        }

        /// <summary>
        /// 得到或是设置自动缩放标志
        /// </summary>
        public bool AutoSize
        {
            get
            {
                return this._autoSize;
            }
            set
            {
                this._autoSize = value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 设置矩形大小
        /// </summary>
        /// <param name="rect">矩形</param>
        public void SetExtents(RectangleF rect)
        {
            this._rect = rect;
        }

        /// <summary>
        /// 获取矩形内容
        /// </summary>
        /// <returns></returns>
        public RectangleF GetExtents()
        {
            return this._rect;
        }

        #endregion

        #region 私有过程

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF fRect)
        {
            // When effect settings exist but the text effect is switched off, the text is drawn
            // with settings derived for the text effect; otherwise the shape's own settings are
            // used.
            if (UtilStyleSettings.HasEffectSettings(this._styleSettings) && !this._styleSettings.TextEffect.UseTextEffect)
            {
                StyleSettings settings = UtilStyleSettings.CreateStyleSettingsForTextEffect(this._styleSettings);
                this.DrawTextBlock(g, imageSpaceConverter, fRect, settings);
            }
            else
            {
                this.DrawTextBlock(g, imageSpaceConverter, fRect);
            }
        }

        #endregion
    }
}
