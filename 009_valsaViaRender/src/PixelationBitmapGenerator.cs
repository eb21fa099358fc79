/*
 * Builds a pixelated fill bitmap for a shape. The region of the picture under the shape is sized
 * to whole cells, and its pixels are read from the picture box. Each cellSize by cellSize cell
 * that meets the shape's outline is painted with the average colour of its source pixels. Cells
 * outside the outline stay fully transparent. GenerateBitmapForShape drives the walk over the
 * cells, CalcSourceBitmapRegion fixes the region, and IntersectWithShape picks the oval, polygon
 * or box test by shape type. The block helpers read and write row-major pixel arrays in
 * coordinates local to that region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using System.Drawing.Imaging;
using valsaVia.Utility;


namespace valsaVia.Render
{
    //Pixelation效果的图像生成工具
    internal class PixelationBitmapGenerator
    {
        /// <summary>
        /// Returns null when an argument is unusable, when the region is empty, or when the picture
        /// box returns a pixel array of the wrong length; otherwise it returns a 32bpp ARGB bitmap
        /// the size of the region.
        /// </summary>
        public static Bitmap GenerateBitmapForShape(IPicBox picBox, IShape shape, int cellSize)
        {
            // A cell size of 1 would average each pixel with itself and change nothing, so only
            // sizes of 2 or more are processed.
            if (picBox == null || shape == null || cellSize <= 1)
                return null;

            //计算那部分颜色源需要被抽取
            Rectangle rSource = CalcSourceBitmapRegion(shape, cellSize);

            //非法直接返回
            if (rSource.Width <= 0 || rSource.Height <= 0)
                return null;

            // Both arrays are indexed row-major as row * rSource.Width + col, so the source array
            // must hold exactly Width * Height colours.
            int pixelCount = rSource.Width * rSource.Height;
            //得到像素阵列
            Color[] vSrc = picBox.GetPixels(rSource);

            //source rectangle wrong region
            if (vSrc == null || vSrc.Length != pixelCount)
                return null;
             
            //目标颜色表，先全为0，即transparent
            Color[] vCrs = new Color[pixelCount];
            // Cells that fail the intersection test are never written, so they keep this
            // zero-alpha colour.
            InitColorBlock(vCrs);

            //获取配图的图像外接矩形
            RectangleF rBox = UtilShape.CalcRectangleExtent(shape.BodyBox, shape.Rotation);



            
            int x1;
            int right = rSource.Right;
            int bottom = rSource.Bottom;
            //ShapeBody使用Bitmap源数据的top
            int y1 = rSource.Y;
            //统一左上角为0，0的局部坐标系内操作
            while (y1 < bottom)
            {
                //ShapeBody使用Bitmap源数据的left
                x1 = rSource.X;
                //局部坐标系temp Y
                int tLocalY = y1 - rSource.Y;
                // The region's width and height are whole multiples of cellSize, so every cell
                // starting here lies fully inside the arrays. The cell is tested in picture
                // coordinates but read and written in local ones.
                while (x1 < right)
                {
                    //chech whether the cell inersect with the shape's body
                    if (IntersectWithShape(shape, x1, y1, cellSize))
                    {
                        //局部坐标系temp X
                        int tLocalX = x1 - rSource.X;
                        //calculate color for this cell
                        Color crCell = CalcPixelationColorForBlock(vSrc, rSource.Width, tLocalX, tLocalY, cellSize);
                        //set local color for this cell
                        SetBlockColor(vCrs, rSource.Width, tLocalX, tLocalY, cellSize, crCell);

                    }
                    x1 += cellSize;
                }
                y1 += cellSize;
            }

            //Generate final bitmap to be used as fill media.
            Bitmap bmp = new Bitmap(rSource.Width, rSource.Height, PixelFormat.Format32bppArgb);

            //填充颜色
            UtilBitmap.SetBitmap32Pixels(bmp, vCrs);
            
            return bmp;

        }


        private static void InitColorBlock(Color[] vCrs)
        {
             
            Color crInit = Color.FromArgb(0, 0, 0, 0);
            int count = (vCrs == null ? 0 : vCrs.Length);
            for (int i = 0; i < count; i++)
            {
                vCrs[i] = crInit;
            }
                 
        }



        /// <summary>
        /// The region is the body box, or for a rotated shape the axis-aligned box enclosing the
        /// rotated body. It is rounded to integers and then grown right and down to a multiple of
        /// cellSize.
        /// </summary>
        private static Rectangle CalcSourceBitmapRegion(IShape shape, int cellSize)
        {
            //取得形状的BodyBox
            RectangleF rf;
            if (shape.InRotation == true)
            {
                //任意角度旋转时，取得外接矩形最为最小的矩形块
                //也就是说整个纹理一定在Body Box里面
                rf = UtilShape.CalcRectangleExtent(shape.BodyBox, shape.Rotation);
            }
            else
            {
                rf = shape.BodyBox;
            }

            Rectangle rect = Rectangle.Round(rf);
            //使其可以被cellSize整除
            //加上cellSize - 1是为了能够容纳被丢掉的像素
            rect.Width = (rect.Width + cellSize - 1) / cellSize * cellSize;
            // Example: width 37 with cellSize 8 gives (37 + 7) / 8 * 8 = 40, five whole cells,
            // while a width of 40 stays 40. The X and Y origin are not moved.
            rect.Height = (rect.Height + cellSize - 1) / cellSize * cellSize;
            
            return rect;
        }



        /// <summary>
        /// Collects the blockSize squared pixels of one cell, starting at local (left, top), and
        /// returns their average as computed by UtilData.CalcAverageColor.
        /// </summary>
        private static Color CalcPixelationColorForBlock(Color[] vPixels, int width, int left, int top, int blockSize)
        {
            int right = left + blockSize;
            int bottom = top + blockSize;
            int count = 0;
            Color[] vColors = new Color[blockSize * blockSize];
            for (int row = top; row < bottom; row++)
            {
                for (int col = left; col < right; col++)
                {
                    //vPixels存储的是局部坐标系内的像素阵列信息
                    vColors[count++] = vPixels[row * width + col];
                }
            }

            return UtilData.CalcAverageColor(vColors);
        }


        /// <summary>
        /// Writes one colour over every pixel of the same square cell that
        /// CalcPixelationColorForBlock read.
        /// </summary>
        private static void SetBlockColor(Color[] vPixels, int width, int left, int top, int blockSize, Color cr)
        {
            int right = left + blockSize;
            int bottom = top + blockSize;
            for (int row = top; row < bottom; row++)
            {
                for (int col = left; col < right; col++)
                {
                    //vPixels存储的是局部坐标系内的像素阵列信息
                    vPixels[row * width + col] = cr;
                }
            }

        }



        /// <summary>
        /// Tests the cell square against the body box, using the rotated-rectangle test when the
        /// shape is rotated and a plain overlap test otherwise.
        /// </summary>
        private static bool IntersectWithBodyBox(IShape shape, int x, int y, int size)
        {
            RectangleF rBox = shape.BodyBox;
            RectangleF rf = new RectangleF(x, y, size, size);
            bool bRet = false;

            if (shape.InRotation == true)
                bRet = RectIntersectTester.IntersectWithRect(rf, rBox, shape.Rotation);
            else
                bRet = rf.IntersectsWith(rBox);

            return bRet;
        }


        /// <summary>
        /// Tests the cell square against an ellipse given by the body box, passing the rotation
        /// only when the shape is rotated.
        /// </summary>
        private static bool IntersectWithOval(IShape shape, int x, int y, int size)
        {
            RectangleF rBox = shape.BodyBox;
             
            RectangleF rf = new RectangleF(x, y, size, size);
            bool bRet = false;

            if (shape.InRotation == true)
                bRet = RectIntersectTester.IntersectWithEllipse(rf, rBox, shape.Rotation);
            else
                bRet = RectIntersectTester.IntersectWithEllipse(rf, rBox);

            return bRet;
        }

        /// <summary>
        /// Tests the cell square against the shape's polygon points. For a rotated shape the points
        /// are passed together with the shape centre and rotation.
        /// </summary>
        private static bool IntersectWithPolygon(IShape shape, int x, int y, int size)
        {
            RectangleF rBox = shape.BodyBox;
             
            RectangleF rf = new RectangleF(x, y, size, size);
            bool bRet = false;

            ShapePolygon shapePolygon = shape as ShapePolygon;
            PointF ptCenter = shape.Center;
            List<PointF> vPoints = UtilData.ClonePoints(shapePolygon.GetData());
            if (shape.InRotation == true)
                bRet = RectIntersectTester.IntersectWithPolygon(rf, vPoints, ptCenter, shape.Rotation);
            else
                bRet = RectIntersectTester.IntersectWithPolygon(rf, vPoints);

            return bRet;
        }


        /// <summary>
        /// Chooses the intersection test from the shape type: the oval and polygon pixelation types
        /// get their outline tests, and every other type falls back to the body box.
        /// </summary>
        private static bool IntersectWithShape(IShape shape, int x, int y, int size)
        {
            bool bRet = false;

            //根据shape的类型决定相交效果
             
            switch ((ShapeType)shape.Type)
            {
                //oval
                case ShapeType.OvalPixelation:
                    bRet = IntersectWithOval(shape, x, y, size);
                    break;
                //polygon
                case ShapeType.PolygonPixelation:
                    bRet = IntersectWithPolygon(shape, x, y, size);
                    break;
                default:
                    bRet = IntersectWithBodyBox(shape, x, y, size);
                    break;
            }
            return bRet;

        }



        
    }
}
