/*
 * Walks shapes and nested ShapeGroups depth-first in each group's enumeration order, handing only
 * non-group shapes to the caller's callback. Process* visits every leaf. An optional group
 * callback sees each group before its children and can skip them by returning true. Test* stops at
 * the first leaf for which the tester returns true, and Find* returns that first matching leaf or
 * null. A null shape, list or callback makes these methods return early with no calls, false or
 * null. Groups themselves are never passed to the leaf callback, tester or finder.
 */
using valsaVia.Interface;
using System;
using System.Collections.Generic;

namespace valsaVia.Render
{
    /// <summary>
    /// 图元遍历辅助类.
    /// </summary>
    public static class ShapeTraverse
    {
        #region 方法 - 公共方法

        /// <summary>
        /// 遍历图元.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="simpleShapeHandler">遍历动作.</param>
        public static void ProcessShape(IShape shape, Action<IShape> simpleShapeHandler)
        {
            if (shape == null || simpleShapeHandler == null)
            {
                return;
            }

            // The ShapeGroup check uses the runtime type, so a group is walked into rather than
            // handed to simpleShapeHandler.
            if (shape is ShapeGroup)
            {
                ProcessGroupShape(shape as ShapeGroup, simpleShapeHandler);
            }
            else
            {
                simpleShapeHandler(shape);
            }
        }

        /// <summary>
        /// Like the two-argument form, but every group, including nested ones, is first passed to
        /// groupShapeHandler. A true result skips that group's whole subtree. All three arguments
        /// are required here, while the private walker treats the group handler as optional.
        /// </summary>
        public static void ProcessShape(IShape shape, Action<IShape> simpleShapeHandler, Func<IShape, bool> groupShapeHandler)
        {
            if (shape == null || simpleShapeHandler == null || groupShapeHandler == null)
            {
                return;
            }

            if (shape is ShapeGroup)
            {
                ProcessGroupShape(shape as ShapeGroup, simpleShapeHandler, groupShapeHandler);
            }
            else
            {
                simpleShapeHandler(shape);
            }
        }

        /// <summary>
        /// 遍历图元.
        /// </summary>
        /// <param name="shapes">图元列表.</param>
        /// <param name="simpleShapeHandler">遍历动作.</param>
        public static void ProcessShapes(IEnumerable<IShape> shapes, Action<IShape> simpleShapeHandler)
        {
            if (shapes == null || simpleShapeHandler == null)
            {
                return;
            }

            // Each list entry is walked on its own; a group handler's result only affects that
            // entry's subtree.
            foreach (var shape in shapes)
            {
                ProcessShape(shape, simpleShapeHandler);
            }
        }

        public static void ProcessShapes(IEnumerable<IShape> shapes, Action<IShape> simpleShapeHandler, Func<IShape, bool> groupShapeHandler)
        {
            if (shapes == null || simpleShapeHandler == null || groupShapeHandler == null)
            {
                return;
            }

            foreach (var shape in shapes)
            {
                ProcessShape(shape, simpleShapeHandler, groupShapeHandler);
            }
        }

        /// <summary>
        /// 测试图元.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="tester">测试器.</param>
        /// <returns>返回对图元测试的结果.</returns>
        public static bool TestShape(IShape shape, Func<IShape, bool> tester)
        {
            bool result = false;

            if (shape == null || tester == null)
            {
                return false;
            }

            // A group counts as true when any leaf anywhere below it passes; an empty group gives
            // false.
            if (shape is ShapeGroup)
            {
                result = TestGroupShape(shape as ShapeGroup, tester);
            }
            else
            {
                result = tester(shape);
            }
            return result;
        }

