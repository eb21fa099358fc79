/*
 * Draws a pie-slice shape whose geometry is the inherited bounding rectangle plus start and sweep
 * angles, with each drawing path rebuilt from them by DrawHelper.CreatePiePath. Content drawing
 * fills the slice according to the fill type, then draws the text block, then the outline, so the
 * border lands on top. The body-drawer variant instead clips to the slice, lets the drawer paint,
 * and adds the border after the clipped block. Outline points are only built when the line style
 * needs a flattened path.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 扇形图形
    /// </summary>
    public class ShapePie : ShapeArc
    {
        public ShapePie()
        {
            _type = ShapeType.Pie;
        }

        public override object Clone()
        {
            ShapePie shape = new ShapePie();

            // The rectangle and angles are set before CopyCommonDataFrom, so the common data is
            // applied to a shape whose geometry already matches the source.
            shape.SetData(_rect);
            shape.StartAngle = _angleStart;
            shape.SweepAngle = _angleSweep;

            shape.CopyCommonDataFrom(this);

            return shape;
        }

        /// <summary>
        /// 拷贝形状，当前的形状数据，但是不包含当前图形中 Effect 相关的资料
        /// </summary>
        /// <returns>拷贝后的形状</returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapePie shape = new ShapePie();

            shape.SetData(_rect);
            shape.StartAngle = _angleStart;
            shape.SweepAngle = _angleSweep;

            shape.CopyCommonDataWithoutEffectFrom(this);

            return shape;
        }

        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            return DrawHelper.CreatePiePath(r, _angleStart, this._angleSweep);
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            using (GraphicsPath pathPie = DrawHelper.CreatePiePath(r, _angleStart, this._angleSweep))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, pathPie, r, this._styleSettings);
            }
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            RectangleF r, StyleSettings styleSettings)
        {
            using (GraphicsPath pathPie = DrawHelper.CreatePiePath(r, _angleStart, this._angleSweep))
            {
                /****************************************************************************************************************
                 * 1. (fillType == FillType.Color || fillType == FillType.None)，绘制纯白或透明的填充
                 * 2. (fillType == FillType.Image)，绘制图片填充
                 * 3. (fillType == FillType.CurrentImage)，绘制当前图片的填充
                 * 4. 绘制文本块
                 * 5. 绘制形状边框
                 ****************************************************************************************************************/
                FillType fillType = styleSettings.FillSettings.FillType;
                // Color, Gradient and None share the brush branch. A null brush from CreateBrush
                // skips the fill, but the text and outline below are still drawn.
                switch (fillType)
                {
                    case FillType.Color:
                    case FillType.Gradient:
                    case FillType.None:
                        // 实心颜色填充，或透明填充

                        using (Brush brush = DrawHelper.CreateBrush(
                            styleSettings.FillSettings, r))
                        {
                            if (brush != null)
                            {
                                g.FillPath(brush, pathPie);
                            }
                        }
                        break;
                    case FillType.Image:
                        this.FillImageContent(g, imageSpaceConverter, r);
                        break;
                    case FillType.CurrentImage:
                        this.FillCurrentImageContent(g, imageSpaceConverter, r);
                        break;
                }

                // Text is drawn after the fill and before the outline, so the border is painted
                // over both.
                this.DrawTextBlock(g, imageSpaceConverter, r);

                List<PointF> ptsOutline = this.ConstructOutlinePathPoints(r, styleSettings.LineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, pathPie, ptsOutline, true);
            }
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            RectangleF rBox, IShapeBodyDrawer bodyDrawer)
        {
            // 修剪绘图区域，使它为扇形路径
            using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(rBox)))
            {
                // The drawer paints inside the pie clip. The border is drawn after the using block
                // so that this clip does not cut it.
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            this.DrawBorder(g, imageSpaceConverter, rBox, bodyDrawer.LineSettings);
        }

        protected override void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox)
        {
            // Without explicit settings, the border uses the shape's own line settings.
            this.DrawBorder(g, imageSpaceConverter, rBox, this._styleSettings.LineSettings);
        }

        protected override void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, OutlineSettings lineSettings)
        {
            using (GraphicsPath pathPie = this.CreateGraphicsPathForContent(rBox))
            {
                List<PointF> ptsOutline = this.ConstructOutlinePathPoints(rBox, lineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, lineSettings, pathPie, ptsOutline, true);
            }
        }

        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            // When the line style needs no flattened path, the point list stays null and only the
            // pie GraphicsPath is passed on; otherwise the slice is rebuilt as points from the
            // same rectangle and angles.
            bool needFlatten = LineStyleHelper.NeedFlattenGraphicsPath(settings);
            if (!needFlatten)
            {
                // 不需要时直接返回
                return null;
            }

            return DrawHelper.CreatePiePathPoints(r, _angleStart, this._angleSweep);
        }
    }
}
