/*
 * Keeps an editable box, stored in image coordinates in a CanvasSettings object shared with its
 * owner, and maps it to view coordinates through the given IImageSpaceConverter. Mouse positions
 * and distances arrive in view pixels and are converted to image space before the BoxEditor
 * hit-tests or moves the box. Every accepted move is written back, rounded, to the shared
 * settings. For painting, PrepareBoxForDrawing must run first because FillBox and DrawBox use the
 * view rectangle it caches; DrawImageMask shades the parts of the image that fall outside the box.
 */
using System.Drawing;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    internal class CanvasBoxController
    {
        /// <summary>
        /// Same instance the owning control holds, so Box changes made here are seen there and the
        /// reverse. UpdateBox and StartEditAt read Box from it.
        /// </summary>
        private CanvasSettings _data;
        private IImageSpaceConverter _spaceConverter;
        private BoxEditor _boxEditor;

        private Color _crMask;
        /// <summary>
        /// View-space copy of the box, refreshed only by PrepareBoxForDrawing.
        /// </summary>
        private RectangleF _rBoxView;
        /// <summary>
        /// Image size in pixels set by Init and used as the full image extent when masking.
        /// </summary>
        private Size _szImage;

        /// <summary>
        /// Hit tolerance in view pixels. Each use converts it with DistanceView2Image at the
        /// current zoom, so the grab area is measured on screen.
        /// </summary>
        private float _testBuffer = 3.0f;

        public CanvasBoxController(CanvasSettings data, IImageSpaceConverter spaceConverter)
        {
            _data = data;
            _rBoxView = new RectangleF();
            _spaceConverter = spaceConverter;
            _boxEditor = new BoxEditor();
            _crMask = Color.FromArgb((int) Constants.DefaultMaskColor);
        }

        public void Init(Size szImage)
        {
            _szImage = szImage;
        }

        public void DrawBox(Graphics g)
        {
            _boxEditor.Draw(g, _rBoxView);
        }

        public void FillBox(Graphics g, Size szView)
        {
            var crColor = UtilGeneralConversion.SimpleColorToColor(_data.BackColor);
            CanvasDrawer.FillCanvas(g, crColor, _rBoxView, szView);
        }

        public void DrawImageMask(Graphics g)
        {
            var rPotential = new RectangleF(0f, 0f, (float) _szImage.Width, (float) _szImage.Height);
            var rImage = CoordConverterHelper.Image2View(_spaceConverter, rPotential);
            DrawImageMask(g, rImage);
        }

        public void DrawImageMask(Graphics g, RectangleF rImage)
        {
            var xrBoxView = CoordConverterHelper.Image2View(_spaceConverter, _boxEditor.BoxRectangle);
            // The box covers the whole image, so there is nothing outside it to shade.
            if (xrBoxView.Contains(rImage))
            {
                return;
            }
            // if no interaction
            if (!xrBoxView.IntersectsWith(rImage))
            {
                DrawMask(g, rImage);
            }
            else
            {
                // has interaction
                using (var region = new Region(xrBoxView))
                {
                    // After Complement the region is the part of rImage not covered by the box, so
                    // only image area outside the box is shaded.
                    region.Complement(rImage);
                    DrawMask(g, region);
                }
            }

        }

        public bool HitTest(float xMouse, float yMouse)
        {
            ControlPoint ptControl;
            var isOnFrame = false;
            float xImage, yImage;
            _spaceConverter.ViewToImage(xMouse, yMouse, out xImage, out yImage);
            var testBufferOnImage = CoordConverterHelper.DistanceView2Image(_spaceConverter, _testBuffer);
            _boxEditor.HitTest(xImage, yImage, testBufferOnImage, out ptControl, out isOnFrame);
            // True when the point is on a control point or within the tolerance of the frame.
            return (ptControl != null) || isOnFrame;
        }

        public void HitTest(float xMouse, float yMouse, out ControlPoint ptControl, out bool isOnFrame)
        {
            float xImage, yImage;
            _spaceConverter.ViewToImage(xMouse, yMouse, out xImage, out yImage);
            var testBufferOnImage = CoordConverterHelper.DistanceView2Image(_spaceConverter, _testBuffer);
            _boxEditor.HitTest(xImage, yImage, testBufferOnImage, out ptControl, out isOnFrame);
        }

        public void StartEditAt(float xMouse, float yMouse)
        {
            // Reload from the settings first, so the edit starts from the stored box and not from
            // whatever the editor held before.
            _boxEditor.BoxRectangle = _data.Box;
            float xImage, yImage;
            var testBufferOnImage = CoordConverterHelper.DistanceView2Image(_spaceConverter, _testBuffer);
            _spaceConverter.ViewToImage(xMouse, yMouse, out xImage, out yImage);
            _boxEditor.StartEditAt(xImage, yImage, testBufferOnImage);
        }

        public void MoveBy(float xDelta, float yDelta)
        {
            // Deltas arrive in view pixels.
            xDelta = CoordConverterHelper.DistanceView2Image(_spaceConverter, xDelta);
            yDelta = CoordConverterHelper.DistanceView2Image(_spaceConverter, yDelta);

            // A move that would leave the box 1 image unit or less wide or high is rejected
            // entirely. Editor and settings are then unchanged.
            var rBox = _boxEditor.GetWouldBeBoxAfterMoveBy(xDelta, yDelta);
            if (rBox.Width > 1f && rBox.Height > 1f)
            {
                _boxEditor.MoveBy(xDelta, yDelta);
                // The settings hold an integer Rectangle, so the float result is rounded (for
                // example X 12.6 becomes 13). The editor keeps the unrounded value.
                _data.Box = Rectangle.Round(_boxEditor.BoxRectangle);
            }
        }

        public void UpdateBox()
        {
            // Call after the settings' Box changes from outside; otherwise hit tests and drawing
            // use the old box.
            _boxEditor.BoxRectangle = _data.Box;
        }

        public void PrepareBoxForDrawing()
        {
            // Recomputed on each paint because the view rectangle depends on the converter's
            // current zoom and pan.
            _rBoxView = CoordConverterHelper.Image2View(_spaceConverter, _boxEditor.BoxRectangle);
        }

        private void DrawMask(Graphics g, RectangleF r)
        {
            UtilDrawing.FillRectangle(g, r, _crMask);
        }

        private void DrawMask(Graphics g, Region r)
        {
            UtilDrawing.FillRegion(g, r, _crMask);
        }
    }
}
