/*
 * Draws one of eight resource bitmaps as a slider pointer placed beside a tip point. The direction
 * picks the bitmap, normal or highlighted, and the side of the tip on which the image sits. Along
 * the other axis the image is centred on the tip. Width and Height report the size of the normal
 * up bitmap loaded in the constructor.
 */
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
    public class SliderPointer
    {
        #region Construction Methods
        public SliderPointer()
        {
            _bmpPointerNormalUp = Resources.pointer_normal_up;
            _bmpPointerNormalDown = Resources.pointer_normal_down;
            _bmpPointerNormalLeft = Resources.pointer_normal_left;
            _bmpPointerNormalRight = Resources.pointer_normal_right;
            _bmpPointerHighlightUp = Resources.pointer_highlight_up;
            _bmpPointerHighlightDown = Resources.pointer_highlight_down;
            _bmpPointerHighlightLeft = Resources.pointer_highlight_left;
            _bmpPointerHighlightRight = Resources.pointer_highlight_right;

            // The reported size comes from the up bitmap only, while DrawAt uses each chosen
            // bitmap's own size.
            _wPointer = this._bmpPointerNormalUp.Width;
            _hPointer = this._bmpPointerNormalUp.Height;
        }

        private int _wPointer;
        private int _hPointer;

        private Bitmap _bmpPointerNormalUp;
        private Bitmap _bmpPointerNormalDown;
        private Bitmap _bmpPointerNormalLeft;
        private Bitmap _bmpPointerNormalRight;
        private Bitmap _bmpPointerHighlightUp;
        private Bitmap _bmpPointerHighlightDown;
        private Bitmap _bmpPointerHighlightLeft;
        private Bitmap _bmpPointerHighlightRight;
        #endregion

        public int Width
        {
            get
            {
                return _wPointer;
            }
        }

        public int Height
        {
            get
            {
                return _hPointer;
            }
        }

        public void DrawAt(Graphics g, int xTip, int yTip, FourWayDirection direction, bool bHighLight)
        {
            Bitmap bmpPointer = GetPointerImage(direction, bHighLight);
            int nWidth = bmpPointer.Width;
            int nHeight = bmpPointer.Height;

            Rectangle rcTarget;
            // Left puts the image's right edge at xTip and Right its left edge. Up puts its bottom
            // edge at yTip, and Down or any other value its top edge. For example, a 10x12 bitmap
            // with tip (50,40) and Up gives the rectangle (45,28,10,12).
            switch (direction)
            {
                case FourWayDirection.Left:
                    rcTarget = new Rectangle(xTip - nWidth, yTip - nHeight / 2, nWidth, nHeight);
                    break;

                case FourWayDirection.Right:
                    rcTarget = new Rectangle(xTip, yTip - nHeight / 2, nWidth, nHeight);
                    break;

                case FourWayDirection.Up:
                    rcTarget = new Rectangle(xTip - nWidth / 2, yTip - nHeight, nWidth, nHeight);
                    break;

                case FourWayDirection.Down:
                default:
                    rcTarget = new Rectangle(xTip - nWidth / 2, yTip, nWidth, nHeight);
                    break;
            }
            UtilDrawing.DrawImage(g, bmpPointer, rcTarget);
        }

        /// <summary>
        /// Up selects the down bitmaps, and Down or any unlisted direction the up bitmaps, while
        /// Left and Right use the bitmaps with their own names. Changing this mapping changes which
        /// art DrawAt places on each side of the tip.
        /// </summary>
        private Bitmap GetPointerImage(FourWayDirection direction, bool bHighLight)
        {
            Bitmap bmpPointer = null;
            switch (direction)
            {
                case FourWayDirection.Left:
                    bmpPointer = bHighLight ? this._bmpPointerHighlightLeft : this._bmpPointerNormalLeft;
                    break;

                case FourWayDirection.Right:
                    bmpPointer = bHighLight ? this._bmpPointerHighlightRight : this._bmpPointerNormalRight;
                    break;

                case FourWayDirection.Up:
                    bmpPointer = bHighLight ? this._bmpPointerHighlightDown : this._bmpPointerNormalDown;
                    break;

                case FourWayDirection.Down:
                default:
                    bmpPointer = bHighLight ? this._bmpPointerHighlightUp : this._bmpPointerNormalUp;
                    break;
            }
            return bmpPointer;
        }


    }
}
