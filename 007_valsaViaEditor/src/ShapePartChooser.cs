/*
 * Hit-tests a point in image coordinates against a shape's control points and its body frame. The
 * tolerance is the configured control-point size converted from a view distance to an image
 * distance, so the grab area keeps the same size on screen at any zoom. For a rotated shape, the
 * point is turned back by the shape's rotation around the shape center, and the comparison is done
 * in the shape's unrotated frame. For other shapes, coordinates are compared directly. Init must
 * supply the image-space converter before any hit test runs.
 */
using System.Drawing;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class ShapePartChooser
    {
        /// <summary>
        /// Enumerated in order, and the first selectable point inside the buffer is returned, so
        /// earlier points win when several overlap.
        /// </summary>
        private ControlPointManager _controlPointManager;
        /// <summary>
        /// Null until Init runs, and every hit test dereferences it to size the buffer.
        /// </summary>
        private IImageSpaceConverter _imageSpaceConverter;
        /// <summary>
        /// A single transformer that each rotated test re-initialises before use.
        /// </summary>
        private SimpleTransformer _transformer;
        
        public ShapePartChooser(ControlPointManager controlPointManager)
        {
            _controlPointManager = controlPointManager;
            _transformer = new SimpleTransformer();
        }

        public void Init(IImageSpaceConverter imageSpaceConverter)
        {
            _imageSpaceConverter = imageSpaceConverter;
        }

        public ControlPoint ChooseControlPointAt(IShape shape, float xImage, float yImage)
        {
            ControlPoint cp = null;
            if (_controlPointManager.ControlPoints == null)
            {
                return null;
            }
            
            float buffer = Settings.GetInstance().ControlPointSize;
            // Adding 0.5 before the int cast rounds a positive distance to the nearest whole unit.
            // For example, a converted 3.6 becomes 4 and 3.4 becomes 3.
            buffer = (int)(_imageSpaceConverter.DistanceViewToImage(buffer) + 0.5);
            if (shape.InRotation)
            {
                cp = ChooseControlPointWithRotation(shape, xImage, yImage, buffer);
            }
            else
            {
                cp = ChooseControlPointWithoutRotation(shape, xImage, yImage, buffer);
            }
            return cp;
        }

        public bool HitTestBodyFrame(IShape shape, float xImage, float yImage)
        {
            float buffer;
            bool retVal = false;
            if (shape == null || (!shape.HasBodyBox))
            {
                return false;
            }
            buffer = Settings.GetInstance().ControlPointSize;
            buffer = (int)(_imageSpaceConverter.DistanceViewToImage(buffer) + 0.5);
            if (shape.InRotation)
            {
                retVal = HitTestBodyFrameWithRotation(shape, xImage, yImage, buffer);
            }
            else
            {
                retVal = HitTestBodyFrameWithoutRotation(shape, xImage, yImage, buffer);
            }
            return retVal;
        }

        public bool HitTestBodyFrame(RectangleF r, float xImage, float yImage)
        {
            float buffer = Settings.GetInstance().ControlPointSize;
            buffer = (int)(_imageSpaceConverter.DistanceViewToImage(buffer) + 0.5);
            // This overload applies no rotation; the rectangle is tested exactly as given.
            return HitTester.HitTestFrame(r, new PointF(xImage, yImage), buffer);
        }
        
        private ControlPoint ChooseControlPointWithRotation(IShape shape, float xImage, float yImage, float buffer)
        {
            ControlPoint retPoint = null;
            float xPoint, yPoint;
            
            PointF ptShapeCenter = shape.Center;
            PointF ptTransformedTouchingPoint = new PointF(xImage, yImage);
            
            // The negated rotation undoes the shape's rotation, so the touch point lands where it
            // would lie on the unrotated shape.
            _transformer.Init(-shape.Rotation, ptShapeCenter.X, ptShapeCenter.Y);
            _transformer.TransformPointAroundCenter(ref ptTransformedTouchingPoint);
            
            foreach (ControlPoint controlPoint in _controlPointManager)
            {
                if (IsControlPointSelectable(controlPoint, shape))
                {
                    xPoint = controlPoint.X;
                    yPoint = controlPoint.Y;
                    // Expresses the control point relative to the shape center, the frame in which
                    // the transformed touch point is compared.
                    UtilGraphic.RelateToPoint(ref xPoint, ref yPoint, ptShapeCenter);
                    if (UtilGraphic.IsPointWithinBuffer(xPoint, yPoint, buffer, ptTransformedTouchingPoint.X, ptTransformedTouchingPoint.Y))
                    {
                        retPoint = controlPoint;
                        break;
                    }
                }
            }
            return retPoint;
        }
        
        /// <summary>
        /// Takes a buffer the caller has already computed and applies no rotation, so it suits only
        /// shapes that are not rotated.
        /// </summary>
        public ControlPoint ChooseControlPointWithoutRotation(IShape shape, float xImage, float yImage, float buffer)
        {
            ControlPoint retPoint = null;
            foreach (ControlPoint cp in _controlPointManager)
            {
                if (IsControlPointSelectable(cp, shape)
                    && UtilGraphic.IsPointWithinBuffer(cp.X, cp.Y, buffer, xImage, yImage))
                {
                    retPoint = cp;
                    break;
                }
            }
            return retPoint;
        }

        private bool HitTestBodyFrameWithRotation(IShape shape, float xImage, float yImage, float buffer)
        {
            PointF ptShapeCenter = shape.Center;
            PointF ptTransformedTouchingPoint = new PointF(xImage, yImage);
            
            _transformer.Init(-shape.Rotation, ptShapeCenter.X, ptShapeCenter.Y);
            _transformer.TransformPointAroundCenter(ref ptTransformedTouchingPoint);
            
            RectangleF rBody = shape.BodyBox;
            // The body box is made relative to the center in the same way as the control points,
            // to match the transformed touch point.
            UtilGraphic.RelateToPoint(ref rBody, ptShapeCenter);
            return HitTester.HitTestFrame(rBody, ptTransformedTouchingPoint, buffer);
        }

        private bool HitTestBodyFrameWithoutRotation(IShape shape, float xImage, float yImage, float buffer)
        {
            return HitTester.HitTestFrame(shape.BodyBox, new PointF(xImage, yImage), buffer);
        }

        private bool IsControlPointSelectable(ControlPoint controlPoint, IShape shape)
        {
            if (controlPoint == null || shape == null)
            {
                return false;
            }

            // The start point of a linear dimension can be picked only when the dimension has a
            // witness line; otherwise it is skipped and the search continues with the next point.
            ShapeLinearDimension linearDimension = shape as ShapeLinearDimension;
            if (linearDimension != null && controlPoint.Type == ControlPointType.StartPoint &&
                !linearDimension.HasWitnessLine)
            {
                return false;
            }

            return true;
        }
    }
}
