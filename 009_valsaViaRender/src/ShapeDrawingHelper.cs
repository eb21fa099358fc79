/*
 * Draws polylines, polygons and rectangles onto a Graphics surface in view coordinates, using an
 * OutlineSettings object. The three polyline entry points share InternalDrawPolylineInViewCoord.
 * It copies the points, scales the thickness by the converter's zoom and lets LineArrowHeadDrawer
 * reposition the two end points. It then passes the adjusted points and thickness to a callback
 * that does the stroke (with a plain pen, a line style or one layer of a layered style), and
 * finally draws the arrowheads on top. The polygon and rectangle methods draw no arrowheads; they
 * either build a pen through DrawHelper or go through LineStyleHelper. Every method is static and
 * keeps no state.
 */
namespace valsaVia.Render
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using valsaVia.Interface;
	using valsaVia.Utility;

	#endregion

	internal class ShapeDrawingHelper
    {
        /// <summary>
        /// Strokes with a single pen built from the outline's colour, dash and cap settings.
        /// Nothing is drawn unless IsNecessaryToDrawBorder passes, so null settings, no outline,
        /// zero thickness or a fully transparent colour all return at once.
        /// </summary>
        public static void DrawLineWithSimpleColorInViewCoord(Graphics g,
               IImageSpaceConverter imageSpaceConverter, PointF[] pts, OutlineSettings settings)
        {
            if (!IsNecessaryToDrawBorder(settings))
            {
                return;
            }

            InternalDrawPolylineInViewCoord(g, imageSpaceConverter, pts, settings,
                delegate(PointF[] ptsLine, double thickness)
                {
                    // The pen is created on each call with the zoom-scaled thickness passed in by
                    // the shared routine, and it is disposed as soon as the lines are drawn.
                    using (Pen p = UtilPen.CreatePen(settings.Color, thickness, settings.DashPattern,
                                                     settings.DashOffset, settings.Join,
                                                     settings.StartRoundCap, settings.EndRoundCap))
                    {
                        g.DrawLines(p, ptsLine);
                    }
                });
        }

        /// <summary>
        /// Unlike the simple-colour variant, this method has no visibility check, so settings must
        /// be non-null: the shared routine reads settings.Thickness first.
        /// </summary>
        public static void DrawLineWithStyleInViewCoord(Graphics g,
                                                        IImageSpaceConverter imageSpaceConverter, PointF[] pts, OutlineSettings settings)
        {
            InternalDrawPolylineInViewCoord(g, imageSpaceConverter, pts, settings,
                delegate(PointF[] ptsLine, double thickness)
                {
                    LineStyleHelper.DrawPolyline(g, ptsLine, settings.LineStyle, thickness,
                                                 settings.Join,
                                                 settings.StartRoundCap, settings.EndRoundCap);
                });
        }

        public static void DrawLineWithLayerInViewCoord(Graphics g,
          IImageSpaceConverter imageSpaceConverter, PointF[] pts, OutlineSettings settings,
          int indexLayerFromBottom)
        {
            // Arrowheads are drawn only when ShapeLineSettingsHelper.IsTopLayer accepts this layer
            // index. For any other layer, only the styled polyline for that layer is stroked.
            bool drawArrows = ShapeLineSettingsHelper.IsTopLayer(settings, indexLayerFromBottom);

            InternalDrawPolylineInViewCoord(g, imageSpaceConverter, pts, settings,
                delegate(PointF[] ptsLine, double thickness)
                {
                    LineStyleHelper.DrawPolylineWithStyleLayer(g, ptsLine,
                      settings.LineStyle, thickness, indexLayerFromBottom,
                      settings.Join,
                      settings.StartRoundCap, settings.EndRoundCap);
                }, drawArrows);
        }

        public static void DrawPolygonWithSimpleColorInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter,
                                        PointF[] pts, OutlineSettings settings)
        {
            using (Pen p = DrawHelper.CreatePen(settings, imageSpaceConverter))
            {
                // A null pen from DrawHelper.CreatePen means no outline is drawn; the using block
                // accepts a null pen.
                if (p != null)
                {
                    g.DrawPolygon(p, pts);
                }
            }
        }

        public static void DrawPolygonWithStyleInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter,
                                                           PointF[] pts, OutlineSettings settings)
        {
            var actualThickness = settings.Thickness;
            // The thickness is scaled by the zoom factor here because LineStyleHelper.DrawPolygon
            // receives it directly. The points are copied into a List because that helper takes a
            // list.
            actualThickness = ScaleLineThickness(imageSpaceConverter, actualThickness);
            var lsts = new List<PointF>();
            lsts.AddRange(pts);
            LineStyleHelper.DrawPolygon(g, lsts, settings.LineStyle, actualThickness);
        }

        public static void DrawRectangleWithSimpleColor(Graphics g, IImageSpaceConverter imageSpaceConverter,
                                 OutlineSettings settings, RectangleF r, float cornerRadius)
        {
            // The pen is passed to DrawHelper.DrawRectangleWithPen together with the corner
            // radius, and it is disposed afterwards.
            using (Pen p = DrawHelper.CreatePen(settings, imageSpaceConverter))
            {
                DrawHelper.DrawRectangleWithPen(g, p, r, cornerRadius);
            }
        }

        /// <summary>
        /// Returns true only for OutlineType.Outline with a positive thickness and a non-zero
        /// alpha. Null settings, NoOutline and every other outline type return false.
        /// </summary>
        private static bool IsNecessaryToDrawBorder(OutlineSettings settings)
        {
            if (settings == null)
            {
                return false;
            }

            if (settings.OutlineType == OutlineType.NoOutline)
            {
                return false;
            }

            if (settings.OutlineType == OutlineType.Outline && settings.Thickness > 0
                && settings.Color.Alpha > 0)
            {
                return true;
            }

            return false;
        }

        private static double ScaleLineThickness(IImageSpaceConverter imageSpaceConverter, double thickness)
        {
            // Without a converter the zoom is taken as 1. For example, a thickness of 2 at zoom
            // 1.5 gives 3.
            double zoom = (imageSpaceConverter != null ? imageSpaceConverter.ZoomFactor : 1);
            return thickness * zoom;
        }

        /// <summary>
        /// Requires non-null settings. drawArrows defaults to true, so only the layered caller
        /// turns the arrowheads off.
        /// </summary>
        private static void InternalDrawPolylineInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter,
                                                     PointF[] pts, OutlineSettings settings,
                                                     Action<PointF[], double> drawCallback, bool drawArrows = true)
        {
            var actualThickness = settings.Thickness;
            // Works on a copy so that the end-point adjustment below never changes the caller's
            // array, whose original end points are still needed for the arrowheads.
            var ptsClone = UtilHelper.CloneFloatPoints(pts);

            // Fewer than two points give no segment and no direction for an arrow, so nothing is
            // drawn.
            if (ptsClone == null || ptsClone.Length <= 1)
            {
                return;
            }

            actualThickness = ScaleLineThickness(imageSpaceConverter, actualThickness);

            // For three points, indexLast is 2 and indexLast2 is 1. For two points they are 1 and
            // 0, so both ends use the single segment.
            int indexLast = ptsClone.Length - 1;
            int indexLast2 = indexLast - 1;

            // Each end point is replaced by the point that LineArrowHeadDrawer.ConstructEndPoint
            // derives from the neighbouring point and the arrow setting for that end; the
            // neighbour gives the direction of the final segment.
            ptsClone[0] = LineArrowHeadDrawer.ConstructEndPoint(ptsClone[1], ptsClone[0],
                                                                settings.StartArrow, imageSpaceConverter);

            ptsClone[indexLast] = LineArrowHeadDrawer.ConstructEndPoint(ptsClone[indexLast2], ptsClone[indexLast],
                                                                        settings.EndArrow, imageSpaceConverter);
            // The callback strokes the adjusted copy with the zoom-scaled thickness. The
            // arrowheads come afterwards, so they are painted over the line.
            if (drawCallback != null)
            {
                drawCallback(ptsClone, actualThickness);
            }

            if (drawArrows)
            {
                Color color = UtilGeneralConversion.SimpleColorToColor(settings.Color);
                // Arrowheads are built from the unchanged input points and the unscaled
                // settings.Thickness, and the converter is passed along.
                LineArrowHeadDrawer.DrawArrowHead(g, color, settings.Thickness,
                                                  pts[1], pts[0], settings.StartArrow, imageSpaceConverter);
                LineArrowHeadDrawer.DrawArrowHead(g, color, settings.Thickness,
                                 pts[indexLast2], pts[indexLast], settings.EndArrow, imageSpaceConverter);
            }
        }

        /// <summary>
        /// Repeats the steps of InternalDrawPolylineInViewCoord, except that both arrowheads are
        /// always drawn after the callback.
        /// </summary>
        private static void InternalDrawPolylineWithLayerInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter,
                                                     PointF[] pts, OutlineSettings settings,int lineStyleLayerIndexFromBottom,
                                                     Action<PointF[], double> drawCallback)
        {
            var actualThickness = settings.Thickness;
            var ptsClone = UtilHelper.CloneFloatPoints(pts);

            if (ptsClone == null || ptsClone.Length <= 1)
            {
                return;
            }

            actualThickness = ScaleLineThickness(imageSpaceConverter, actualThickness);

            int indexLast = ptsClone.Length - 1;
            int indexLast2 = indexLast - 1;

            ptsClone[0] = LineArrowHeadDrawer.ConstructEndPoint(ptsClone[1], ptsClone[0],
                                                                settings.StartArrow, imageSpaceConverter);

            ptsClone[indexLast] = LineArrowHeadDrawer.ConstructEndPoint(ptsClone[indexLast2], ptsClone[indexLast],
                                                                        settings.EndArrow, imageSpaceConverter);
            if (drawCallback != null)
            {
                drawCallback(ptsClone, actualThickness);
            }

            Color color = UtilGeneralConversion.SimpleColorToColor(settings.Color);
            LineArrowHeadDrawer.DrawArrowHead(g, color, settings.Thickness,
                                              pts[1], pts[0], settings.StartArrow, imageSpaceConverter);
            LineArrowHeadDrawer.DrawArrowHead(g, color, settings.Thickness,
                             pts[indexLast2], pts[indexLast], settings.EndArrow, imageSpaceConverter);
        }
    }
}
