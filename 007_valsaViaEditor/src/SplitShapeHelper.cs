/*
 * Cuts a shape that supports splitting into one or two new jagged-edged rectangles. SplitShape
 * picks the axis from the operation's direction. The axis method sizes each piece from
 * StartPosition and EndPosition, taken as fractions of the body box, and copies the operation's
 * jagged line onto the cut side. It then copies the original's styles and image fills onto the
 * pieces, and finally moves and rotates them to follow a rotated original. Either out value stays
 * null when that piece is not produced.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;
using IShape = valsaVia.Interface.IShape;

namespace valsaVia.Editor
{
    internal class SplitShapeHelper
    {
        /// <summary>
        /// Both out values start as null, and the method returns false at once when the shape is
        /// null, does not support splitting, or the operation is null.
        /// </summary>
        public static bool SplitShape(IShape shape, SplitShapeOperation operation,
            out ShapeJaggedRectangle newShape1, out ShapeJaggedRectangle newShape2)
        {
            bool retVal = false;
            newShape1 = null;
            newShape2 = null;
            
            if (shape == null || (!ShapeTypeInfo.SupportSplit(shape)) || operation == null)
            {
                return false;
            }
            
            // A Vertical direction goes to the method that divides the box's height into upper and
            // lower pieces, and Horizontal goes to the one that divides its width. Any other
            // direction leaves both pieces null.
            switch (operation.SplitDirection)
            {
                case LineOrientation.Vertical:
                    retVal = HorizontalSplitShape(shape, operation,
                        out newShape1, out newShape2);
                    break;
                case LineOrientation.Horizontal:
                    retVal = VerticalSplitShape(shape, operation,
                        out newShape1, out newShape2);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// FirstPart and SecondPart mean only one piece was kept; any other result keeps both.
        /// </summary>
        public static bool IsOneStageSplit(SplitResult splitResult)
        {
            return (splitResult == SplitResult.FirstPart || splitResult == SplitResult.SecondPart);
        }

        private static bool HorizontalSplitShape(IShape shape, SplitShapeOperation operation,
            out ShapeJaggedRectangle newShape1, out ShapeJaggedRectangle newShape2)
        {
            bool retVal = false;
            RectangleF rBox = shape.BodyBox;
            newShape1 = null;
            newShape2 = null;
            
            // At or before 0, nothing is cut away: newShape1 is the whole box with a jagged top
            // edge. At or past 1, newShape2 is the whole box with a jagged bottom edge.
            if (operation.StartPosition <= 0)
            {
                newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, BoxSide.Top);
            }
            else if (operation.StartPosition >= 1)
            {
                newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, BoxSide.Bottom);
            }
            else
            {
                // FirstPart keeps the part above StartPosition with a jagged bottom, and
                // SecondPart keeps the part below it with a jagged top. Any other result builds
                // both pieces, with the lower one starting at EndPosition, so the band between the
                // two positions is dropped. Example: height 100, start 0.4 and end 0.6 give an
                // upper piece over 0–40 and a lower piece over 60–100.
                switch (operation.SplitResult)
                {
                    case SplitResult.FirstPart:
                        newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Bottom);
                        break;
                    case SplitResult.SecondPart:
                        newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Top);
                        break;
                    default:
                        newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Bottom);
                        newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.EndPosition, BoxSide.Top);
                        break;
                }
            }
            
            // Styles are copied before rotation, so fill offsets are worked out from unrotated
            // piece positions. Both helpers ignore a null piece.
            CopyStylesToResultingShape(shape, newShape1);
            CopyStylesToResultingShape(shape, newShape2);
            
            if (shape.InRotation)
            {
                ApplyRotationForResultingShape(shape, newShape1, shape.Rotation);
                ApplyRotationForResultingShape(shape, newShape2, shape.Rotation);
            }
            return retVal;
        }

        private static bool VerticalSplitShape(IShape shape, SplitShapeOperation operation,
            out ShapeJaggedRectangle newShape1, out ShapeJaggedRectangle newShape2)
        {
            bool retVal = false;
            RectangleF rBox = shape.BodyBox;
            newShape1 = null;
            newShape2 = null;
            
            // Same rules as the height split, applied to the width: the left piece gets a jagged
            // right edge and the right piece a jagged left edge.
            if (operation.StartPosition <= 0)
            {
                newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, BoxSide.Left);
            }
            else if (operation.StartPosition >= 1)
            {
                newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, BoxSide.Right);
            }
            else
            {
                switch (operation.SplitResult)
                {
                    case SplitResult.FirstPart:
                        newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Right);
                        break;
                    case SplitResult.SecondPart:
                        newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Left);
                        break;
                    default:
                        newShape1 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.StartPosition, BoxSide.Right);
                        newShape2 = CreateJaggedRectangle(rBox, operation.JaggedLine, operation.EndPosition, BoxSide.Left);
                        break;
                }
            }
            
            CopyStylesToResultingShape(shape, newShape1);
            CopyStylesToResultingShape(shape, newShape2);
            
            if (shape.InRotation)
            {
                ApplyRotationForResultingShape(shape, newShape1, shape.Rotation);
                ApplyRotationForResultingShape(shape, newShape2, shape.Rotation);
            }
            return retVal;
        }

        /// <summary>
        /// Keeps the full body box and jags only the named side; used when the split position falls
        /// outside the open range 0 to 1.
        /// </summary>
        private static ShapeJaggedRectangle CreateJaggedRectangle(RectangleF rBox, 
            JaggedLineData jaggedLine, BoxSide side)
        {
            ShapeJaggedRectangle shape = new ShapeJaggedRectangle();
            shape.BodyBox = rBox;
            // Every side starts with a random pattern, and only the named side is overwritten with
            // a copy of the jagged line.
            JaggedRectData jaggedRect = CreateNewJaggedRectData();
            
            switch (side)
            {
                case BoxSide.Top:
                    jaggedRect.TopSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Bottom:
                    jaggedRect.BottomSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Left:
                    jaggedRect.LeftSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Right:
                    jaggedRect.RightSide.CopyFrom(jaggedLine);
                    break;
            }
            shape.SetData(jaggedRect);
            return shape;
        }

        private static ShapeJaggedRectangle CreateJaggedRectangle(RectangleF rBox,
            JaggedLineData jaggedLine, double splitPosition, BoxSide side)
        {
            ShapeJaggedRectangle shape = new ShapeJaggedRectangle();
            JaggedRectData jaggedRect = CreateNewJaggedRectData();
            // The body box is the cut-out portion of the original box, not the whole box as in the
            // overload above.
            RectangleF rShape = ConstructResultingRectangle(rBox, splitPosition, side);
            shape.BodyBox = rShape;
            
            switch (side)
            {
                case BoxSide.Top:
                    jaggedRect.TopSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Bottom:
                    jaggedRect.BottomSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Left:
                    jaggedRect.LeftSide.CopyFrom(jaggedLine);
                    break;
                case BoxSide.Right:
                    jaggedRect.RightSide.CopyFrom(jaggedLine);
                    break;
            }
            
            shape.SetData(jaggedRect);
            return shape;
        }

        /// <summary>
        /// The nested object initializers set PatternType on the side objects the new
        /// JaggedRectData already holds, rather than assigning new side objects.
        /// </summary>
        private static JaggedRectData CreateNewJaggedRectData()
        {
            return new JaggedRectData
            {
                LeftSide = {PatternType = JaggedEdgeType.Random},
                TopSide = {PatternType = JaggedEdgeType.Random},
                RightSide = {PatternType = JaggedEdgeType.Random},
                BottomSide = {PatternType = JaggedEdgeType.Random}
            };
        }

        /// <summary>
        /// The side names the jagged edge of the piece, so Bottom keeps the part before the split
        /// and Top the part after it. Example with box (0,0,200,100) and 0.25: Bottom gives
        /// (0,0,200,25), Top gives (0,25,200,75), Right gives (0,0,50,100) and Left gives
        /// (50,0,150,100). Any other side falls into the Left case.
        /// </summary>
        private static RectangleF ConstructResultingRectangle(RectangleF rBox, double splitPosition, BoxSide side)
        {
            RectangleF rChosenPart;
            double xBox = rBox.Width;
            double yBox = rBox.Height;
            double splitDistance;
            
            switch (side)
            {
                case BoxSide.Bottom:
                    splitDistance = yBox * splitPosition;
                    rChosenPart = new RectangleF(rBox.X, rBox.Y, (float)xBox, (float)(splitDistance));
                    break;
                case BoxSide.Top:
                    splitDistance = yBox * splitPosition;
                    rChosenPart = new RectangleF(rBox.X, (float)(rBox.Y + splitDistance), (float)xBox, (float)(yBox - splitDistance));
                    break;
                case BoxSide.Right:
                    splitDistance = xBox * splitPosition;
                    rChosenPart = new RectangleF(rBox.X, rBox.Y, (float)(splitDistance), (float)(yBox));
                    break;
                case BoxSide.Left:
                default:
                    splitDistance = xBox * splitPosition;
                    rChosenPart = new RectangleF((float)(rBox.X + splitDistance), rBox.Y, (float)(xBox - splitDistance), (float)yBox);
                    break;
            }
            return rChosenPart;
        }

        /// <summary>
        /// After the plain style copy, image-based fills are adjusted so their picture stays where
        /// it appeared on the original. UpdateResource runs last so the piece reflects the final
        /// fill settings.
        /// </summary>
        private static void CopyStylesToResultingShape(IShape originalShape, ShapeJaggedRectangle newShape)
        {
            if (originalShape != null && newShape != null)
            {
                newShape.StyleSettings.CopyFrom(originalShape.StyleSettings);
                
                // For an image shape, its picture is always re-embedded as the piece's image fill,
                // whatever the original fill type is.
                if (originalShape is ShapeImage)
                {
                    UpdateImageFillForNewShape(originalShape as ShapeImage, newShape);
                }
                else
                {
                    switch (originalShape.StyleSettings.FillSettings.FillType)
                    {
                        case FillType.Image:
                            UpdateImageFillForNewShape(originalShape.BodyBox, originalShape.StyleSettings.FillSettings.EmbeddedImage, newShape);
                            break;
                        case FillType.FillWithCurrentShape:
                            UpdateFillWithCurrentImageForNewShape(originalShape.Center,
                                originalShape.StyleSettings.FillSettings.FillWithCurrentImageSettings, newShape);
                            break;
                    }
                }
                newShape.UpdateResource();
            }
        }
        
        /// <summary>
        /// The bitmap from CloneStretchedImage is serialised to bytes and embedded under the
        /// original file name, and the using block disposes it afterwards. The offset then anchors
        /// the image at the original box's corner. For example, original X of 100 and piece X of
        /// 150 give an offset X of -50.
        /// </summary>
        private static void UpdateImageFillForNewShape(ShapeImage originalShape, ShapeJaggedRectangle newShape)
        {
            if (originalShape != null && newShape != null)
            {
                RectangleF rOriginalBox = originalShape.BodyBox;
                RectangleF rShapeBox = newShape.Extent;

                using (Bitmap image = ShapeHelper.CloneStretchedImage(originalShape))
                {
                    string strFileName = originalShape.StyleSettings.FillSettings.EmbeddedImage.FileName;
                    byte[] imageData = UtilImage.SaveImageToBytes(image);
                    newShape.UpdateImageData(strFileName, imageData);
                }

                newShape.StyleSettings.FillSettings.FillType = FillType.Image;
                newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Align = AlignType.TopLeft;
                newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Offset.X = -rShapeBox.X + rOriginalBox.X;
                newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Offset.Y = -rShapeBox.Y + rOriginalBox.Y;
            }
        }

        /// <summary>
        /// Only a Stretch fill aligned TopLeft with Normal or NoScale stretch is adjusted; other
        /// fills keep the copied settings. The += adds the position shift onto the offset already
        /// copied from the original.
        /// </summary>
        private static void UpdateImageFillForNewShape(RectangleF rOriginalBox, EmbeddedImage originalSettings, ShapeJaggedRectangle newShape)
        {
            if ((originalSettings != null) && (originalSettings.ImageFillType == ImageFillType.Stretch)
                && (originalSettings.StretchSettings.Align == AlignType.TopLeft) && (newShape != null))
            {
                ImageStretchType stretchType = originalSettings.StretchSettings.StretchType;
                if (stretchType == ImageStretchType.Normal || stretchType == ImageStretchType.NoScale)
                {
                    RectangleF rShapeBox = newShape.Extent;
                    newShape.StyleSettings.FillSettings.FillType = FillType.Image;
                    newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Align = AlignType.TopLeft;
                    newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Offset.X += -rShapeBox.X + rOriginalBox.X;
                    newShape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.Offset.Y += -rShapeBox.Y + rOriginalBox.Y;
                }
            }
        }

        /// <summary>
        /// Moves the focus by the distance between the two centers divided by the zoom factor. For
        /// example, ZoomFactor 200 gives a factor of 2, so a piece center 40 units to the right of
        /// the original center shifts FocusX by 20.
        /// </summary>
        private static void UpdateFillWithCurrentImageForNewShape(PointF originalShapeCenter, 
            FillWithCurrentImageSettings originalSettings, ShapeJaggedRectangle newShape)
        {
            if (originalSettings != null && newShape != null)
            {
                PointF center = newShape.Center;
                FillWithCurrentImageSettings setting = new FillWithCurrentImageSettings();
                setting.CopyFrom(originalSettings);
                double factor = originalSettings.ZoomFactor / 100;
                setting.FocusX = (center.X - originalShapeCenter.X) / factor + originalSettings.FocusX;
                setting.FocusY = (center.Y - originalShapeCenter.Y) / factor + originalSettings.FocusY;
                newShape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(setting);
            }
        }

        /// <summary>
        /// Rotates the piece's center about the original shape's center by the given degrees,
        /// translates the body box by the resulting shift, then gives the piece the same rotation.
        /// </summary>
        private static void ApplyRotationForResultingShape(IShape originalShape, IShape newShape, double rotation)
        {
            if (originalShape != null && newShape != null)
            {
                PointF ptOriginal = originalShape.Center;
                PointF ptNewShape = newShape.Center;
                double xCoor = ptNewShape.X;
                double yCoor = ptNewShape.Y;
                UtilGraphic.RotatePointInDegree(ptOriginal, ref xCoor, ref yCoor, rotation);
                RectangleF rNewShape = newShape.BodyBox;
                UtilGraphic.TranslateRectangle(ref rNewShape, (float)(xCoor - ptNewShape.X), (float)(yCoor - ptNewShape.Y));
                newShape.BodyBox = rNewShape;
                newShape.Rotation = rotation;
            }
        }
    }
}
