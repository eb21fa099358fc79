/*
 * Answers capability questions about single shapes and shape collections. It checks whether their
 * image fill can be zoomed or panned, whether they support block text, image fill, outline or
 * formatting, and whether they carry a line style. It can also find the first shape that supports
 * formatting. Collections and groups are handed to ShapeTraverse's TestShapes, TestShape and
 * FindShape with a per-shape predicate, while the zoom and pan checks first separate groups from
 * simple shapes. The type-based checks cast IShape.Type to ShapeType and consult ShapeTypeInfo,
 * and every predicate treats a null shape as false.
 */
namespace valsaVia.Render
{
	using System.Collections.Generic;
	using valsaVia.Interface;

	public class ShapeTraverseHelper
    {
        /// <summary>
        /// Returns true as soon as one shape qualifies, and a null or empty collection gives false.
        /// Null elements reach the simple-shape check, which returns false for them.
        /// </summary>
        public static bool CanZoomInContent(IEnumerable<IShape> shapes)
        {
            if (shapes == null)
            {
                return false;
            }

            foreach (IShape shape in shapes)
            {
                if (CanZoomInContent(shape))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool CanZoomInContent(IShape shape)
        {
            bool b = false;
            // Groups take the group path; anything else, including null, goes to the simple-shape
            // test.
            if (shape is ShapeGroup)
            {
                b = CanZoomInContentForGroupShape(shape);
            }
            else
            {
                b = CanZoomInContentForSimpleShape(shape);
            }
            return b;
        }

        /// <summary>
        /// Requires a shape whose type supports fill, then decides by fill type. An embedded image
        /// counts only in Stretch mode, CurrentImage always counts, and every other fill type
        /// leaves the result false. For example, an image fill in any mode other than Stretch
        /// returns false.
        /// </summary>
        private static bool CanZoomInContentForSimpleShape(IShape shape)
        {
            bool b = false;
            if (shape == null)
            {
                return false;
            }

            if (!ShapeTypeInfo.SupportFillForShape(shape))
            {
                return false;
            }

            switch (shape.StyleSettings.FillSettings.FillType)
            {
                case FillType.Image:
                    {
                        b = (shape.StyleSettings.FillSettings.EmbeddedImage.ImageFillType ==
                             ImageFillType.Stretch);
                        break;
                    }
                case FillType.CurrentImage:
                    {
                        b = true;
                        break;
                    }
            }
            return b;
        }
        private static bool CanZoomInContentForGroupShape(IShape shape)
        {
            ShapeGroup group = shape as ShapeGroup;
            if (group == null)
            {
                return false;
            }
            // When ShapeSettingsHelper.ShouldUpdateOnGroupLevel holds, the group's own fill
            // settings decide, as they would for a simple shape. Otherwise the simple-shape test
            // is handed to ShapeTraverse.TestShape.
            if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(group))
            {
                return CanZoomInContentForSimpleShape(group);
            }
            return ShapeTraverse.TestShape(shape, CanZoomInContentForSimpleShape);
        }

        /// <summary>
        /// Uses the same any-match loop as CanZoomInContent, and null or empty input gives false.
        /// </summary>
        public static bool CanPanContent(IEnumerable<IShape> shapes)
        {
            if (shapes == null)
            {
                return false;
            }

            foreach (IShape shape in shapes)
            {
                if (CanPanContent(shape))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool CanPanContent(IShape shape)
        {
            bool b = false;
            if (shape is ShapeGroup)
            {
                b = CanPanContentForGroupShape(shape);
            }
            else
            {
                b = CanPanContentForSimpleShape(shape);
            }
            return b;
        }

        /// <summary>
        /// Applies the same fill rules as CanZoomInContentForSimpleShape, so a simple shape can be
        /// panned exactly when it can be zoomed.
        /// </summary>
        private static bool CanPanContentForSimpleShape(IShape shape)
        {
            bool b = false;
            if (shape == null)
            {
                return false;
            }

            if (!ShapeTypeInfo.SupportFillForShape(shape))
            {
                return false;
            }

            switch (shape.StyleSettings.FillSettings.FillType)
            {
                case FillType.Image:
                    {
                        b = (shape.StyleSettings.FillSettings.EmbeddedImage.ImageFillType ==
                             ImageFillType.Stretch);
                        break;
                    }
                case FillType.CurrentImage:
                    {
                        b = true;
                        break;
                    }
            }

            return b;
        }

        private static bool CanPanContentForGroupShape(IShape shape)
        {
            ShapeGroup group = shape as ShapeGroup;
            if (group == null)
            {
                return false;
            }
            // Follows the same group rule as for zoom: the group-level settings decide when
            // ShouldUpdateOnGroupLevel holds.
            if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(group))
            {
                return CanPanContentForSimpleShape(group);
            }
            return ShapeTraverse.TestShape(shape, CanPanContentForSimpleShape);
        }

        /// <summary>
        /// A null collection is answered here with false, and the predicate also returns false for
        /// null elements.
        /// </summary>
        public static bool SupportBlockText(IEnumerable<IShape> shapes)
        {
            if (shapes == null)
            {
                return false;
            }
            return ShapeTraverse.TestShapes(shapes, delegate(IShape shape)
                                                        {
                                                            return shape != null && ShapeTypeInfo.SupportBlockText((ShapeType)shape.Type);
                                                        });
        }
        public static bool SupportBlockText(IShape shape)
        {
            return ShapeTraverse.TestShape(shape, delegate(IShape simpleShape)
                                                      {
                                                          return simpleShape != null && ShapeTypeInfo.SupportBlockText((ShapeType)simpleShape.Type);
                                                      });
        }

        /// <summary>
        /// Unlike SupportBlockText, this method passes a null collection straight to
        /// ShapeTraverse.TestShapes.
        /// </summary>
        public static bool SupportFillImage(IEnumerable<IShape> shapes)
        {
            return ShapeTraverse.TestShapes(shapes, delegate(IShape shape)
                                                        {
                                                            return shape != null && ShapeTypeInfo.SupportFillImage((ShapeType)shape.Type);
                                                        });
        }
        public static bool SupportFillImage(IShape shape)
        {
            return ShapeTraverse.TestShape(shape, delegate(IShape simpleShape)
                                                      {
                                                          return simpleShape != null && ShapeTypeInfo.SupportFillImage((ShapeType)simpleShape.Type);
                                                      });
        }

        public static bool SupportOutline(IShape shape)
        {
            return ShapeTraverse.TestShape(shape, delegate(IShape simpleShape)
                                                      {
                                                          return simpleShape != null && ShapeTypeInfo.SupportOutline((ShapeType)simpleShape.Type);
                                                      });
        }

        /// <summary>
        /// A shape can be a marker only if it is non-null and HasLineStyle finds no line style
        /// through ShapeTraverse.TestShape.
        /// </summary>
        public static bool CanBeMarker(IShape shape)
        {
            return shape != null && (!HasLineStyle(shape));
        }

        public static bool HasLineStyle(IShape shape)
        {
            return ShapeTraverse.TestShape(shape, delegate(IShape simpleShape)
                                                      {
                                                          // The predicate reads
                                                          // StyleSettings.LineSettings.HasLineStyle, so every
                                                          // non-null shape it receives needs non-null
                                                          // StyleSettings and LineSettings.
                                                          return simpleShape != null && simpleShape.StyleSettings.LineSettings.HasLineStyle;
                                                      });
        }

        public static bool SupportFormatting(IEnumerable<IShape> shapes)
        {
            return ShapeTraverse.TestShapes(shapes, delegate(IShape shape)
            {
                return shape != null && ShapeTypeInfo.SupportFormatting((ShapeType)shape.Type);
            });
        }

        public static bool SupportFormatting(IShape shape)
        {
            return ShapeTraverse.TestShape(shape, delegate(IShape simpleShape)
            {
                return simpleShape != null && ShapeTypeInfo.SupportFormatting((ShapeType)simpleShape.Type);
            });
        }

        /// <summary>
        /// Returns whatever ShapeTraverse.FindShape yields, using the same predicate as
        /// SupportFormatting.
        /// </summary>
        public static IShape FindFirstShapeSupportFormatting(IEnumerable<IShape> shapes)
        {
            return ShapeTraverse.FindShape(shapes, delegate(IShape shape)
            {
                return shape != null && ShapeTypeInfo.SupportFormatting((ShapeType)shape.Type);
            });
        }
    }
}
