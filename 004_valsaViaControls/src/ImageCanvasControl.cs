/*
 * Double-buffered control that paints an image with a document overlay, shades everything outside
 * an editable canvas box, and lets the user zoom, pan or move the box. The zoom manager owns the
 * image-to-view mapping. Its converter is shared by the image displayer and the box controller, so
 * a zoom or pan changes all drawing at once. Mouse drags come through the MouseDragger, which
 * calls back into the IDragHost methods, and the toolbar's current button decides whether a drag
 * edits the box or pans. Init must be called with the picture source and toolbar before the
 * control paints or handles the mouse. Box edits are reported through DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class ImageCanvasControl : UserControl, IDragHost
    {
        /// <summary>
        /// Public delegate field raised after each box move, both during and at the end of an edit
        /// drag. Read the new box with CollectCanvasBoxData.
        /// </summary>
        public EventHandler DataChanged;

        private IPicBox _picBox;
        private IPicDocument _picDoc;
        private MouseDragger _dragger;
        private CanvasBoxController _canvasBox;
        private ImageZoomManager _zoomManager;
        private IToolbarHost _toolbarHost;
        /// <summary>
        /// Also held by the box controller, so it must be updated in place (UpdateData uses
        /// CopyFrom) rather than replaced.
        /// </summary>
        private CanvasSettings _data;

        private ImageDisplayer _imageDisplayer;

        /// <summary>
        /// Margin in view pixels kept around the content when zooming to full extent.
        /// </summary>
        private readonly int _margin = 10;
        private IImageSpaceConverter _imageSpaceConverter;
        private IContainer components;

        public ImageCanvasControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // Repaints the whole control on every resize, because the image layout depends on the
            // full client size.
            ResizeRedraw = true;
            _zoomManager = new ImageZoomManager();
            // Width and Height here are the designer size set in InitializeComponent. The Load and
            // SizeChanged handlers pass the real size later.
            _zoomManager.UpdateViewSize(Width, Height);
            _imageSpaceConverter = _zoomManager.ImageSpaceConverter;
            _imageDisplayer = new ImageDisplayer(_imageSpaceConverter);
            _imageDisplayer.DrawBoundary = false;
            _dragger = new MouseDragger();
            _dragger.Init(this, this);
            _dragger.Enabled = true;
            _data = new CanvasSettings();
            _canvasBox = new CanvasBoxController(_data, _imageSpaceConverter);
        }

        public void Init(IPicBox picBox, IPicDocument picDoc, IToolbarHost toolbarHost)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _toolbarHost = toolbarHost;

            // ImageSize reads from _picBox, so it is only usable after the assignment above.
            var rImgSize = new Rectangle(0, 0, ImageSize.Width, ImageSize.Height);
            _zoomManager.UpdateSizeWithImage(_picBox.GetImage(), rImgSize);
            _canvasBox.Init(_picBox.ImageSize);
        }

        public void UpdateData(CanvasSettings data)
        {
            // Copies into the shared instance instead of assigning a new one, so the box
            // controller keeps seeing the same settings object.
            _data.CopyFrom(data);
            // ValidateBox runs before UpdateBox, so the editor never receives a box with zero or
            // negative size.
            ValidateBox();
            _canvasBox.UpdateBox();
        }

        public void CollectCanvasBoxData(ref Rectangle data)
        {
            // Rectangle is a struct, so the caller gets a copy; changing it does not alter the
            // stored box.
            data = _data.Box;
        }

        public bool ZoomIn()
        {
            // Zooming in multiplies by 1.2 and zooming out by 0.8, and these are not inverses: one
            // step in then one step out leaves 1.2*0.8 = 0.96 of the starting factor.
            var zoomFactor = _zoomManager.ZoomFactor*1.2f;
            return ZoomTo(zoomFactor);
        }

        public bool ZoomOut()
        {
            var zoomFactor = _zoomManager.ZoomFactor*.8f;
            return ZoomTo(zoomFactor);
        }

        public bool ZoomToFullExtent()
        {
            var rImage = new RectangleF(0f, 0f, ImageSize.Width, ImageSize.Height);
            var rBox = (RectangleF) _data.Box;
            // The union covers both image and box, since the box may extend beyond the image.
            var rMaxExtent = RectangleF.Union(rImage, rBox);
            // The margin is converted at the current zoom and doubled. Inflate then adds it to
            // each side, so a gap of 5 image units widens the extent by 10.
            var gap = CoordConverterHelper.DistanceView2Image(_imageSpaceConverter, _margin)*2;
            rMaxExtent.Inflate(gap, gap);

            return ZoomToExtents(rMaxExtent);
        }

        /// <summary>
        /// Same as the two-argument overload with optimizePosition set to true.
        /// </summary>
        public bool ZoomToExtents(RectangleF r)
        {
            var bRet = false;
            if (_zoomManager.ZoomToImageExtents(r, true))
            {
                _canvasBox.UpdateBox();
                Invalidate();
                bRet = true;
            }
            return bRet;
        }

        public bool ZoomToExtents(RectangleF r, bool optimizePosition)
        {
            var bRet = false;
            if (_zoomManager.ZoomToImageExtents(r, optimizePosition))
            {
                _canvasBox.UpdateBox();
                Invalidate();
                bRet = true;
            }
            return bRet;
        }

        public void CenterViewAt(PointF pt)
        {
            // The pan distance is the control center minus the point's current view position. With
            // center (100,100) and the point at (150,80), the view pans by (-50,20); the cast
            // truncates fractions.
            var ptView = ImageSpaceConverterHelper.ImageToView(_imageSpaceConverter, pt);
            var ptCenter = UtilGraphic.GetRectangleCenter(new RectangleF(0f, 0f, Size.Width, Size.Height));
            Pan((int) (ptCenter.X - ptView.X), (int) (ptCenter.Y - ptView.Y));
        }

        public void Redraw()
        {
            Invalidate();
        }

        public Size ImageSize
        {
            get { return _picBox.ImageSize; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                var bHandle = IsHandleCreated;
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                // Without an open image there is nothing to zoom. Returning here also skips
                // base.OnMouseWheel, so MouseWheel handlers are not raised.
                if (!IsMouseWheelAllowed())
                {
                    return;
                }
                float zoomFactor;
                // Any non-positive delta, including zero, zooms out.
                if (e.Delta > 0)
                {
                    zoomFactor = _zoomManager.ZoomFactor*1.2f;
                }
                else
                {
                    zoomFactor = _zoomManager.ZoomFactor*.8f;
                }
                // The result is ignored; an out-of-range factor just leaves the zoom unchanged.
                ZoomTo(zoomFactor);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }
            base.OnMouseWheel(e);
        }

        private void ImageCanvasControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Errors while painting are logged rather than propagated out of the Paint event.
                DrawControl(e.Graphics);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }
        }

        private void ImageCanvasControl_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored until the window handle exists. After that the zoom manager learns the
                // new view size and the editor box is refreshed.
                if (IsHandleCreated)
                {
                    if (_zoomManager != null)
                    {
                        _zoomManager.UpdateViewSize(Width, Height);
                    }
                    _canvasBox.UpdateBox();
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }
        }

        private void ImageCanvasControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (_zoomManager != null)
                {
                    _zoomManager.UpdateViewSize(Width, Height);
                }
                _canvasBox.UpdateBox();
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }
        }

        #region IDragHost Members

        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        public bool CanDragStart(int xMouse, int yMouse)
        {
            // In edit mode a drag may only start on a control point or on the box frame, so clicks
            // elsewhere do nothing. In panning mode any point starts a drag, and other tool
            // buttons never drag.
            if (IsInEdit())
            {
                return _canvasBox.HitTest(xMouse, yMouse);
            }
            if (IsInPanning())
            {
                return true;
            }
            return false;
        }

        public void OnMouseMove(int xMouse, int yMouse)
        {
            try
            {
                // The cursor depends on the tool and, in edit mode, on what the pointer is over.
                SetCursor(xMouse, yMouse);
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        public void OnMouseDown(int xMouse, int yMouse)
        {
        }

        public void OnMouseDown(MouseButtons button, int x, int y)
        {
        }

        public void OnMouseUp(MouseButtons button, int x, int y)
        {
        }

        public void OnDragMove(int xMouse, int yMouse)
        {
            int xDelta, yDelta;
            // The delta from the dragger is in view pixels; MoveBy converts it to image units.
            _dragger.GetDelta(out xDelta, out yDelta);

            if (IsInEdit())
            {
                // The box follows the mouse during the drag, and listeners are notified on every
                // move.
                _canvasBox.MoveBy(xDelta, yDelta);
                FireEvent_DataChanged();
                Redraw();
            }
            // While panning, only the cursor changes during the drag; the view itself moves once,
            // in AfterDragFinish.
            SetDraggingCursor();
        }

        public void BeforeDragStart(int xMouse, int yMouse)
        {
            if (IsInEdit())
            {
                // Loads the stored box into the editor and passes it the starting point in image
                // units.
                _canvasBox.StartEditAt(xMouse, yMouse);
            }
        }

        public void AfterDragFinish(int xMouse, int yMouse)
        {
            int xDelta, yDelta;
            _dragger.GetDelta(out xDelta, out yDelta);
            if (IsInEdit())
            {
                _canvasBox.MoveBy(xDelta, yDelta);
                FireEvent_DataChanged();
            }
            else if (IsInPanning())
            {
                // Panning is applied here with the drag's delta, since the view did not move
                // during the drag.
                Pan(xDelta, yDelta);
            }
            Redraw();
        }

        private void SetImageBackgroundColor(SimpleColor simpleColor)
        {
            byte alpha;
            Color crColor;
            // GetColor returns alpha separately; only the color part reaches the displayer.
            simpleColor.GetColor(out alpha, out crColor);
            _imageDisplayer.BackColor = crColor;
        }

        #endregion

        #region private functions

        #region event functions

        private void DrawControl(Graphics g)
        {
            // There is nothing to draw until the handle exists and an image is open.
            if (!IsHandleCreated)
            {
                return;
            }
            if ((_picBox == null) || (!_picBox.HasImageOpened))
            {
                return;
            }
            // Order matters. PrepareBoxForDrawing caches the view rectangle that FillBox and
            // DrawBox use. The fill goes underneath, the image over it, the mask over the image,
            // and the box frame last so it stays visible.
            _canvasBox.PrepareBoxForDrawing();
            _canvasBox.FillBox(g, Size);
            DrawImage(g);
            _canvasBox.DrawImageMask(g);
            _canvasBox.DrawBox(g);
        }

        private void DrawImage(Graphics g)
        {
            _imageDisplayer.ShowImage(g, _picBox.GetImage(), Size);
            // The overlay is drawn with the same converter as the image, so the two line up at any
            // zoom.
            _picDoc.Draw(g, _imageSpaceConverter, false);
        }

        private bool IsMouseWheelAllowed()
        {
            return ((_picBox != null) && (_picBox.HasImageOpened));
        }

        private bool ZoomTo(float zoomFactor)
        {
            // A factor the zoom manager rejects leaves the view untouched and returns false.
            if (!_zoomManager.IsZoomInFactorValid(zoomFactor))
            {
                return false;
            }
            _zoomManager.SetZoomInFactor(zoomFactor);
            _canvasBox.UpdateBox();
            Invalidate();
            return true;
        }

        private bool Pan(int deltaX, int deltaY)
        {
            var bRet = false;
            // Repaints only when the zoom manager reports that the pan was applied.
            if (_zoomManager.PanImage(deltaX, deltaY, false))
            {
                Invalidate();
                bRet = true;
            }
            return bRet;
        }

        #endregion

        #region cusor functions

        private void SetNotDraggingCursor(int xMouse, int yMouse)
        {
            if (IsInEdit())
            {
                // May be null when the pointer is on neither a control point nor the frame.
                Cursor = GetEditCursor(xMouse, yMouse);
            }
            else if (IsInPanning())
            {
                Cursor = SystemCursorFactory.GetInstance().GetCursor(CursorType.MousePreparePanning);
            }
        }

        private bool IsInEdit()
        {
            // The mode comes from the index of the toolbar's currently selected button.
            return _toolbarHost.GetCurrentButton() == 0;
        }

        private bool IsInPanning()
        {
            return _toolbarHost.GetCurrentButton() == 4;
        }

        private void SetCursor(int xMouse, int yMouse)
        {
            // While dragging, the drag cursor is kept instead of re-running the hit test.
            if (_dragger.IsDragging)
            {
                SetDraggingCursor();
            }
            else
            {
                SetNotDraggingCursor(xMouse, yMouse);
            }
        }

        private Cursor GetEditCursor(int xMouse, int yMouse)
        {
            Cursor csrReturn = null;
            ControlPoint ptControl;
            bool isOnFrame;
            // Control points take priority over the frame: SizeAll is used only when no control
            // point was hit.
            _canvasBox.HitTest(xMouse, yMouse, out ptControl, out isOnFrame);
            if (ptControl != null)
            {
                var xType = ControlPointCursor.GetCursorTypeForControlPoint(ptControl.Type);
                csrReturn = SystemCursorFactory.GetInstance().GetCursor(xType);
            }
            else if (isOnFrame)
            {
                csrReturn = SystemCursorFactory.GetInstance().GetCursor(CursorType.SizeAll);
            }
            return csrReturn;
        }

        private void SetDraggingCursor()
        {
            // In edit mode the cursor set before the drag is kept.
            if (IsInPanning())
            {
                Cursor = SystemCursorFactory.GetInstance().GetCursor(CursorType.Panning);
            }
        }

        #endregion

        private void FireEvent_DataChanged()
        {
            // Only notifies when a handler is attached.
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void ValidateBox()
        {
            var xRect = _data.Box;
            // A box with no area is replaced by the full image rectangle (0, 0, ImageSize.Width,
            // ImageSize.Height).
            if ((xRect.Width <= 0) || (xRect.Height <= 0))
            {
                xRect.X = 0;
                xRect.Y = 0;
                xRect.Width = ImageSize.Width;
                xRect.Height = ImageSize.Height;
                _data.Box = xRect;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The displayer is not part of components, so it is disposed here.
                if (_imageDisplayer != null)
                {
                    _imageDisplayer.Dispose();
                    _imageDisplayer = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ImageCanvasControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "ImageCanvasControl";
            Size = new Size(209, 208);
            Load += ImageCanvasControl_Load;
            SizeChanged += ImageCanvasControl_SizeChanged;
            Paint += ImageCanvasControl_Paint;
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
