/*
 * Shows an enlarged grid of the source pixels around a cursor position, drawing each pixel as a
 * square of PixelSize screen pixels with a highlight frame around the pixel under the cursor. The
 * pixel source is the IBitmapProvider given to Init, which must happen before the control paints.
 * Size-dependent data is rebuilt by UpdateDataForCurrentSize on load, on resize and when PixelSize
 * changes. That data is the number of source pixels per axis and a matching 24-bit work bitmap.
 * Each paint copies the current neighbourhood from the provider into the work bitmap, stretches it
 * over the control, then draws the frame. DrawOn can also render the same picture onto another
 * Graphics at an offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class UCImageMagnifier : UserControl
    {
        #region members
        private IBitmapProvider _bmpProvider;

        /// <summary>
        /// Cursor position in image pixels. (-1,-1) means no position yet, and DrawOn then draws
        /// nothing.
        /// </summary>
        private Point _cursorPosition;
        /// <summary>
        /// Screen pixels per source pixel, kept within 4..36 by the PixelSize setter.
        /// </summary>
        private int _sizePixel = 10;

        /// <summary>
        /// Number of source pixels shown per axis. With the pixel sizes this control allows it is
        /// always odd, so one cell is the center.
        /// </summary>
        private Size _szRegion;
        /// <summary>
        /// Work bitmap of _szRegion pixels, owned here and disposed by ReleaseBitmap.
        /// </summary>
        private Bitmap _bmpPortion;

        private Color _crHighLight = Constants.DefaultHighLightColorOnImageMagnifier;
        private int _widthHighLightLine = 2;

        private IContainer components;
        #endregion

        public UCImageMagnifier()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _cursorPosition = new Point(-1, -1);
            _szRegion = new Size();
        }

        #region public functions
        public void Init(IBitmapProvider bmpProvider)
        {
            _bmpProvider = bmpProvider;
        }

        public void SetCurrentCursorPosition(int x, int y)
        {
            _cursorPosition.X = x;
            _cursorPosition.Y = y;
            // Invalidate triggers a repaint with the new neighbourhood.
            Invalidate();
        }

        public void DrawOn(Graphics g, int xDest, int yDest)
        {
            var szPic = _bmpProvider.Size;
            // Drawing is skipped when there is no region, no cursor position, or the control is
            // larger than the whole image at this pixel size. For example, a 20x20 image at pixel
            // size 10 draws nothing in a control wider than 200.
            if ((_szRegion.Width <= 0 || _szRegion.Height <= 0)
                || _cursorPosition.X < 0 || _cursorPosition.Y < 0
                || (Width > szPic.Width * _sizePixel || Height > szPic.Height*_sizePixel))
            {
                return;// don't draw anything
            }

            // Both parts use the same top-left, so the frame lands exactly on the center cell.
            var ptLeftTop = CalcLeftTopForRegionImage(Size, _szRegion, _sizePixel);
            DrawPixels(g, ptLeftTop, xDest, yDest);
            DrawCursor(g, ptLeftTop, xDest, yDest);
        }

        public void UpdateDataForCurrentSize()
        {
            DetermineRegionSize();
            InitPortionBitmap();
        }
        #endregion

        #region public properties
        public int PixelSize {
            get { return _sizePixel; }
            set {
                _sizePixel = value;
                // The value is clamped after assignment (50 becomes 36). The region and bitmap are
                // then rebuilt for the new size.
                UtilValueRange.ClampInt(ref _sizePixel, 4, 36);
                UpdateDataForCurrentSize();
                Invalidate();
            }
        }
        #endregion

        #region data conversion & calculator
        private void DrawCursor(Graphics g, Point ptLeftTop, int xDest, int yDest)
        {
            var rCursor = new Rectangle();
            // The region size is odd, so Width/2 is the index of the center cell; 21 cells of size
            // 10 give an offset of 100.
            rCursor.X = ptLeftTop.X + _szRegion.Width/2*_sizePixel;
            rCursor.Y = ptLeftTop.Y + _szRegion.Height/2*_sizePixel;
            rCursor.Width = _sizePixel;
            rCursor.Height = _sizePixel;
            rCursor.X += xDest;
            rCursor.Y += yDest;
            UtilDrawing.DrawRectangleFrame(g, rCursor, _crHighLight, _widthHighLightLine);
        }

        private void DrawPixels(Graphics g, Point ptLeftTop, int xDest, int yDest)
        {
            // Pixel data is refreshed first, since the cursor may have moved since the last paint.
            UpdatePortionBitmap();
            UtilDrawing.SetLowestQualityForGraphics(g);
            var widthOnDisplay = _bmpPortion.Width*_sizePixel;
            var heightOnDisplay = _bmpPortion.Height*_sizePixel;
            // The small bitmap is stretched by the pixel size, so each source pixel becomes one
            // square.
            g.DrawImage(_bmpPortion, ptLeftTop.X + xDest, ptLeftTop.Y + yDest, widthOnDisplay, heightOnDisplay);
        }

        private void DetermineRegionSize()
        {
            _szRegion.Width = DetermineRegionSize(Width, _sizePixel);
            _szRegion.Height = DetermineRegionSize(Height, _sizePixel);
        }

        /// <summary>
        /// Counts the source pixels needed along one axis so that the center cell, whose square is
        /// split around the view's middle, plus whole cells on each side reach both edges. Trace
        /// for 200 view pixels at size 10: 101 lie on the negative side and 99 on the positive. The
        /// center square takes 6 and 4 of them. The rest needs (95+9)/10 = 10 cells each way,
        /// giving 10*2+1 = 21 cells, or 210 screen pixels.
        /// </summary>
        private int DetermineRegionSize(int viewSize, int pixelSize)
        {
            if (pixelSize <= 1)
            {
                // At one screen pixel per source pixel, the view size is used directly as the
                // count.
                return viewSize;
            }
            var curentToNegtive = viewSize/2 + 1;
            var currentToPositive = viewSize - curentToNegtive;
            var pixelToNegative = pixelSize/2 + 1;
            var pixelToPositive = pixelSize - pixelToNegative;
            var forNegative = (curentToNegtive - pixelToNegative + pixelSize - 1) / pixelSize;
            var forPositive = (currentToPositive - pixelToPositive + pixelSize - 1) / pixelSize;
            // The larger side is mirrored, so the result is symmetric and odd.
            return Math.Max(forNegative, forPositive) * 2 + 1;
        }

        private Point CalcLeftTopForRegionImage(Size szView, Size szRegion, int szPixel)
        {
            var xCurrent = szView.Width/2;
            var yCurrent = szView.Height/2;
            var widthOnView = szRegion.Width * szPixel;
            var heightOnView = szRegion.Height * szPixel;
            // The grid is usually larger than the view (210 against 200 above), so this corner can
            // lie left of or above the control, and the overhang is clipped.
            var rRet = UtilGraphic.CreateRectangleAtCenter(xCurrent, yCurrent, widthOnView, heightOnView);
            return new Point(rRet.X, rRet.Y);
        }
        #endregion

        #region draw on image
        private void ReleaseBitmap()
        {
            if (_bmpPortion != null)
            {
                _bmpPortion.Dispose();
                _bmpPortion = null;
            }
        }

        private void InitPortionBitmap()
        {
            ReleaseBitmap();
            // A zero region size makes the Bitmap constructor throw ArgumentException, which the
            // Load and Resize handlers log.
            _bmpPortion = new Bitmap(_szRegion.Width, _szRegion.Height, PixelFormat.Format24bppRgb);
        }

        private void CalcPortionOnBitmap(ref Rectangle regionForDisplay, ref Rectangle regionInImage)
        {
            regionForDisplay = new Rectangle();
            // The display window in image coordinates, centred on the cursor; cursor (5,5) with 21
            // cells gives (-5,-5,21,21).
            regionForDisplay.X = _cursorPosition.X - _szRegion.Width/2;
            regionForDisplay.Y = _cursorPosition.Y - _szRegion.Height/2;
            regionForDisplay.Width = _szRegion.Width;
            regionForDisplay.Height = _szRegion.Height;
            var szPic = _bmpProvider.Size;
            regionInImage.X = 0; regionInImage.Y = 0; regionInImage.Width = szPic.Width; regionInImage.Height = szPic.Height;
            // Clipped to the image bounds; for that example in a 100x100 image the result is
            // (0,0,16,16). No overlap yields an empty rectangle.
            regionInImage.Intersect(regionForDisplay);
        }

        private void UpdatePortionBitmap()
        {
            var regionInImage = new Rectangle();
            var regionForDisplay = new Rectangle();
            CalcPortionOnBitmap(ref regionForDisplay, ref regionInImage);
            // Nothing is copied when the window misses the image.
            if (regionInImage.Width <= 0 && regionInImage.Height <= 0) { return; }
            var pixelsFromBitmap = _bmpProvider.GetPixels(regionInImage);
            // The provider must return exactly Width*Height colors for the clipped rectangle,
            // because the loop below reads them row by row.
            if (pixelsFromBitmap == null || pixelsFromBitmap.Length != regionInImage.Width*regionInImage.Height)
            {
                throw new Exception("Failed to get pixels from bitmap - returned number of pixels is invalid.");
            }

            var pixelsForPortion = new Color[_szRegion.Width*_szRegion.Height];
            // Cells outside the image stay white.
            UtilArray.InitArray(pixelsForPortion, Color.White);
            // Offset of the clipped rectangle's first pixel inside the display grid; in the
            // example this is (0-(-5))*21 + (0-(-5)) = 110.
            var index0 = (regionInImage.Y - regionForDisplay.Y)*regionForDisplay.Width +
                         (regionInImage.X - regionForDisplay.X);
            var index = 0;
            for (var y = 0; y < regionInImage.Height; y++)
            {
                var index2 = index0;
                for (var x = 0; x < regionInImage.Width; x++)
                {
                    pixelsForPortion[index2++] = pixelsFromBitmap[index++];
                }
                // Advances one grid row. Source pixels are packed at the clipped width, while grid
                // rows use the full display width.
                index0 += regionForDisplay.Width;
            }
            // The whole grid is written into the work bitmap in one call.
            UtilBitmap.SetBitmap24Pixels(_bmpPortion, pixelsForPortion);
        }
        #endregion

        #region event functions
        private void UCImageMagnifier_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateDataForCurrentSize();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void UCImageMagnifier_Resize(object sender, EventArgs e)
        {
            try
            {
                // Skipped in the designer and before the handle exists; the Load handler does the
                // first sizing.
                if (DesignMode || !IsHandleCreated)
                {
                    return;
                }
                UpdateDataForCurrentSize();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void UCImageMagnifier_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (IsHandleCreated)
                {
                    // Draws at the control's own origin.
                    DrawOn(e.Graphics, 0, 0);
                }
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The work bitmap is not in components, so it is released here.
                ReleaseBitmap();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // UCImageMagnifier
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "UCImageMagnifier";
            Load += UCImageMagnifier_Load;
            Paint += UCImageMagnifier_Paint;
            Resize += UCImageMagnifier_Resize;
            ResumeLayout(false);
        }
        #endregion

    }
}
