/*
 * Static helpers that measure, place, scale and draw IShape objects, and that move default style
 * settings between shapes and a DrawingSettings object. Bounds come from a shape's Extent or
 * BodyBox, widened to the axis-aligned bounds of the rotated rectangle when the shape is
 * InRotation. The DrawShape overloads lead into one that picks a fit zoom with
 * DetermineZoomFactor, builds an ImageSpaceConverter, translates the shape so its center lands on
 * the view center, then calls shape.Draw, so the shape's position changes as a side effect.
 * UpdateShapeWithDefaultSettings pushes settings onto a shape and CollectDefaultSettinsFromShape
 * pulls them back, each switching on ShapeType for type-specific parts.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Curve;

namespace valsaVia.Render
{
    public class UtilShape
    {
        // 创建Shape图片
        public static Bitmap CreateShapeImage(IShape shape, int wImage, int hImage, Color crBackground)
        {
            // Non-positive sizes return null before any Bitmap is allocated, so callers must
            // handle a null image.
            if (wImage <= 0 || hImage <= 0)
            {
                return null;
            }

            // The caller owns the returned Bitmap and is responsible for disposing it.
            Bitmap img = new Bitmap(wImage, hImage);
            // 准备背景色
            UtilDrawing.ClearImage(img, crBackground);

            // 画Shape
            UtilShape.DrawShapeOnImage(img, wImage, hImage, shape);

            return img;
        }

        // 移动Shape, 使其中心移动到坐标(x, y)
        public static void CenterShapeAt(IShape shape, float x, float y)
        {
            if (shape == null)
            {
                return;
            }

            // The center comes from the unrotated Extent, not from the rotated bounds; e.g. Extent
            // (10, 20, 40, 60) has center (30, 50), so centering at (100, 100) translates by (70,
            // 50).
            RectangleF r = shape.Extent;
            float cx = (r.Left + r.Right) / 2;
            float cy = (r.Top + r.Bottom) / 2;
            float dx = x - cx;
            float dy = y - cy;

            shape.TranslateShape(dx, dy);
        }

        // 将Shape移动到指定的位置
        public static void MoveShapeTo(IShape shape, float x, float y)
        {
            if (shape == null)
            {
                return;
            }

            float dx, dy;

            // Uses the rotated body-box bounds from CalcShapeBodyBox, so for a rotated shape it is
            // the visible top-left of the body, not of Extent, that lands on (x, y); e.g. bounds
            // starting at (5, 8) moved to (0, 0) translate by (-5, -8).
            RectangleF r = CalcShapeBodyBox(shape);
            dx = x - r.Left;
            dy = y - r.Top;

            shape.TranslateShape(dx, dy);
        }

        // 计算Shape的包围盒
        public static RectangleF CalcShapeExtents(IShape shape)
        {
            RectangleF r;

            // The shape must not be null. Rotation is in degrees and is converted inside
            // CalcRectangleExtent; a shape that is not rotated returns Extent unchanged.
            if (shape.InRotation)
            {
                r = CalcRectangleExtent(shape.Extent, shape.Rotation);
            }
            else
            {
                r = shape.Extent;
            }
            return r;
        }

        // 计算Shapes的包围盒
        public static RectangleF CalcShapesExtents(List<IShape> shapes)
        {
            // A null or empty list returns an all-zero rectangle at the origin; otherwise the
            // union is seeded from the first shape, so the origin is not pulled into the result.
            RectangleF r = new RectangleF();

            int nCount = (shapes == null) ? 0 : shapes.Count;
            if (nCount <= 0)
            {
                return r;
            }

            r = CalcShapeExtents(shapes[0]);
            for (int i = 1; i < nCount; i++)
            {
                RectangleF temp = CalcShapeExtents(shapes[i]);
                r = UtilGraphic.UnionRectangle(r, temp);
            }

            return r;
        }

        // 计算Shape中body的包围盒
        public static RectangleF CalcShapeBodyBox(IShape shape)
        {
            RectangleF r;
            // Same rule as CalcShapeExtents but for BodyBox; unlike CalcBodyBoxExtentsWithRotation
            // it does not fall back to Extent when the shape has no body box, and it does not pass
            // Center to the rotation.
            if (shape.InRotation)
            {
                r = CalcRectangleExtent(shape.BodyBox, shape.Rotation);
            }
            else
            {
                r = shape.BodyBox;
            }
            return r;
        }

        // 计算多个Shapes的最大Shadow Offset
        public static void CalcMaxShadowOffsetForShapes(List<IShape> shapes, out double xOffset, out double yOffset)
        {
            // Offsets start at zero, so the results are never negative and a null or empty list
            // yields (0, 0).
            xOffset = 0;
            yOffset = 0;

            if (shapes == null)
            {
                return;
            }

            double dx, dy;
            foreach (IShape shape in shapes)
            {
                // 计算实际上应该考虑多少Shadow Offset
                ShadowDrawer.CalcShapeShadowOffset(shape, out dx, out dy);
                // The X and Y maxima are taken separately on absolute values, so shadows (-5, 2)
                // and (3, -7) give (5, 7), and the two values may come from different shapes.
                dx = Math.Abs(dx);
                dy = Math.Abs(dy);
                if (dx > xOffset)
                {
                    xOffset = dx;
                }
                if (dy > yOffset)
                {
                    yOffset = dy;
                }
            }
        }

        // 计算Shape会使用的ShadowOffset
        public static void CalcMaxShadowOffsetForShape(IShape shape, out double xOffset, out double yOffset)
        {
            xOffset = 0;
            yOffset = 0;

            if (shape == null)
            {
                return;
            }

            double dx, dy;
            // 计算实际上应该考虑多少Shadow Offset
            ShadowDrawer.CalcShapeShadowOffset(shape, out dx, out dy);
            // Because both offsets start at zero, the comparisons below just leave the absolute
            // shadow offset; e.g. (-4, 6) becomes (4, 6).
            dx = Math.Abs(dx);
            dy = Math.Abs(dy);
            if (dx > xOffset)
            {
                xOffset = dx;
            }
            if (dy > yOffset)
            {
                yOffset = dy;
            }
        }

        // 显示Shape, Shape会自动动态缩放以内切viewWidth/viewHeight, 但不会超过maxZoomFactor
        // 实际是让Shape的外接矩形内切viewWidth/viewHeight
        // 画出来的Shape会自动被移动到视野的中心区域
        public static void DrawShape(Graphics g, int viewWidth, int viewHeight, IShape shape, float maxZoomFactor)
        {
            // Draws into a view anchored at (0, 0).
            DrawShape(g, 0, 0, viewWidth, viewHeight, shape, maxZoomFactor);
        }

        // 根据margin显示Shape, Shape会自动动态缩放以内切(viewWidth-微调)/(viewHeight-微调), 但不会超过maxZoomFactor
        public static void DrawShape(Graphics g, Rectangle r, Margin margin, IShape shape, float maxZoomFactor)
        {
            // The inner area is the rectangle less its margins, truncated to int; e.g. r (0, 0,
            // 200, 100) with 10 on every side gives origin (10, 10) and size 180 x 80. Margins
            // larger than the rectangle give a non-positive size, and then nothing is drawn.
            float x = r.X + margin.Left;
            float y = r.Y + margin.Top;
            float viewWidth = r.Width - margin.Left - margin.Right;
            float viewHeight = r.Height - margin.Top - margin.Bottom;

            DrawShape(g, (int)x, (int)y, (int)viewWidth, (int)viewHeight, shape, maxZoomFactor);
        }

        // 显示Shape, Shape会自动动态缩放以内切viewWidth/viewHeight, 但不会超过maxZoomFactor
        // 实际是让Shape的外接矩形内切viewWidth/viewHeight
        // 画出来的Shape会自动被移动到视野的中心区域去
        public static void DrawShape(Graphics g, int x, int y, int viewWidth, int viewHeight, IShape shape, float maxZoomFactor)
        {
            // Nothing is drawn for a null Graphics or shape, a non-positive view size, or a shape
            // whose extents are zero in both directions.
            if (g == null || shape == null || viewWidth <= 0 || viewHeight <= 0)
            {
                return;
            }

            RectangleF r = CalcShapeExtents(shape);
            if (viewWidth <= 0 || viewHeight <= 0)
            {
                return;
            }
            if (r.Width <= 0f && r.Height <= 0f)
            {
                return;
            }

            // DetermineZoomFactor fits the rotated extents inside the view; e.g. a 200 x 100 view
            // with 50 x 50 extents gives 100 / 50 = 2, reduced to maxZoomFactor when that is
            // positive and smaller. A negative result means no fit, so drawing stops.
            float zoomFactor = (float)DetermineZoomFactor(viewWidth, viewHeight, r, maxZoomFactor);
            if (zoomFactor <= 0f)
            {
                return;
            }

            // The converter maps between view and image space for this view size and zoom; the
            // view center, offset by (x, y) and halved with integer division, is turned into image
            // coordinates.
            ImageSpaceConverter converter = new ImageSpaceConverter(viewWidth, viewHeight);
            converter.ZoomFactor = zoomFactor;
            float fCenterX, fCenterY;

            converter.ViewToImage(x + viewWidth / 2, y + viewHeight / 2, out fCenterX, out fCenterY);
            // The shape itself is translated here, so the caller's shape keeps its new position
            // after drawing.
            CenterShapeAt(shape, fCenterX, fCenterY);

            shape.Draw(g, converter);
        }

        // 使用指定的ZoomFactor显示Shape
        public static void DrawShapeWithZoomFactor(Graphics g, int x, int y, int viewWidth, int viewHeight, IShape shape, float zoomFactor)
        {
            // Follows the same path as DrawShape, except that the given zoomFactor is used as is:
            // it is neither capped nor checked for zero or negative values.
            if (g == null || shape == null || viewWidth <= 0 || viewHeight <= 0)
            {
                return;
            }

            RectangleF r = CalcShapeExtents(shape);
            if (viewWidth <= 0 || viewHeight <= 0)
            {
                return;
            }
            if (r.Width <= 0f && r.Height <= 0f)
            {
                return;
            }

            ImageSpaceConverter converter = new ImageSpaceConverter(viewWidth, viewHeight);
            converter.ZoomFactor = zoomFactor;
            float fCenterX, fCenterY;

            converter.ViewToImage(x + viewWidth / 2, y + viewHeight / 2, out fCenterX, out fCenterY);
            CenterShapeAt(shape, fCenterX, fCenterY);

            shape.Draw(g, converter);
        }

        // 在Image上画Shape, Shape会自动缩放以及移动到图片的中心位置
        public static void DrawShapeOnImage(Image img, int wImage, int hImage, IShape shape)
        {
            if (img == null || shape == null)
            {
                return;
            }

            // The Graphics is disposed when drawing ends. A maxZoomFactor of 0 means
            // DetermineZoomFactor applies no cap, so the shape is scaled to fill the image.
            using (Graphics g = Graphics.FromImage(img))
            {
                UtilDrawing.SetHighQualityForGraphics(g);
                UtilShape.DrawShape(g, wImage, hImage, shape, 0f);
            }
        }

        // 更新Shape的属性
        public static void UpdateShapeWithDefaultSettings(IShape shape, DrawingSettings settings)
        {
            if (shape == null || settings == null)
            {
                return;
            }

            // 更新基本的Shape默认属性, StyleSettings and BlockText
            if (settings.UseDefaultShapeSettings)
            {
                // With UseDefaultShapeSettings, the whole style and the block text are replaced;
                // otherwise only font size, name and color, line color, fill color and effects
                // change, while other style parts and BlockText keep their values.
                shape.StyleSettings.CopyFrom(settings.DefaultShapeSettings);
                shape.BlockText.CopyFrom(settings.BlockText);
            }
            else
            {
                shape.StyleSettings.FontSettings.Size = settings.FontSize;
                shape.StyleSettings.FontSettings.Name = settings.FontName;
                shape.StyleSettings.FontSettings.Color.CopyFrom(settings.FontColor);
                shape.StyleSettings.LineSettings.Color.CopyFrom(settings.LineColor);
                shape.StyleSettings.FillSettings.Color.CopyFrom(settings.FillColor);
                shape.StyleSettings.EffectSettings.CopyFrom(settings.EffectSettings);
            }

            // 根据Shape更新特殊的属性
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.LinearDimension:
                    // Each case casts the shape and the matching default settings to concrete
                    // types, so a shape whose Type does not match its class, or settings of
                    // another class, throws InvalidCastException; other shape types get only the
                    // common settings.
                    UpdateLinearDimensionWithDefaultSettings((ShapeLinearDimension)shape, (ExtendedLinearDimensionSettings)settings.DefaultLinearDimensionSettings);
                    break;
                case ShapeType.LeaderLine:
                    ShapeDataSettingsHelper.ConfigShapeLeaderLine((ShapeLeaderLine)shape, (LeaderLineSettings)settings.DefaultLeaderLineSettings);
                    break;
                case ShapeType.JaggedRect:
                    UpdateJaggedRectangleWithDefaultSettings((ShapeJaggedRectangle)shape, (JaggedRectData)settings.DefaultJaggedRectSettings);
                    break;
                default:
                    break;
            }
        }

        // 从Shape中收集设置
        public static void CollectDefaultSettinsFromShape(DrawingSettings settings, IShape shape)
        {
            if (settings == null || shape == null)
            {
                return;
            }

            // 收集基本的Shape默认属性, StyleSettings and BlockText
            settings.UpdateDefaultShapeSettingsWith(shape.StyleSettings, shape.BlockText);

            // 根据Shape收集特殊属性
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.LinearDimension:
                    // Mirrors UpdateShapeWithDefaultSettings: common style and block text are
                    // always collected, then the type-specific part is copied into the matching
                    // default settings object.
                    CollectSettingsFromLinearDimension((ExtendedLinearDimensionSettings)settings.DefaultLinearDimensionSettings, (ShapeLinearDimension)shape);
                    break;
                case ShapeType.LeaderLine:
                    CollectSettingsFromLeaderLine((LeaderLineSettings)settings.DefaultLeaderLineSettings, (ShapeLeaderLine)shape);
                    break;
                case ShapeType.JaggedRect:
                    CollectSettingsFromJaggedRectangle((JaggedRectData)settings.DefaultJaggedRectSettings, (ShapeJaggedRectangle)shape);
                    break;
                default:
                    break;
            }
        }

        // 取得真正的线宽
        public static double GetActualLineWidth(OutlineSettings lineSettings)
        {
            double dThickness = 0;
            if (lineSettings == null)
            {
                return 0;
            }

            // A null settings object or an outline type of None counts as zero width, whatever
            // Thickness holds.
            if (lineSettings.OutlineType != OutlineType.None)
            {
                dThickness = lineSettings.Thickness;
            }
            return dThickness;
        }

        // 计算图像的比例缩放因子
        // shapeBoxSize: 图像会显示为多大的拉伸, 当使用Stretch模式时
        // imageSize: 图像的实际尺寸
        public static double CalcImageActualZoomFactor(StretchSettings settings, SizeF shapeBoxSize, Size imageSize)
        {
            double zoomFactor = 1.0f;

            switch (settings.StretchType)
            {
                case ImageStretchType.Stretch:
                    // Stretch fits the image's longer side to the same side of the box; e.g. a 400
                    // x 200 image in a 100 x 80 box gives 100 / 400 = 0.25, while a 200 x 400
                    // image gives 80 / 400 = 0.2. Equal sides use the height.
                    if (imageSize.Width <= 0 && imageSize.Height <= 0)
                    {
                        zoomFactor = 1f;
                    }
                    else
                    {
                        if (imageSize.Width > imageSize.Height)
                        {
                            zoomFactor = shapeBoxSize.Width / imageSize.Width;
                        }
                        else
                        {
                            zoomFactor = shapeBoxSize.Height / imageSize.Height;
                        }
                    }
                    break;
                case ImageStretchType.UserDefined:
                    // ZoomFactor is a percentage, so 150 becomes 1.5.
                    zoomFactor = settings.ZoomFactor / 100.0;
                    break;
                default:
                    // Any other stretch type keeps the image at its natural size.
                    zoomFactor = 1f;
                    break;
            }

            // 保证>=0
            if (zoomFactor <= 0)
            {
                // Any non-positive result, such as one from a zero box side or a user value of 0,
                // falls back to 1.
                zoomFactor = 1;
            }

            return zoomFactor;
        }

        // 垂直翻转
        public static void YFlipPrimaryBasePosition(ref PrimaryBasePosition data)
        {
            // Left becomes Right, and every other value, including Right, becomes Left.
            PrimaryBasePosition pbp = (PrimaryBasePosition)data;
            switch (pbp)
            {
                case PrimaryBasePosition.Left:
                    data = PrimaryBasePosition.Right;
                    break;
                default:
                    data = PrimaryBasePosition.Left;
                    break;
            }
        }

        // 检查并且自动调整TextShape的大小
        public static void CheckSimpleShapeAutoSizeForText(IShape shape)
        {
            // Only Text shapes with AutoSize set are resized; the ShapeText cast relies on a Type
            // of Text meaning the object is a ShapeText.
            if (shape == null || (ShapeType)shape.Type != ShapeType.Text)
            {
                return;
            }

            ShapeText textShape = (ShapeText)shape;
            if (textShape == null || !textShape.AutoSize)
            {
                return;
            }

            UtilText.AutoResizeForTextShape(textShape);
        }

        // 检查并且自动调整TextShape的大小
        public static void CheckSimpleShapeAutoSizeForText(Graphics g, IShape shape)
        {
            // Same as the overload above, but the given Graphics is passed to UtilText for text
            // measurement.
            if (shape == null || (ShapeType)shape.Type != ShapeType.Text)
            {
                return;
            }

            ShapeText textShape = (ShapeText)shape;
            if (textShape == null || !textShape.AutoSize)
            {
                return;
            }

            UtilText.AutoResizeForTextShape(g, textShape);
        }

        // 检查并且自动调整TextShape的大小 对于group
        public static void CheckShapeGroupAutoSizeForText(Graphics g, ShapeGroup shape)
        {
            if (shape == null)
            {
                return;
            }
            // Only direct children are checked, and each goes through the simple-shape test, so
            // non-Text children are skipped and nested groups are not descended into.
            foreach (ChildShapeInfo childInfo in shape)
            {
                CheckSimpleShapeAutoSizeForText(g, childInfo.Shape);
            }
        }

        // 检查并且自动调整单个Shape的大小
        public static void CheckShapeAutoSizeForText(Graphics g, IShape shape)
        {
            // Groups are handled child by child; any other shape goes through the Text and
            // AutoSize test.
            if (shape is ShapeGroup)
            {
                CheckShapeGroupAutoSizeForText(g, shape as ShapeGroup);
            }
            else
            {
                CheckSimpleShapeAutoSizeForText(g, shape);
            }
        }

        // 检查并且自动调整单个Shape的大小
        public static void CheckShapeAutoSizeForText(IShape shape)
        {
            // Graphics.FromHwnd(IntPtr.Zero) gives a screen-based Graphics for measuring, which is
            // disposed once the check ends.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                CheckShapeAutoSizeForText(g, shape);
            }
        }

        // 检查并且自动调整Shapes的大小
        public static void CheckShapesAutoSizeForText(Graphics g, List<IShape> shapes)
        {
            if (shapes == null)
            {
                return;
            }

            foreach (IShape shape in shapes)
            {
                CheckShapeAutoSizeForText(g, shape);
            }
        }

        // 检查并且自动调整Shapes的大小
        public static void CheckShapesAutoSizeForText(List<IShape> shapes)
        {
            if (shapes == null)
            {
                return;
            }

            // One screen Graphics is created and shared by every shape in the list, instead of one
            // per shape.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                foreach (IShape shape in shapes)
                {
                    CheckShapeAutoSizeForText(g, shape);
                }
            }
        }

        // 决定适当的ZoomFactor
        // Shape如果正在进行旋转, 此函数依然会返回旋转前的外接矩形占据空间
        public static float DetermineZoomFactorForShape(int viewWidth, int viewHeight, IShape shape, float maxZoomFactor)
        {
            float zoomFactor = maxZoomFactor;
            RectangleF extent = shape.Extent;
            if (extent.Width <= 0f || extent.Height <= 0f)
            {
                return 0f;
            }

            // The extent diagonal is used so the shape fits the shorter view side at any rotation;
            // e.g. a 30 x 40 extent has diagonal 50, so a 200 x 100 view gives 100 / 50 = 2.
            // Zero-sized extents return 0. Unlike DetermineZoomFactor, the cap always applies, so
            // a maxZoomFactor of 0 returns 0.
            double radius = Math.Sqrt(extent.Width * extent.Width + extent.Height * extent.Height);
            zoomFactor = (float)(((viewWidth > viewHeight) ? viewHeight : viewWidth) / radius);

            if (zoomFactor > maxZoomFactor)
                zoomFactor = maxZoomFactor;

            return zoomFactor;
        }

        // 创建GroupShape
        public static ShapeGroup CreateGroupShape(List<IShape> shapes)
        {
            ShapeGroup shape = null;
            if (shapes == null)
            {
                return null;
            }

            // Shapes are added in list order, and an empty list yields an empty group.
            shape = new ShapeGroup();
            foreach (IShape shapeTemp in shapes)
            {
                shape.AddShape(shapeTemp);
            }

            return shape;
        }

        // 取消Group中的对象
        public static List<IShape> UngroupShape(ShapeGroup shapeGroup)
        {
            if (shapeGroup == null)
            {
                return null;
            }

            // Children are collected in index order, then the group is cleared so it no longer
            // lists them.
            List<IShape> v = new List<IShape>();

            int i = 0;
            int nCount = shapeGroup.Count;
            for (i = 0; i < nCount; i++)
            {
                IShape shape = shapeGroup.GetShape(i);
                v.Add(shape);
            }
            shapeGroup.Clear();

            return v;
        }

        // 计算Body的外接矩形, 包括旋转
        public static RectangleF CalcBodyBoxExtentsWithRotation(IShape shape)
        {
            // Starts from the body box, or from Extent when the shape has none; when the shape is
            // rotated, its corners are turned about Center by Rotation degrees and their bounds
            // are taken.
            RectangleF r = GetShapeOriginalBodyBox(shape);
            
            if (shape.InRotation)
            {
                PointF p = shape.Center;

                PointF[] pts;
                double radian = UnitConverter.Degree2Radian(shape.Rotation);
                UtilGraphic.RotateRectangle(r, radian, p, out pts);
                r = UtilGraphic.CalcExtents(pts);
            }

            return r;
        }

        // 计算Body的外接矩形, 包括旋转
        public static RectangleF CalcBodyBoxExtentsWithRotation(IShape shape, double rotation)
        {
            // Rotates by the given angle in degrees whether or not the shape is InRotation; the
            // shape must not be null.
            RectangleF r = GetShapeOriginalBodyBox(shape);
            PointF p = shape.Center;

            PointF[] pts;
            double radian = UnitConverter.Degree2Radian(rotation);
            UtilGraphic.RotateRectangle(r, radian, p, out pts);
            return UtilGraphic.CalcExtents(pts);
        }

        // 获取Shape原始的BodyBox
        public static RectangleF GetShapeOriginalBodyBox(IShape shape)
        {
            RectangleF r;

            // Shapes without a body box use Extent, so callers get a box for any shape.
            if (shape.HasBodyBox)
            {
                r = shape.BodyBox;
            }
            else
            {
                r = shape.Extent;
            }

            return r;
        }

        // 设置Shape的BodyBox
        public static void SetShapeBodyBox(IShape shape, RectangleF r)
        {
            // Writes to the same box that GetShapeOriginalBodyBox reads from, so the two stay
            // paired.
            if (shape.HasBodyBox)
            {
                shape.BodyBox = r;
            }
            else
            {
                shape.Extent = r;
            }
        }

        // 计算Shapes的BodyBox
        public static RectangleF CalcShapesBodyBox(List<IShape> shapes)
        {
            // An empty or null list gives an all-zero rectangle at the origin; otherwise the
            // union is seeded with the first shape.
            RectangleF r = new RectangleF();
            bool bFirst = true;

            if (shapes == null)
            {
                return r;
            }

            foreach (IShape shape in shapes)
            {
                // Each shape's rotated body box is used, so rotated shapes contribute their
                // visible bounds.
                RectangleF rTemp = CalcBodyBoxExtentsWithRotation(shape);
                r = bFirst ? rTemp : UtilGraphic.UnionRectangle(r, rTemp);
                bFirst = false;
            }
            return r;
        }

        // 取得旋转后的Rectangle占据空间
        public static RectangleF CalcRectangleExtent(RectangleF r, double rotationAngle)
        {
            PointF[] pts;
            // The angle is in degrees, and the bounds of the four rotated corners are returned, so
            // a 40 x 10 rectangle turned 90 degrees yields bounds 10 wide and 40 tall.
            double radian = UnitConverter.Degree2Radian(rotationAngle);
            UtilGraphic.RotateRectangle(r, radian, out pts);
            return UtilGraphic.CalcExtents(pts);
        }

        // 判断一个点是否在任一一个Shape之内
        public static bool ShapesContainPoint(List<IShape> shapes, float x, float y)
        {
            bool bFound = false;
            PointF pt = new PointF(x, y);

            if (shapes == null || shapes.Count <= 0)
            {
                return false;
            }

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                {
                    continue;
                }

                // Only the unrotated Extent is tested, null entries are skipped and the search
                // stops at the first hit. RectangleF.Contains counts the left and top edges as
                // inside but not the right and bottom edges.
                RectangleF r = shape.Extent;
                if (r.Contains(pt))
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        // 内部实现

        // 决定缩放系数
        static double DetermineZoomFactor(double viewWidth, double viewHeight, RectangleF extents, double maxZoomFactor)
        {
            // Returns -1 when no fit is possible; the DrawShape overload stops on any value of 0
            // or less.
            double zoomFactor = -1;

            if (viewWidth <= 0 || viewHeight <= 0)
            {
                return -1;
            }

            if (extents.Width <= 0f && extents.Height <= 0f)
            {
                return -1;
            }

            // If one side of the extents is zero, only the other side sets the factor; e.g. a 0 x
            // 50 extent in a 200 x 100 view gives 100 / 50 = 2.
            if (extents.Width <= 0f)
            {
                zoomFactor = viewHeight / extents.Height;
            }
            else if (extents.Height <= 0f)
            {
                zoomFactor = viewWidth / extents.Width;
            }
            else
            {
                // Comparing height-to-width ratios picks the limiting side. A 200 x 100 view (0.5)
                // with 50 x 50 extents (1.0) is relatively wider, so height limits and the factor
                // is 100 / 50 = 2; a 100 x 200 view (2.0) would use width, giving 100 / 50 = 2.
                double radio1 = viewHeight / viewWidth;
                double radio2 = extents.Height / extents.Width;

                if (radio1 > radio2)
                {
                    zoomFactor = viewWidth / extents.Width;
                }
                else
                {
                    zoomFactor = viewHeight / extents.Height;
                }
            }

            // A maxZoomFactor of zero or less means no upper limit.
            if (maxZoomFactor > 0 && zoomFactor > maxZoomFactor)
            {
                zoomFactor = maxZoomFactor;
            }

            return zoomFactor;
        }

        // 更新线性标注的默认属性
        static void UpdateLinearDimensionWithDefaultSettings(ShapeLinearDimension shape, ExtendedLinearDimensionSettings data)
        {
            if (shape == null || data == null)
            {
                return;
            }

            // 更新LineLabel
            shape.LineLabel.CopyFrom(data.LineLabel);
            // The shape's label text is left empty after it takes the default label style.
            shape.LineLabel.Text = "";

            // 更新Line cap
            shape.TextPosition.CopyFrom(data.TextPosition);
            shape.StyleSettings.LineSettings.StartArrow.CopyFrom(data.StartArrow);
            shape.StyleSettings.LineSettings.EndArrow.CopyFrom(data.EndArrow);
        }

        // 更新折线包围盒的默认属性
        static void UpdateJaggedRectangleWithDefaultSettings(ShapeJaggedRectangle shape, JaggedRectData data)
        {
            if (shape == null || data == null)
            {
                return;
            }
            // SetData applies the whole jagged-rectangle data from the defaults.
            shape.SetData(data);
        }

        // 从线性Shape中收集设置
        static void CollectSettingsFromLinearDimension(ExtendedLinearDimensionSettings data, ShapeLinearDimension shape)
        {
            if (shape == null || data == null)
            {
                return;
            }

            // 收集LineLabel
            data.LineLabel.CopyFrom(shape.LineLabel);
            // Text is cleared so that a shape's label content is not stored as a default.
            data.LineLabel.Text = "";

            // 收集Line Cap
            data.TextPosition.CopyFrom(shape.TextPosition);
            data.StartArrow.CopyFrom(shape.StyleSettings.LineSettings.StartArrow);
            data.EndArrow.CopyFrom(shape.StyleSettings.LineSettings.EndArrow);
        }

        // 从文本Shape中收集设置
        static void CollectSettingsFromLeaderLine(LeaderLineSettings data, ShapeLeaderLine shape)
        {
            if (shape == null || data == null)
            {
                return;
            }

            // The leader line's data is read into data first, then the label text is emptied so it
            // is not kept as a default.
            ShapeDataSettingsHelper.GetShapeLeaderLineData(shape, data);
            // 清除文本内容
            data.Label.Text = "";
        }

        // 从基本图形中收集设置
        static void CollectSettingsFromJaggedRectangle(JaggedRectData data, ShapeJaggedRectangle shape)
        {
            // Every jagged-rectangle property, not just styling, is copied into the defaults.
            if (shape == null || data == null)
            {
                return;
            }

            // 收集所有属性
            data.CopyFrom(shape.JaggedRectData);
        }
    }
}
