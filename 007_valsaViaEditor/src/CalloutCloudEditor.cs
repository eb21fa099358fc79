/*
 * Gives the cloud callout a single tip handle, on top of the rectangular callout box editor it
 * derives from, and takes the handle's position from the shape's Tip. Both drawing methods draw
 * only the tip, and the transformed one passes the shape center. A drag either calls SetTip on a
 * given shape or asks the edit notifier to apply a TipPoint item to the current shape.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class CalloutCloudEditor : CalloutBoxRectEditor
    {
        public CalloutCloudEditor(): base()
        {
        }

        protected override void SetCustomControlPoints()
        {
            ShapeCalloutCloud shape = _shape as ShapeCalloutCloud;
            PointF pt = shape.Tip;
            _controlPointManager.AddControlPoint(MiscHelper.CP_PATH_LINE_TIP, pt);
        }

        /// <summary>
        /// The type array limits drawing to the tip handle; the transformed variant below does the
        /// same around the shape center.
        /// </summary>
        public override void DrawControlPoints(System.Drawing.Graphics g)
        {
            EditorHelper.DrawControlPoints2(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, new ControlPointType[]
                                                                {
                                                                    MiscHelper.CP_PATH_LINE_TIP
                                                                });
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation2(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, new ControlPointType[]
                                                                {
                                                                    MiscHelper.CP_PATH_LINE_TIP
                                                                });
        }

        /// <summary>
        /// Both move overloads act only on the tip; any other control point type falls through the
        /// switch with no effect.
        /// </summary>
        protected override void MoveCustomControlPointTo(
            IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeCalloutCloud shapeCC = shape as ShapeCalloutCloud;

            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_TIP:
                    {
                        PointF pt = new PointF(x, y);
                        shapeCC.SetTip(pt);
                        break;
                    }
            }
        }

        /// <summary>
        /// Unlike the direct overload, this one leaves the shape as it is and only fires a TipPoint
        /// request for _shape.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_TIP:
                    {
                        PointF pt = new PointF(x, y);
                        ShapeDataItem item = new ShapeDataItem(
                            ShapePropertyType.TipPoint, pt);
                        _editNotifier.FireEvent_AskToModifyShape(_shape, item);
                        break;
                    }
            }
        }
    }
}
