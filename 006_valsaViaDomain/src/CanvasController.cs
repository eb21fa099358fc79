/*
 * Places a canvas rectangle inside an image according to an anchor position, and reports which of
 * the rectangle's fields stay editable for that anchor. The controller keeps the CanvasSettings
 * object it was built with, reads its Box and writes the repositioned rectangle back to it. Init
 * must supply the image size before UpdateCanvasSizeWithAnchor or IsConvasBoxGoodForAnchor is
 * used, because both compute offsets from that size, which is an empty Size until then. For each
 * anchor, IsConvasBoxGoodForAnchor tests exactly the conditions UpdateCanvasSizeWithAnchor sets,
 * so a box just produced by the update passes the check.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Controls;
using valsaVia.ImageViewer;
using valsaVia.Render;
using valsaVia.Document;
using System.Drawing.Imaging;
using valsaVia.Editor;
using valsaVia.Native;

namespace valsaVia.Domain
{
    class CanvasController
    {
        /// <summary>
        /// Shared settings whose Box is both the input and the output of
        /// UpdateCanvasSizeWithAnchor.
        /// </summary>
        CanvasSettings _data;
        /// <summary>
        /// Image size that every anchored offset is measured against.
        /// </summary>
        Size _szImage;
        public CanvasController(CanvasSettings data)
        {
            _data = data;
        }

        public void Init(Size szImage)
        {
            _szImage = szImage;

        }
        public void UpdateCanvasSizeWithAnchor(AnchorPosition anchor)
        {
            // Rectangle is a struct, so r is a copy and none of the changes below reach the
            // settings until the assignment after the switch.
            Rectangle r = _data.Box;
            switch (anchor)
            {
                case AnchorPosition.Center:
                    // Integer division centres the box, rounding down on odd gaps: an 801x600
                    // image with a 200x100 box gives X = 601 / 2 = 300 and Y = 250. A box larger
                    // than the image gets negative offsets, e.g. width 1000 on width 800 gives X =
                    // -100.
                    r.X = (_szImage.Width - r.Width) / 2;
                    r.Y = (_szImage.Height - r.Height) / 2;
                    break;

                // Moves the box to the top-left corner and stretches it to the full image height,
                // keeping its width.
                case AnchorPosition.MiddleLeft:
                    r.X = 0;
                    r.Y = 0;
                    r.Height = _szImage.Height;
                    break;

                case AnchorPosition.TopLeft:
                    r.X = 0;
                    r.Y = 0;
                    break;

                // Moves the box to the top-left corner and stretches it to the full image width,
                // keeping its height.
                case AnchorPosition.TopCenter:
                    r.X = 0;
                    r.Y = 0;
                    r.Width = _szImage.Width;
                    break;

                case AnchorPosition.TopRight:
                    // Right-aligned anchors place the box's right edge on the image's right edge:
                    // image width 800 and box width 200 give X = 600.
                    r.X = _szImage.Width - r.Width;
                    r.Y = 0;
                    break;

                case AnchorPosition.MiddleRight:
                    r.X = _szImage.Width - r.Width;
                    r.Y = 0;
                    r.Height = _szImage.Height;
                    break;

                case AnchorPosition.BottomRight:
                    r.X = _szImage.Width - r.Width;
                    r.Y = _szImage.Height - r.Height;
                    break;

                case AnchorPosition.BottomCenter:
                    r.X = 0;
                    r.Y = _szImage.Height - r.Height;
                    r.Width = _szImage.Width;
                    break;

                case AnchorPosition.BottomLeft:
                    r.X = 0;
                    r.Y = _szImage.Height - r.Height;
                    break;

                // With no anchor, or a value not listed, the box keeps its position and size,
                // though it is still written back below.
                case AnchorPosition.None:
                    break;
            }
            _data.Box = r;

        }
        /// <summary>
        /// Sets a flag for each box field the anchor does not fix. Left and top are only editable
        /// with no anchor, because every other anchor computes X and Y.
        /// </summary>
        public void DetermineAvailabilityForAnchor(AnchorPosition anchor, out bool bChangeLeft, out bool bChangeTop, out bool bChangeWidth, out bool bChangeHeight)
        {
            bChangeLeft = false;
            bChangeTop = false;
            bChangeWidth = false;
            bChangeHeight = false;

            switch (anchor)
            {
                case AnchorPosition.Center:

                    bChangeWidth = true;
                    bChangeHeight = true;
                    break;

                // Empty case label, so MiddleLeft shares MiddleRight's result: height is pinned to
                // the image, leaving only width editable.
                case AnchorPosition.MiddleLeft:

                case AnchorPosition.MiddleRight:
                    bChangeWidth = true;
                    break;

                // These anchors pin the width to the image, so only the height stays editable.
                case AnchorPosition.TopCenter:
                case AnchorPosition.BottomCenter:

                    bChangeHeight = true;
                    break;

                case AnchorPosition.TopLeft:
                case AnchorPosition.TopRight:
                case AnchorPosition.BottomRight:
                case AnchorPosition.BottomLeft:
                    bChangeWidth = true;
                    bChangeHeight = true;
                    break;

                case AnchorPosition.None:
                default:
                    bChangeLeft = true;
                    bChangeTop = true;
                    bChangeWidth = true;
                    bChangeHeight = true;
                    break;
            }
        }

        /// <summary>
        /// Checks whether r already sits where the anchor would put it. The result depends on the
        /// size given to Init.
        /// </summary>
        public bool IsConvasBoxGoodForAnchor(Rectangle r, AnchorPosition anchor)
        {
            bool bGood = false;
            switch (anchor)
            {
                case AnchorPosition.Center:
                    // Uses the same rounded-down division as the update, so an exact equality test
                    // matches a centred box.
                    if (r.X == (_szImage.Width - r.Width) / 2 && r.Y == (_szImage.Height - r.Height) / 2)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.MiddleLeft:
                    if (r.X == 0 && r.Y == 0 && r.Height == _szImage.Height)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.TopLeft:
                    if (r.X == 0 && r.Y == 0)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.TopCenter:
                    if (r.X == 0 && r.Y == 0 && r.Width == _szImage.Width)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.TopRight:
                    if (r.X == _szImage.Width - r.Width && r.Y == 0)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.MiddleRight:
                    if (r.X == _szImage.Width - r.Width && r.Y == 0 && r.Height == _szImage.Height)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.BottomRight:
                    if (r.X == _szImage.Width - r.Width && r.Y == _szImage.Height - r.Height)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.BottomCenter:
                    if (r.X == 0 && r.Y == _szImage.Height - r.Height && r.Width == _szImage.Width)
                    {
                        bGood = true;
                    }
                    break;

                case AnchorPosition.BottomLeft:
                    if (r.X == 0 && r.Y == _szImage.Height - r.Height)
                    {
                        bGood = true;
                    }
                    break;

                // No anchor, or an unlisted value, accepts any rectangle.
                case AnchorPosition.None:
                default:
                    bGood = true;
                    break;
            }
            return bGood;
        }
    }
}
