/*
 * Builds stamp shapes for number and letter stamps from StampSettings. CreateShapeFromData turns
 * the stamp type, size and rotation into a shape whose body box is centered on the origin.
 * CheckStampShape and UpdateShapeWithProperties store such a shape, with its configured
 * properties, in the settings. The Generate methods clone that stored shape and set its text,
 * while the Create…At methods build a fresh shape on each call, and the …At variants center the
 * result on the given point.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using IShape = valsaVia.Interface.IShape;

namespace valsaVia.Editor
{
    public class StampHelper
    {
        /// <summary>
        /// Builds a shape only when none is stored; a stored shape is kept even if the settings
        /// changed. The effect resource is refreshed in both cases.
        /// </summary>
        public static void CheckStampShape(StampSettings data)
        {
            if (data == null)
            {
                return;
            }

            if (data.Shape == null)
            {
                data.Shape = CreateShapeFromData(data);
                ShapeHelper.ConfigShapeProperties(data.Shape, data.ShapeProperties);
            }

            data.Shape.UpdateShapeEffectResource(ShapeSettingsType.All);
        }

        /// <summary>
        /// The body box is centered on the origin; UpdateShapeBodyBox moves the oval there.
        /// </summary>
        public static IShape CreateDefaultStampShape(double width, double height, double rotation)
        {
            IShape shape = new ShapeOval();
            UpdateShapeBodyBox(shape, width, height);
            shape.Rotation = rotation;
            return shape;
        }

        /// <summary>
        /// An unrotated 36 by 36 oval.
        /// </summary>
        public static IShape CreateDefaultStampShape()
        {
            return CreateDefaultStampShape(
                    36,
                    36,
                    0);
        }

        public static IShape CreateShapeFromData(StampSettings data)
        {
            IShape shape = null;
            if (data == null)
            {
                return null;
            }

            // Square and RoundCornerSquare share the rectangle shape and differ only in rounding.
            switch (data.ShapeType)
            {
                case StampShapeType.Square:
                case StampShapeType.RoundCornerSquare:
                    shape = new ShapeRectangle();
                    SetRoundCorner(shape, data.ShapeType);
                    break;
                case StampShapeType.Diamond:
                    shape = new ShapeDiamond();
                    break;
                case StampShapeType.Oval:
                    shape = new ShapeOval();
                    break;
                // Other types clone the stored shape, so a custom shape survives resizing; an oval
                // is used when nothing is stored.
                default:
                    if (data.Shape == null)
                    {
                        shape = new ShapeOval();
                    }
                    else
                    {
                        shape = data.Shape.Clone() as IShape;
                    }
                    break;
            }
            // Every branch is resized to the settings' width and height around the origin, then
            // given the settings' rotation.
            UpdateShapeBodyBox(shape, data.Width, data.Height);
            shape.Rotation = data.Rotation;
            
            return shape;
        }

        /// <summary>
        /// A new shape per call. Properties, text and resources are set before centering, so
        /// centering works on the final shape.
        /// </summary>
        public static IShape CreateNumberStampShapeAt(NumberStampSettings data, string numberValue, float x, float y)
        {
            IShape retShape = CreateShapeFromData(data);
            if (retShape != null)
            {
                ShapeHelper.ConfigShapeProperties(retShape, data.ShapeProperties);
                retShape.BlockText.Text = numberValue;
                retShape.UpdateResource();
                retShape.UpdateShapeEffectResource(ShapeSettingsType.All);
                UtilShape.CenterShapeAt(retShape, x, y);
            }
            return retShape;
        }

        public static IShape CreateLetterStampShapeAt(LetterStampSettings data, char charValue, float x, float y)
        {
            IShape retShape = CreateShapeFromData(data);
            if (retShape != null)
            {
                ShapeHelper.ConfigShapeProperties(retShape, data.ShapeProperties);
                retShape.BlockText.Text = charValue.ToString();
                retShape.UpdateResource();
                retShape.UpdateShapeEffectResource(ShapeSettingsType.All);
                UtilShape.CenterShapeAt(retShape, x, y);
            }
            return retShape;
        }

        /// <summary>
        /// Moves the shape so its old body-box center lands on the new box's center, the origin,
        /// then applies the new box. Example: width 36 and height 20 give (-18,-10,36,20), and a
        /// shape centered at (50,50) is translated by (-50,-50).
        /// </summary>
        public static void UpdateShapeBodyBox(IShape shape, double width, double height)
        {
            RectangleF rNew = CalcBodyBox(width, height);
            RectangleF rOld = UtilShape.CalcShapeBodyBox(shape);
            PointF ptNewCenter = UtilGraphic.CalcRectangleFCenter(rNew);
            PointF ptOldCenter = UtilGraphic.CalcRectangleFCenter(rOld);
            shape.TranslateShape(ptNewCenter.X - ptOldCenter.X, ptNewCenter.Y - ptOldCenter.Y);
            ShapeDataUpdater.UpdateShapeWithBodyBox(shape, rNew);
        }

        /// <summary>
        /// Returns null when nothing is stored. The stored template is cloned, so it keeps its own
        /// text.
        /// </summary>
        public static IShape GenerateNumberStampShape(StampSettings data, int numberValue)
        {
            if (data == null || data.Shape == null)
            {
                return null;
            }
            IShape shape = data.Shape.Clone() as IShape;
            string text = UtilConverter.ToString(numberValue);
            shape.BlockText.Text = text;
            return shape;
        }

        /// <summary>
        /// The generated shape is centered on the given point.
        /// </summary>
        public static IShape GenerateNumberStampShapeAt(StampSettings data, int numberValue, double x, double y)
        {
            IShape shape = GenerateNumberStampShape(data, numberValue);
            ShapeHelper.CenterShapeAt(shape, (float)x, (float)y);
            return shape;
        }

        public static IShape GenerateLetterStampShape(StampSettings data, char letter)
        {
            if (data == null || data.Shape == null)
            {
                return null;
            }
            IShape shape = data.Shape.Clone() as IShape;
            string text = letter.ToString();
            shape.BlockText.Text = text;
            return shape;
        }

        public static IShape GenerateLetterStampShapeAt(StampSettings data, char letter, double x, double y)
        {
            IShape shape = GenerateLetterStampShape(data, letter);
            ShapeHelper.CenterShapeAt(shape, (float)x, (float)y);
            return shape;
        }

        /// <summary>
        /// Unlike CheckStampShape, this always replaces the stored shape. CheckStampShape then
        /// finds that shape present and only refreshes its effect resource.
        /// </summary>
        public static void UpdateShapeWithProperties(StampSettings data)
        {
            if (data != null)
            {
                data.Shape = CreateShapeFromData(data);
                ShapeHelper.ConfigShapeProperties(data.Shape, data.ShapeProperties);
                CheckStampShape(data);
            }
        }

        /// <summary>
        /// Only Square and RoundCornerSquare change the rounding; other stamp types leave it as it
        /// is.
        /// </summary>
        public static void SetRoundCorner(IShape shape, StampShapeType stampShapeType)
        {
            ShapeRectangle shapeRect = shape as ShapeRectangle;
            // Rounding is applied only to plain rectangles (Type Rectangle).
            if (shapeRect == null || shapeRect.Type != ShapeType.Rectangle)
            {
                return;
            }
            switch (stampShapeType)
            {
                case StampShapeType.Square:
                    shapeRect.IsRounded = false;
                    break;
                case StampShapeType.RoundCornerSquare:
                    shapeRect.IsRounded = true;
                    shapeRect.RoundCornerRadius = Constants.DefaultCornerRadius;
                    break;
            }
        }

        /// <summary>
        /// Half the size on each side of the origin, e.g. 36 by 20 gives (-18,-10,36,20).
        /// </summary>
        private static RectangleF CalcBodyBox(double width, double height)
        {
            double xHalf, yHalf;
            xHalf = width / 2;
            yHalf = height / 2;
            return new RectangleF((float)(-xHalf), (float)(-yHalf), (float)width, (float)height);
        }
    }
}
