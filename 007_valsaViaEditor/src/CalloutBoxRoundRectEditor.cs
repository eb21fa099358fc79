/*
 * Edits a rounded-rectangle callout box through four handles: the tip, two points on the tip's
 * base, and a round-corner handle on the top edge. SetCustomControlPoints places them from the
 * shape's current geometry. Both draw methods pass the same four types to EditorHelper, one of
 * them also applying the shape's transformation about its center. A drag is either applied
 * directly to a shape or turned into a ShapeDataItem sent through the edit notifier. Both paths
 * use CalcTipBasePosition and CalcTipBaseSize to turn a dragged point into a base position and
 * base size. These are clamped so the base stays between the rounded corners.
 */
using System;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Document;
using System.Drawing;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class CalloutBoxRoundRectEditor : CalloutBoxRectEditor
    {
        public CalloutBoxRoundRectEditor()
        {
        }

        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                new ControlPointType[] {
                    ControlPointType.TipOfCalloutBoxRect, 
                    ControlPointType.SideOfCalloutBoxRect, 
                    ControlPointType.BaseOfCalloutBoxRect, 
                    ControlPointType.RoundCornerOfRoundRect
            });
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                _shape.Center, new ControlPointType[] {
                    ControlPointType.TipOfCalloutBoxRect, 
                    ControlPointType.SideOfCalloutBoxRect, 
                    ControlPointType.BaseOfCalloutBoxRect, 
                    ControlPointType.RoundCornerOfRoundRect
                });
        }

        protected override void SetCustomControlPoints()
        {
            // A direct cast is used, so _shape must be a ShapeCalloutBoxRoundRect; any other type
            // throws InvalidCastException here.
            ShapeCalloutBoxRoundRect s = (ShapeCalloutBoxRoundRect)_shape;
            PointF ptTip = s.Tip;
            _controlPointManager.AddControlPoint(ControlPointType.TipOfCalloutBoxRect, ptTip);
            PointF ptBaseStart, ptBaseEnd;
            BoxSide side;
            // CalcTipBasePoints gives the two ends of the tip's base and the box side it sits on.
            // The end point becomes the size handle and the start point the position handle.
            s.CalcTipBasePoints(out ptBaseStart, out ptBaseEnd, out side);
            _controlPointManager.AddControlPoint(ControlPointType.BaseOfCalloutBoxRect, ptBaseEnd);
            _controlPointManager.AddControlPoint(ControlPointType.SideOfCalloutBoxRect, ptBaseStart);

            // The corner handle sits on the top edge of the box, one physical corner radius to the
            // right of its left edge.
            PointF ptCorner = ConstructRoundCornerControlPoint();
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerOfRoundRect, ptCorner);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeCalloutBoxRoundRect s = shape as ShapeCalloutBoxRoundRect;
            PointF ptNew = new PointF(x, y);
            switch (ptControl.Type)
            {
                case ControlPointType.TipOfCalloutBoxRect:
                    s.SetTip(ptNew);
                    break;
                case ControlPointType.SideOfCalloutBoxRect:
                    {
                        // Dragging the side handle slides the base along the edge; the new
                        // position is clamped before it is stored.
                        double posNew = CalcTipBasePosition(s, ptNew);
                        s.TipBasePosition = posNew;
                    }
                    break;
                case ControlPointType.BaseOfCalloutBoxRect:
                    {
                        double sizeNew = CalcTipBaseSize(s, ptNew);
                        s.TipBaseSize = sizeNew;
                    }
                    break;
                case ControlPointType.RoundCornerOfRoundRect:
                    {
                        RectangleF rBox = s.BodyBox;
                        // Only the handle's horizontal offset from the body box's left edge
                        // counts. For example, x = 130 on a box starting at x = 100 asks for a
                        // physical radius of 30, and the y coordinate is ignored.
                        double r = x - rBox.Left;
                        s.SetPhysicalCornerRadius((float)r);
                    }
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeCalloutBoxRoundRect s = _shape as ShapeCalloutBoxRoundRect;
            // Stays null for handle types not listed in the switch, so nothing is sent for them.
            ShapeDataItem dataItem = null;
            PointF ptNew = new PointF(x, y);
            switch (ptControl.Type)
            {
                case ControlPointType.TipOfCalloutBoxRect:
                    dataItem = new ShapeDataItem(ShapePropertyType.TipPoint, ptNew);
                    break;
                case ControlPointType.SideOfCalloutBoxRect:
                    {
                        double posNew = CalcTipBasePosition(s, ptNew);
                        dataItem = new ShapeDataItem(ShapePropertyType.TipBasePosition, posNew);
                    }
                    break;
                case ControlPointType.BaseOfCalloutBoxRect:
                    {
                        double sizeNew = CalcTipBaseSize(s, ptNew);
                        dataItem = new ShapeDataItem(ShapePropertyType.TipBaseSize, sizeNew);
                    }
                    break;
                case ControlPointType.RoundCornerOfRoundRect:
                    {
                        RectangleF rBox = s.BodyBox;
                        double r = x - rBox.Left;
                        // Here the horizontal offset is passed to
                        // ShapeHelper.CalculateCornerRadius before it is packed as corner data.
                        // The direct path instead hands the raw offset to SetPhysicalCornerRadius.
                        dataItem = ShapeDataItemHelper.CreateRectangleCornerData(ShapeHelper.CalculateCornerRadius(rBox, r));
                    }
                    break;
            }
            if (dataItem != null)
            {
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }

        /// <summary>
        /// Converts a dragged point into the stored tip base size. For left and right sides the
        /// size is twice the point's distance before the base start along X, divided by the box
        /// width; top and bottom sides use Y and the height instead. A point not before the start
        /// gives 0. For example, start X 150, point X 130 and width 200 give (20*2)/200 = 0.2. If
        /// AdjustTipBaseSize keeps that value, it is returned as -20.
        /// </summary>
        private double CalcTipBaseSize(ShapeCalloutBoxRoundRect shape, PointF pt)
        {
            double tipBaseSize = 0;

            // A null shape, as when the `as` cast in a caller fails, yields 0.
            if (shape == null)
            {
                return 0;
            }

            PointF ptStart, ptEnd;
            BoxSide side;
            RectangleF rBox = shape.BodyBox;
            shape.CalcTipBasePoints(out ptStart, out ptEnd, out side);
            // The corner radius is converted to a physical length so the clamp can keep the base
            // clear of the rounded corners.
            double physicalCornerRadius = ShapeHelper.CalcPhysicalRectangleCornerRadius(rBox, shape.RoundCornerRadius);

            switch (side)
            {
                case BoxSide.LeftSide:
                case BoxSide.RightSide:
                    if (rBox.Width > 0)
                    {
                        if (ptStart.X > pt.X)
                        {
                            tipBaseSize = (ptStart.X - pt.X) * 2 / rBox.Width;
                        }
                    }
                    break;
                case BoxSide.TopSide:
                case BoxSide.BottomSide:
                    if (rBox.Height > 0)
                    {
                        if (ptStart.Y > pt.Y)
                        {
                            tipBaseSize = (ptStart.Y - pt.Y) * 2 / rBox.Height;
                        }
                    }
                    break;
            }

            AdjustTipBaseSize(rBox, physicalCornerRadius, ptStart, side, ref tipBaseSize);

            // The fraction is already clamped to 0..1, so the returned value always lies in
            // -100..0.
            tipBaseSize = -100 * tipBaseSize;
            return tipBaseSize;
        }

        /// <summary>
        /// Converts a dragged point into the tip base position as a fraction of the box. Left and
        /// right sides use (pt.X - left) / width, and top and bottom sides use (pt.Y - top) /
        /// height. A box with zero or negative extent gives 0. For example, box X 100, width 200
        /// and point X 160 give 0.3, which AdjustTipBasePositionValue then clamps.
        /// </summary>
        private double CalcTipBasePosition(ShapeCalloutBoxRoundRect shape, PointF pt)
        {
            double tipBasePosition = 0;

            if (shape == null)
            {
                return 0;
            }

            PointF ptStart, ptEnd;
            BoxSide side;
            RectangleF rBox = shape.BodyBox;
            shape.CalcTipBasePoints(out ptStart, out ptEnd, out side);
            // The current physical base size and corner radius decide how close to each end of the
            // edge the base may go.
            double physicalTipBaseSize = ShapeCalloutBoxRect.CalcPhysicalTipBaseSize(rBox, side, shape.TipBaseSize);
            double physicalCornerRadius = ShapeHelper.CalcPhysicalRectangleCornerRadius(rBox, shape.RoundCornerRadius);

            switch (side)
            {
                case BoxSide.LeftSide:
                case BoxSide.RightSide:
                    if (rBox.Width <= 0)
                    {
                        tipBasePosition = 0;
                    }
                    else
                    {
                        tipBasePosition = (pt.X - rBox.X) / rBox.Width;
                    }
                    break;
                case BoxSide.TopSide:
                case BoxSide.BottomSide:
                    if (rBox.Height <= 0)
                    {
                        tipBasePosition = 0;
                    }
                    else
                    {
                        tipBasePosition = (pt.Y - rBox.Y) / rBox.Height;
                    }
                    break;
            }

            AdjustTipBasePositionValue(rBox, physicalCornerRadius, physicalTipBaseSize, side, ref tipBasePosition);
            return tipBasePosition;
        }

        private PointF ConstructRoundCornerControlPoint()
        {
            // Casting to ShapeRectangle gives access to GetData and CalculatePhysicalCornerRadius;
            // the box's top-left corner anchors the handle.
            ShapeRectangle s = (ShapeRectangle)(_shape as ShapeCalloutBoxRoundRect);
            RectangleF r = s.GetData();
            double cornerArc = s.CalculatePhysicalCornerRadius();

            return new PointF((float)(r.X + cornerArc), (float)(r.Y));
        }

        /// <summary>
        /// 调整底边位置，以避免底边超出圆角之间的范围
        /// </summary>
        /// <param name="rBox">外轮廓矩形边框</param>
        /// <param name="physicalCornerRadius">圆角半径</param>
        /// <param name="physicalTipBaseSize">底边长度</param>
        /// <param name="side">底边位于外轮廓矩形的哪条边</param>
        /// <param name="tipBasePosition">底边位置占边框的比例</param>
        private void AdjustTipBasePositionValue(RectangleF rBox, double physicalCornerRadius, double physicalTipBaseSize, BoxSide side, ref double tipBasePosition)
        {
            // positionMin is half the base plus one corner radius, as a fraction of the box
            // extent. For example, base 40, radius 20 and width 200 give (20+20)/200 = 0.2, so the
            // position is kept within 0.2..0.8. A zero or negative extent leaves the range at
            // 0..1.
            double positionMin = 0;
            double positionMax = 0;
            switch (side)
            {
                case BoxSide.LeftSide:
                case BoxSide.RightSide:
                    if (rBox.Width > 0)
                    {
                        positionMin = (physicalTipBaseSize / 2 + physicalCornerRadius) / rBox.Width;
                    }
                    break;
                case BoxSide.TopSide:
                case BoxSide.BottomSide:
                    if (rBox.Height > 0)
                    {
                        positionMin = (physicalTipBaseSize / 2 + physicalCornerRadius) / rBox.Height;
                    }
                    break;
            }
            // Capping at 0.5 keeps positionMax from falling below positionMin. When the base and
            // corners fill the whole edge, the position is forced to 0.5.
            if (positionMin > 0.5)
            {
                positionMin = 0.5;
            }
            positionMax = 1 - positionMin;
            if (tipBasePosition < positionMin)
            {
                tipBasePosition = positionMin;
            }
            if (tipBasePosition > positionMax)
            {
                tipBasePosition = positionMax;
            }
        }

        /// <summary>
        /// 调整底边长度，以避免被拖动超过了矩形边界
        /// </summary>
        /// <param name="rBox">外轮廓矩形边框</param>
        /// <param name="physicalCornerRadius">圆角半径</param>
        /// <param name="ptBaseCenter">底边中心点</param>
        /// <param name="tipBaseSize">底边占底边框的比例</param>
        /// <param name="side">底边位于外轮廓矩形的哪条边</param>
        private void AdjustTipBaseSize(RectangleF rBox, double physicalCornerRadius, PointF ptBaseCenter, BoxSide side, ref double tipBaseSize)
        {
            // The allowed span starts one corner radius inside the box's start edge and ends one
            // corner radius inside its far edge. The size is shrunk until both halves around
            // ptBaseCenter fit. For example, with X 100, Right 300, radius 20, center 150 and size
            // 0.5 of width 200 (100 units): 150+50 stays under 280, but 150-50 = 100 is below 120,
            // so the size becomes (150-120)*2 = 60, which is 0.3.
            double sizeMin, sizeMax;
            double physicalTipBaseSize;
            switch (side)
            {
                case BoxSide.LeftSide:
                case BoxSide.RightSide:
                    sizeMin = rBox.X + physicalCornerRadius;
                    sizeMax = rBox.Right - physicalCornerRadius;
                    physicalTipBaseSize = tipBaseSize * rBox.Width;
                    if (rBox.Width > 0)
                    {
                        if (ptBaseCenter.X + physicalTipBaseSize / 2 > sizeMax)
                        {
                            physicalTipBaseSize = (sizeMax - ptBaseCenter.X) * 2;
                            tipBaseSize = physicalTipBaseSize / rBox.Width;
                        }

                        if (ptBaseCenter.X - physicalTipBaseSize / 2 < sizeMin)
                        {
                            physicalTipBaseSize = (ptBaseCenter.X - sizeMin) * 2;
                            tipBaseSize = physicalTipBaseSize / rBox.Width;
                        }
                    }
                    break;
                case BoxSide.TopSide:
                case BoxSide.BottomSide:
                    sizeMin = rBox.Y + physicalCornerRadius;
                    sizeMax = rBox.Bottom - physicalCornerRadius;
                    physicalTipBaseSize = tipBaseSize * rBox.Height;
                    if (rBox.Height > 0)
                    {
                        if (ptBaseCenter.Y + physicalTipBaseSize / 2 > sizeMax)
                        {
                            physicalTipBaseSize = (sizeMax - ptBaseCenter.Y) * 2;
                            tipBaseSize = physicalTipBaseSize / rBox.Height;
                        }

                        if (ptBaseCenter.Y - physicalTipBaseSize / 2 < sizeMin)
                        {
                            physicalTipBaseSize = (ptBaseCenter.Y - sizeMin) * 2;
                            tipBaseSize = physicalTipBaseSize / rBox.Height;
                        }
                    }
                    break;
            }
            // A center outside the allowed span can produce a negative size, so the final clamp
            // keeps the fraction within 0..1.
            if (tipBaseSize < 0)
            {
                tipBaseSize = 0;
            }
            if (tipBaseSize > 1)
            {
                tipBaseSize = 1;
            }
        }

    }
}
