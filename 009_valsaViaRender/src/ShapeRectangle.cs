/*
 * Renders a rectangle shape that can have rounded corners, and measures its perimeter and area.
 * The corner radius is stored as a ratio from 0 to 1. CalculatePhysicalCornerRadius turns it into
 * a radius in the units of _rect, and CalculateActualCornerRadius then turns that into a
 * view-space radius before any drawing. Each draw path converts _rect to view coordinates, then
 * draws shadow, glow and content in that order so each layer covers the one before. SetData and
 * the Extent setter call the UpdateDataWithNewSize hook and refresh the line effect resource after
 * each size change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 矩形类
    /// </summary>
    public class ShapeRectangle : Shape
    {
        #region 变量

        /// <summary>
        /// 矩形的圆角半径， 0： 没有圆角， 1： 完全圆形
        /// </summary>
        protected double _cornerRadius;

        /// <summary>
        /// 表示是否是带圆角的矩形
        /// </summary>
        protected bool _isRounded = false;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeRectangle()
        {
            _type = ShapeType.Rect;

            _isRounded = false;
            _cornerRadius = 0;
        }

        #endregion

        #region 重绘

        /// <summary>
        /// 绘制图形路径的任务
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="imageSpaceConverter">图片空间转换上下文</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Passing a null body drawer selects the normal fill, text and outline drawing in the
            // overload below.
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF rView = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rView);
            // The corner radius is converted separately from the rectangle, so the shadow and
            // content get a radius in the same view space as rView.
            float cornerRadius = this.CalculateActualCornerRadius(imageSpaceConverter);

            // 绘制形状阴影
            this.DrawContentShadow(g, imageSpaceConverter, rView, cornerRadius);

            // 绘制形状发光
            this.DrawContentGlow(g, imageSpaceConverter);

            // A body drawer replaces the fill and text: it paints inside the rounded clip and only
            // the outline is drawn on top.
            if (bodyDrawer == null)
            {
                this.DrawContent(g, imageSpaceConverter, rView, cornerRadius);
            }
            else
            {
                this.DrawContent(g, imageSpaceConverter, rView, cornerRadius, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF rView = new RectangleF(this._rect.X, this._rect.Y, this._rect.Width, this._rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rView);
            float cornerRadius = this.CalculateActualCornerRadius(imageSpaceConverter);

            // rotate
            PointF ptCenter = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);
            // The view rectangle is re-expressed relative to the shape's view-space center through
            // UtilGraphic.RelateToPoint. This is the only difference from DrawShape, and the
            // shadow, glow and content then all use that centred rectangle.
            UtilGraphic.RelateToPoint(ref rView, ptCenter);

            // 绘制形状阴影
            this.DrawContentShadow(g, imageSpaceConverter, rView, cornerRadius);

            // 绘制形状发光
            this.DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                this.DrawContent(g, imageSpaceConverter, rView, cornerRadius);
            }
            else
            {
                this.DrawContent(g, imageSpaceConverter, rView, cornerRadius, bodyDrawer);
            }
        }

        public override object Clone()
        {
            ShapeRectangle se = new ShapeRectangle();

            // 设置 base class 的成员变量
            se.SetData(this._rect);
            // 设置 derived class 的成员变量
            se.IsRounded = this._isRounded;
            // The radius setter clamps to 0..1, so an in-range source value copies unchanged. Both
            // the flag and the ratio are copied because the ratio alone gives no rounding while
            // IsRounded is false.
            se.RoundCornerRadius = this._cornerRadius;

            se.CopyCommonDataFrom(this);

            return se;
        }

        /// <summary>
        /// 拷贝形状，当前的形状数据，但是不包含当前图形中 Effect 相关的资料
        /// </summary>
        /// <returns>拷贝后的形状</returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeRectangle se = new ShapeRectangle();

            // 设置 base class 的成员变量
            se.SetData(this._rect);
            // 设置 derived class 的成员变量
            se.IsRounded = this._isRounded;
            se.RoundCornerRadius = this._cornerRadius;

            se.CopyCommonDataWithoutEffectFrom(this);

            return se;
        }

#endregion

        #region 属性、操作

        /// <summary>
        /// 得到或是设置形状的外切矩形
        /// </summary>
        public override RectangleF Extent
        {
            get
            {
                return _rect;
            }

            set
            {
                // Setting Extent triggers the same size-change hook and line effect refresh as
                // SetData.
                _rect = value;
                this.UpdateDataWithNewSize();
                this.UpdateShapeEffectResource(ShapeSettingsType.Line);
            }
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Only the position moves, so neither the size hook nor the effect refresh runs here.
            _rect.X += xDelta;
            _rect.Y += yDelta;
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // The mask draws with style settings derived for the mask type and goes through the
            // same fill, text and outline order as normal content, but without shadow, glow or the
            // centred transformation.
            StyleSettings settings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(this._styleSettings, maskType);
            float cornerRadius = this.CalculateActualCornerRadius(imageSpaceConverter);

            RectangleF rView = this._rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rView);

            this.DrawContent(g, imageSpaceConverter, rView, cornerRadius, settings);
        }

        /// <summary>
        /// 设置矩形大小
        /// </summary>
        /// <param name="rect"></param>
        public virtual void SetData(RectangleF rect)
        {
            _rect = rect;

            this.UpdateDataWithNewSize();
            this.UpdateShapeEffectResource(ShapeSettingsType.Line);
        }

        /// <summary>
        /// 设置矩形大小
        /// </summary>
        /// <param name="left">矩形左边</param>
        /// <param name="top">矩形顶部</param>
        /// <param name="right">矩形右部</param>
        /// <param name="bottom">矩形底部</param>
        public virtual void SetData(float left, float top, float right, float bottom)
        {
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);

            this.UpdateDataWithNewSize();
            this.UpdateShapeEffectResource(ShapeSettingsType.Line);
        }

        /// <summary>
        /// 获取矩形内容
        /// </summary>
        /// <returns></returns>
        public virtual RectangleF GetData()
        {
            return _rect;
        }

        /// <summary>
        /// 根据矩形半径计算出的矩形处理的实际圆角物理半径
        /// </summary>
        /// <returns></returns>
        public float CalculatePhysicalCornerRadius()
        {
            return this.CalculatePhysicalCornerRadius(this._cornerRadius);
        }

        public float CalculatePhysicalCornerRadius(double cornerRadius)
        {
            // A zero result means square corners: either the shape is not rounded or the ratio is
            // 0 or less, whatever the rectangle size.
            if (!this._isRounded || cornerRadius <= 0)
            {
                return 0;
            }

            return (float)(ShapeHelper.CalcPhysicalRectangleCornerRadius(this._rect, cornerRadius));
        }

        /// <summary>
        /// 根据物理半径设置逻辑半径
        /// </summary>
        /// <param name="radius"></param>
        public void SetPhysicalCornerRadius(float radius)
        {
            // Turns a physical radius back into the 0..1 ratio by dividing it by half the shorter
            // side. On a 100 by 60 rectangle a radius of 15 gives 15 / 30 = 0.5, and a radius of
            // 45 gives 1.5, which the RoundCornerRadius setter clamps to 1.
            float fMin = Math.Min(this._rect.Width, this._rect.Height);
            fMin /= 2;

            // A zero-width or zero-height rectangle leaves the ratio unchanged and avoids a
            // division by zero; the line effect resource is refreshed either way.
            if(fMin > 0)
            {
                this.RoundCornerRadius = radius / fMin;
            }

            this.UpdateShapeEffectResource(ShapeSettingsType.Line);
        }

        /// <summary>
        /// 根据矩形半径计算出的矩形处理的实际圆角物理半径
        /// </summary>
        /// <returns></returns>
        public float CalculateActualCornerRadius(IImageSpaceConverter imageSpaceConverter)
        {
            float physicalRadius = this.CalculatePhysicalCornerRadius();
            // The physical radius is converted to the view as a distance, in the same way
            // rectangles are converted before drawing.
            return CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, physicalRadius);
        }

        /// <summary>
        /// 根据矩形半径计算出的矩形处理的实际圆角物理半径
        /// </summary>
        /// <returns></returns>
        public float CalculateActualCornerRadius(IImageSpaceConverter imageSpaceConverter, double cornerRadius)
        {
            float physicalRadius = this.CalculatePhysicalCornerRadius(cornerRadius);
            return CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, physicalRadius);
        }

        #endregion

        #region 公用方法

        // 绘制文本块
        protected virtual void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rView)
        {
            this.DrawTextBlock(g, imageSpaceConverter, rView, this._styleSettings);
        }

        protected virtual void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rView, StyleSettings settings)
        {
            // Returns early when there is no block text, so no clip is set.
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            using (new AutoClipRegionSetter(g, rView))
            {
                // The text is first clipped to the whole view rectangle and then intersected with
                // the margin-reduced rectangle, so it stays inside both.
                RectangleF rTextOutline = rView;
                this.UpdateRectangleWithMargin(ref rTextOutline, imageSpaceConverter);

                g.SetClip(rTextOutline, CombineMode.Intersect);

                this.DrawBlockText(g, imageSpaceConverter, rTextOutline, settings);
            }
        }

        // 用图片填充矩形
        protected virtual void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rView)
        {
            // 先绘制背景
            using (Brush brTemp = DrawHelper.CreateBrush(this._styleSettings.FillSettings))
            {
                // The fill-settings brush paints the background first, so transparent parts of the
                // image show that background instead of whatever lies behind the shape.
                DrawHelper.FillRectangleWithBrush(g, brTemp, rView);
            }

            using (new AutoClipRegionSetter(g, rView))
            {
                ImageFillType imageType = this._styleSettings.FillSettings.EmbeddedImage.ImageFillType;
                // Stretch draws through the resource manager's image drawer and Tile through a
                // texture brush. With no drawer, a null brush or any other image fill type, only
                // the background remains.
                switch (imageType)
                {
                    case ImageFillType.Stretch:
                        ImageDrawer drawer = null;
                        // 缩放图片
                        drawer = this._resManager.GetImageDrawer(ImageResourceType.ShapeFill);

                        if (drawer == null)
                        {
                            break;
                        }

                        drawer.Draw(g, rView,
                            this._styleSettings.FillSettings.EmbeddedImage.Alpha,
                            this._styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                        
                        break;
                    case ImageFillType.Tile:
                        //imageType == ImageFillType.Tile,平铺图片
                        using (Brush brush = DrawHelper.CreateTextureBrush(this._resManager.GetImage(ImageResourceType.ShapeFill),
                            this._styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                        {
                            if (brush != null)
                            {
                                g.FillRectangle(brush, rView);
                            }
                        }
                        break;
                }
            }
        }

        // 绘制当前图片的填充
        protected virtual void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rView)
        {
            // 先绘制背景
            using (Brush brTemp = DrawHelper.CreateBrush(this._styleSettings.FillSettings))
            {
                // The background goes first for the same reason as in FillImageContent; with no
                // picture box, only the background is drawn.
                DrawHelper.FillRectangleWithBrush(g, brTemp, rView);
            }

            if (_picBox != null)
            {
                using (new AutoClipRegionSetter(g, rView))
                {
                    FillWithCurImageHelper.DrawImage(g, this._picBox.GetImage(), imageSpaceConverter, rView,
                        this._styleSettings.FillSettings.FillWithCurrentImageSettings);
                }
            }
        }

        // 验证圆角
        protected void ValidateRoundCornerRadius(ref double value)
        {
            // Clamps the ratio into 0..1, so -0.2 becomes 0 and 1.5 becomes 1.
            if (value < 0)
            {
                value = 0;
            }

            if (value > 1)
            {
                value = 1;
            }
        }

        #endregion

        #region ILengthMeasurable Members

        /// <summary>
        /// 是否带有圆角
        /// </summary>
        public bool IsRounded
        {
            get
            {
                return this._isRounded;
            }
            set
            {
                // Changing this flag does not touch the stored ratio;
                // CalculatePhysicalCornerRadius reads both.
                this._isRounded = value;
            }
        }

        /// <summary>
        /// 矩形处理的圆角半径：0 表示没有圆角；1表示圆角弧度是一个标准的四分之一圆
        /// </summary>
        public virtual double RoundCornerRadius
        {
            get
            {
                return this._cornerRadius;
            }

            set
            {
                // The value is clamped right after it is stored, so the field never keeps a ratio
                // outside 0..1.
                this._cornerRadius = value;
                this.ValidateRoundCornerRadius(ref this._cornerRadius);
            }
        }

        #endregion

        #region ILengthMeasurable Members

        /// <summary>
        /// 计算长度
        /// </summary>
        /// <returns>长度测量值</returns>
        public override LengthMeasurement CalcLength()
        {
            // 如果是普通的矩形，计算长方形的长度
            LengthMeasurement retResult = null;

            // 如果是圆角矩形，计算相应的值
            if (this.IsRounded)
            {
                // With physical radius r, each side loses 2r of straight length and each corner
                // adds a quarter circle of πr/2, stored as eight segments that alternate straight
                // and arc. For 100 by 60 with r 10 the straights are 80, 40, 80, 40 plus four arcs
                // of about 15.71, about 302.83 in all. A rounded shape with radius 0 still gets
                // eight segments, its arcs being 0.
                double cornerRadius = this.CalculatePhysicalCornerRadius();

                double diameter = cornerRadius * 2;
                double quartPerimeter = Math.PI * cornerRadius / 2;

                retResult = new LengthMeasurement();
                retResult.AddSegment(_rect.Width - diameter);
                retResult.AddSegment(quartPerimeter);

                retResult.AddSegment(_rect.Height - diameter);
                retResult.AddSegment(quartPerimeter);

                retResult.AddSegment(_rect.Width - diameter);
                retResult.AddSegment(quartPerimeter);

                retResult.AddSegment(_rect.Height - diameter);
                retResult.AddSegment(quartPerimeter);
            }
            else
            {
                // Without rounding, the result is the four sides from LengthMeasurementHelper:
                // width, height, width, height.
                retResult = LengthMeasurementHelper.CalcPerimeterForRectangle(this._rect);
            }

            return retResult;
        }

        #endregion

        #region IAreaMeasurable Members

        /// <summary>
        /// 计算面积
        /// </summary>
        /// <returns>面积</returns>
        public override double CalcArea()
        {
            double retResult;

            if (this.IsRounded)
            {
                double cornerRadius = this.CalculatePhysicalCornerRadius();

                // w and h are the straight lengths between the corners; for 100 by 60 with r 10
                // they are 80 and 40.
                double w = this._rect.Width - (cornerRadius * 2);
                double h = this._rect.Height - (cornerRadius * 2);

                // The four corner arcs make one full circle of the radius, and the inner rectangle
                // adds (w-2r)(h-2r). The edge strips of width r along each side add 2r(w+h).
                retResult = AreaMeasurementHelper.CalcAreaForCircle(cornerRadius) +
                            AreaMeasurementHelper.CalcAreaForRect(w, h) +
                            (2 * cornerRadius * (w + h));
            }
            else
            {
                retResult = AreaMeasurementHelper.CalcAreaForRect(this._rect);
            }

            return retResult;
        }

        #endregion

        #region 公共过程

        /// <summary>
        /// Runs after every SetData and Extent assignment, before the line effect refresh. It does
        /// nothing here, and a derived class can override it to react to a new size.
        /// </summary>
        protected virtual void UpdateDataWithNewSize()
        {
            // 在派生类中实现
        }

        #endregion

        #region 私有过程

        // 绘制文本块
        private void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            using (new AutoClipRegionSetter(g, DrawHelper.CreateRoundRectPath(r, cornerRadius)))
            {
                RectangleF rTextOutline = r;
                this.UpdateRectangleWithMargin(ref rTextOutline, imageSpaceConverter);

                g.SetClip(rTextOutline, CombineMode.Intersect);

                this.DrawBlockText(g, imageSpaceConverter, rTextOutline);
            }
        }

        // 绘制本身
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            /**************************************************************************************************************************
             * 1. (fillType == FillType.Color || fillType == FillType.None)，绘制纯白或透明的填充
             * 2. (fillType == FillType.Image)，绘制图片填充
             * 3. (fillType == FillType.CurrentImage)，绘制当前图片的填充
             * 4. 绘制文本块
             * 5. 绘制现状边框
             *************************************************************************************************************************/
            FillType fillType = this._styleSettings.FillSettings.FillType;
            // Color and gradient fills go through DrawHelper.CreateBrush; None draws no fill, but the
            // text and outline below are still drawn.
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                case FillType.None:
                    // 实心颜色填充，或透明填充
                    using (Brush brush = DrawHelper.CreateBrush(this._styleSettings.FillSettings, r))
                    {
                        // The corner radius is passed along, so the fill follows the same rounded
                        // outline that DrawRoundRectangle draws below.
                        DrawHelper.FillRectangleWithBrush(g, brush, r, cornerRadius);
                    }

                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillRectangleWithImageContent(g, imageSpaceConverter, r, cornerRadius, 
                        this._resManager, this._styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    {
                        ShapeRenderHelper.FillRectangleWithCurrentImageContent(g, imageSpaceConverter, r, cornerRadius, 
                            this._picBox, this._styleSettings.FillSettings.FillWithCurrentImageSettings);
                    }

                    break;
            }

            // draw block text
            this.DrawTextBlock(g, imageSpaceConverter, r, cornerRadius);

            // 绘制外轮廓边框
            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, this._styleSettings.LineSettings, r, cornerRadius);
        }

        /// <summary>
        /// Follows the same fill, text and outline order as the overload above, but takes the fill
        /// type, brush and outline from the given settings; DrawShapeMask uses it with
        /// mask-specific settings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius, StyleSettings styleSettings)
        {
            /**************************************************************************************************************************
             * 1. (fillType == FillType.Color || fillType == FillType.None)，绘制纯白或透明的填充
             * 2. (fillType == FillType.Image)，绘制图片填充
             * 3. (fillType == FillType.CurrentImage)，绘制当前图片的填充
             * 4. 绘制文本块
             * 5. 绘制现状边框
             *************************************************************************************************************************/
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                case FillType.None:
                    // 实心颜色填充，或透明填充
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        DrawHelper.FillRectangleWithBrush(g, brush, r, cornerRadius);
                    }

                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillRectangleWithImageContent(g, imageSpaceConverter, r, cornerRadius, 
                        this._resManager, this._styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    {
                        ShapeRenderHelper.FillRectangleWithCurrentImageContent(g, imageSpaceConverter, r, cornerRadius, 
                            this._picBox, styleSettings.FillSettings.FillWithCurrentImageSettings);
                    }

                    break;
            }

            // draw block text
            this.DrawTextBlock(g, imageSpaceConverter, r, cornerRadius);

            // 绘制外轮廓边框
            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, styleSettings.LineSettings, r, cornerRadius);
        }

        /// <summary>
        /// The rounded-rectangle path bounds the drawer's painting. The outline comes after the
        /// clip block and uses the drawer's own line settings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius, IShapeBodyDrawer bodyDrawer)
        {
            // 修剪绘图区域，使它为矩形路径
            using (new AutoClipRegionSetter(g, DrawHelper.CreateRoundRectPath(r, cornerRadius)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            // 绘制外轮廓边框
            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, bodyDrawer.LineSettings, r, cornerRadius);
        }

        /// <summary>
        /// 绘制内容、形状阴影
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            // With no shadow setting nothing is drawn; otherwise IsBlurShadow chooses between a
            // blurred shadow and a solid offset copy of the shape.
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (this.IsBlurShadow)
            {
                // 绘制模糊的阴影
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                // 绘制实心的阴影
                DrawSolidContentShadow(g, imageSpaceConverter, r, cornerRadius);
            }
        }

        /// <summary>
        /// 绘制实心内容、形状阴影
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            double dx, dy;
            // r is a copy, so offsetting it by the view-space shadow offset moves only the shadow
            // and not the caller's rectangle.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out dx, out dy);

            // 绘制阴影时的矩形区域向右下角漂移
            r.Offset((float)dx, (float)dy);

            // The shadow is filled and outlined as a rounded rectangle with settings made for a
            // solid shadow, using the same corner radius as the shape.
            StyleSettings settings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(this._styleSettings);

            using (Brush brush = DrawHelper.CreateBrush(settings.FillSettings, r))
            {
                if (brush != null)
                {
                    DrawHelper.FillRectangleWithBrush(g, brush, r, cornerRadius);
                }
            }

            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, settings.LineSettings, r, cornerRadius);
        }

        #endregion
    }
}