        /// <summary>
        /// 测试图元.
        /// </summary>
        /// <param name="shapes">图元列表.</param>
        /// <param name="tester">测试器.</param>
        /// <returns>返回对图元测试的结果.</returns>
        public static bool TestShapes(IEnumerable<IShape> shapes, Func<IShape, bool> tester)
        {
            bool result = false;

            if (shapes == null || tester == null)
            {
                return false;
            }

            foreach (var shape in shapes)
            {
                // Stops at the first entry containing a passing leaf, so later shapes are not
                // tested. An empty list gives false.
                if (TestShape(shape, tester))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first leaf, in list order and then child order, for which finder is true;
        /// later matches are never reached.
        /// </summary>
        public static IShape FindShape(IEnumerable<IShape> shapes, Func<IShape, bool> finder)
        {
            IShape result = null;

            if (shapes == null || finder == null)
            {
                return null;
            }

            foreach (var shape in shapes)
            {
                // A null from an entry means nothing in it matched, so the search moves on to the
                // next entry.
                var foundShape = FindShape(shape, finder);
                if (foundShape != null)
                {
                    result = foundShape;
                    break;
                }
            }
            return result;
        }

        public static IShape FindShape(IShape shape, Func<IShape, bool> finder)
        {
            IShape result = null;

            if (shape == null || finder == null)
            {
                return null;
            }

            // For a leaf the result is the shape itself or null. For a group it is the first
            // matching leaf below it.
            if (shape is ShapeGroup)
            {
                result = FindInGroupShape(shape as ShapeGroup, finder);
            }
            else
            {
                if (finder(shape))
                {
                    result = shape;
                }
            }
            return result;
        }

        #endregion

        #region 方法 - 私有方法

        /// <summary>
        /// 遍历图元组合.
        /// </summary>
        /// <param name="shape">图元组合.</param>
        /// <param name="simpleShapeHandler">遍历动作.</param>
        /// <param name="groupShapeHandler">图元组合的处理动作，返回true时跳过其子图元.</param>
        private static void ProcessGroupShape(ShapeGroup shape, Action<IShape> simpleShapeHandler, Func<IShape, bool> groupShapeHandler = null)
        {
            if (shape == null)
            {
                return;
            }

            bool skipSubShape = false;
            if (groupShapeHandler != null)
            {
                // The group handler runs before any child is visited. For a group holding three
                // leaves, a true result means none of the three reach simpleShapeHandler.
                skipSubShape = groupShapeHandler(shape);
            }

            if (skipSubShape)
            {
                return;
            }

            foreach (ChildShapeInfo shapeInfo in shape)
            {
                IShape childShape = shapeInfo.Shape;
                // Nested groups recurse with the same handlers, so the skip decision is made at
                // every depth, not only at the top.
                if (childShape is ShapeGroup)
                {
                    ProcessGroupShape(childShape as ShapeGroup, simpleShapeHandler, groupShapeHandler);
                }
                else
                {
                    simpleShapeHandler(childShape);
                }
            }
        }

        /// <summary>
        /// 测试图元组合.
        /// </summary>
        /// <param name="shape">图元组合.</param>
        /// <param name="tester">测试器.</param>
        /// <returns>返回对图元组合测试的结果.</returns>
        private static bool TestGroupShape(ShapeGroup shape, Func<IShape, bool> tester)
        {
            bool result = false;

            if (shape == null)
            {
                return false;
            }

            foreach (ChildShapeInfo shapeInfo in shape)
            {
                IShape childShape = shapeInfo.Shape;
                bool rt = false;
                // A nested group is tested fully before the next sibling, and a true anywhere
                // inside it ends this loop.
                if (childShape is ShapeGroup)
                {
                    rt = TestGroupShape(childShape as ShapeGroup, tester);
                }
                else
                {
                    rt = tester(childShape);
                }

                if (rt)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 从图元组合中查找指定的图元.
        /// </summary>
        /// <param name="shape">图元对象，可以为null引用.</param>
        /// <param name="finder">查找器.</param>
        /// <returns>返回查找的图元，如果没有找到则返回null引用.</returns>
        private static IShape FindInGroupShape(ShapeGroup shape, Func<IShape, bool> finder)
        {
            IShape result = null;

            if (shape == null)
            {
                return null;
            }

            foreach (ChildShapeInfo shapeInfo in shape)
            {
                IShape childShape = shapeInfo.Shape;
                if (childShape is ShapeGroup)
                {
                    // result is overwritten for every child, so the check below has to follow each
                    // assignment to keep the first match.
                    result = FindInGroupShape(childShape as ShapeGroup, finder);
                }
                else
                {
                    if (finder(childShape))
                    {
                        result = childShape;
                    }
                }

                // Breaking here is what makes the first match win; without it, a later
                // non-matching child would reset result to null.
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
