/*
 * Static helpers that move cloud geometry between coordinate spaces, working in place on their
 * argument. RelateToPoint shifts a CloudData or CloudTip so that a given point becomes the origin.
 * The Convert methods map image coordinates to view coordinates through CoordHelper and an
 * IImageSpaceConverter. Each public method leaves a null argument alone and returns.
 */
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Render
{
    class CloudDataHelper
    {
        #region 公开方法

        public static void RelateToPoint(CloudData data, PointF pt)
        {
            if (data == null)
                return;

            foreach (PolylineData line in data.CurveLines)
            {
                RelateToPoint(line, pt);
            }

            RelateToPoint(data.Border, pt);
        }

        public static void RelateToPoint(CloudTip data, PointF pt)
        {
            if (data == null)
                return;

            // Translating by the negated point gives the same shift that the polyline overload
            // applies point by point.
            data.Translate(-pt.X, -pt.Y);
        }

        public static void ConvertCloudData2ViewCoord(IImageSpaceConverter imageSpaceConverter, CloudData data)
        {
            if (data == null)
                return;

            foreach (PolylineData line in data.CurveLines)
            {
                ConvertLine2ViewCoord(imageSpaceConverter, line);
            }

            ConvertLine2ViewCoord(imageSpaceConverter, data.Border);
        }

        public static void ConvertCloudTip2ViewCoord(IImageSpaceConverter imageSpaceConverter, CloudTip data)
        {
            EllipseDef def = new EllipseDef();
            if (data == null)
                return;

            // One scratch definition serves all three ovals: each is copied in, converted, then
            // handed back through its setter before the next is loaded.
            def.CopyFrom(data.BigOval);
            ConvertEllipseDef2ViewCoord(imageSpaceConverter, def);
            data.SetBigOval(def);

            def.CopyFrom(data.MidOval);
            ConvertEllipseDef2ViewCoord(imageSpaceConverter, def);
            data.SetMidOval(def);

            def.CopyFrom(data.SmallOval);
            ConvertEllipseDef2ViewCoord(imageSpaceConverter, def);
            data.SetSmallOval(def);
        }
        #endregion

        private static void RelateToPoint(PolylineData line, PointF ptRelative)
        {
            if (line == null)
                return;

            int count = line.PointCount;
            for (int i = 0; i < count; ++i)
            {
                PointF pt = line[i];
                pt.X -= ptRelative.X;
                pt.Y -= ptRelative.Y;

                // PointF is a struct, so the edited copy must be written back through the indexer
                // or the line would keep its old point.
                line[i] = pt;
            }
        }

        private static void ConvertLine2ViewCoord(IImageSpaceConverter imageSpaceConverter, PolylineData line)
        {
            if (line == null)
                return;

            int count = line.PointCount;
            for (int i = 0; i < count; ++ i)
            {
                PointF pt = line[i];
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref pt);
                line[i] = pt;
            }
        }

        private static void ConvertEllipseDef2ViewCoord(IImageSpaceConverter imageSpaceConverter, EllipseDef data)
        {
            PointF pt = data.Center;            
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref pt);
            data.Center = pt;
            
            // Axes are lengths, so they use the distance conversion, while only the center is
            // converted as a position.
            data.AxisA = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)data.AxisA);
            data.AxisB = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)data.AxisB);
        }
    }
}
