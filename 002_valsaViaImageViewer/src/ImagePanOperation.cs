using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Operation for image panning
    /// </summary>
    public class ImagePanOperation : ICanvasOperation, IDragHost
    {

        #region Fields

        private CursorController _cursorController;
        private Control _imgCanvasControl;  // image canvas

        private IImageViewer _imageViewer;

        /// <summary>
        /// The dragger is bound to the canvas control and reports back to this object through
        /// IDragHost, so mouse handling for panning runs through the callbacks below.
        /// </summary>
        private MouseDragger _dragger;
        private int _xCurrent;              //save position of current drag point
        private int _yCurrent;
        #endregion

        /// <summary>
        /// ImagePanOperation Constructor
        /// </summary>
        /// <param name="cursorController"></param>
        /// <param name="imageViewer"></param>
        /// <param name="imgCanvasControl"></param>
        public ImagePanOperation(CursorController cursorController,
                                 IImageViewer imageViewer,
                                 Control imgCanvasControl)
        {
            _cursorController = cursorController;
            _imgCanvasControl = imgCanvasControl;
            _imageViewer = imageViewer;

            _dragger = new MouseDragger();
            _dragger.Init(imgCanvasControl, this);
        }

        #region ICanvasOperation Members

        /// <summary>
        /// get cursor shown for this canvas operation
        /// </summary>
        /// <returns></returns>
        public Cursor GetSuggestedCursor()
        {
            // The cursor changes while a drag is active, so callers should ask for it again when a
            // drag starts or ends.
            CursorType ct = _dragger.IsDragging ? CursorType.PanImageMove : CursorType.PanImage;
            return _cursorController.GetCursor(ct);
        }

        /// <summary>
        /// draw handler 
        /// </summary>
        /// <param name="g"></param>
        public void Draw(Graphics g)
        {

        }

        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            get { return _dragger.Enabled; }
            set { _dragger.Enabled = value; }
        }

        /// <summary>
        /// cancel this Operation,          
        /// </summary>
        public void Cancel()
        {
            // The dragger is disabled before an active drag is cancelled, so no new drag can start
            // during or after the cancel.
            Enabled = false;
            if (_dragger.IsDragging)
                _dragger.CancelDragging();
        }

        /// <summary>
        /// whether this Operation can deal with message of right button
        /// </summary>
        /// <returns></returns>
        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        #endregion

        #region IDragHost Members

        /// <summary>
        /// can the drag start (mouse down), get the current draging point simultaneously.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool CanDragStart(int x, int y)
        {
            // A drag with a negative coordinate is refused, and the stored point is left as it
            // was; the point is stored only for a drag that is accepted.
            if (x < 0 || y < 0) return false; // out of display area 

            //save start point for dragging
            _xCurrent = x;
            _yCurrent = y;

            return true;
        }

        /// <summary>
        /// response to mouse move
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseMove(int x, int y)
        {

        }

        /// <summary>
        /// response to mouse down
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseDown(int x, int y)
        {

        }

        /// <summary>
        /// response to mouse down
        /// </summary>
        /// <param name="button"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseDown(MouseButtons button, int x, int y)
        {

        }

        /// <summary>
        /// response to mouse up
        /// </summary>
        /// <param name="button"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseUp(MouseButtons button, int x, int y)
        {

        }

        /// <summary>
        /// response to mouse move
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnDragMove(int x, int y)
        {
            // The offset is measured from the previous move, not from where the drag started, so
            // Pan receives small steps. For example, a drag from x 100 to 103 and then to 110
            // gives Pan(3, 0) and then Pan(7, 0).
            int ixOffset = x - _xCurrent;
            int iyOffset = y - _yCurrent;
            _imageViewer.Pan(ixOffset, iyOffset);

            //save current point as the start for next drag
            _xCurrent = x;
            _yCurrent = y;
        }

        /// <summary>
        /// Before start drag operation, do some initialization
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void BeforeDragStart(int x, int y)
        {
            
        }

        /// <summary>
        /// get this operation out of mouse event handling waiting state.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AfterDragFinish(int x, int y)
        {
            
        }
        #endregion

        /// <summary>
        /// True only while a drag is in progress.
        /// </summary>
        public bool IsPanning
        {
           get { return _dragger.IsDragging;}
        }
    }
}
