/*
 * Decides whether line-editing commands apply. Closing needs one shape that is a ShapeLine of type
 * Line with at least three points. Connecting needs two such lines with at least two points each.
 * EditorHelper.ConnectLines calls CanConnect before building its polygon.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Check shapes' editing status
    /// </summary>
    public static class ShapeStatusHelper
    {
        /// <summary>
        /// Check whether we can close these shapes
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        public static bool SupportCloseOperation(List<IShape> shapes)
        {
            // Null, empty or multi-shape selections are all rejected, so exactly one shape must be
            // selected.
            if (shapes==null || shapes.Count!= 1)
            {
                return false;
            }
            ShapeLine line = shapes[0] as ShapeLine;
            if (line == null || line.Type != ShapeType.Line)
            {
                return false;
            }
            return line.PointCount >= 3;
        }
        public static bool SupportCloseOperation(IShape shape)
        {
            // A null shape or any non-ShapeLine fails the cast and returns false.
            ShapeLine line = shape as ShapeLine;
            if (line == null || line.Type != ShapeType.Line)
            {
                return false;
            }
            return line.PointCount >= 3;
        }

        /// <summary>
        /// Check whether we can connect these shapes
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        public static bool SupportConnectingOperation(List<IShape> shapes)
        {
            // Exactly two shapes are required; their order does not change the result.
            if (shapes == null || shapes.Count != 2)
            {
                return false;
            }
            
            return CanConnect(shapes[0], shapes[1]);
        }

        public static bool CanConnect(IShape shape1,IShape shape2)
        {
            ShapeLine line1 = shape1 as ShapeLine;
            ShapeLine line2 = shape2 as ShapeLine;
            if (line1 == null || line1.Type != ShapeType.Line ||
                line2 == null || line2.Type != ShapeType.Line)
            {
                return false;
            }
            // Two points each means every line has a distinct first and last point for
            // ConnectLines to compare.
            return line1.PointCount >= 2 && line2.PointCount >= 2;
        }
    }
}
