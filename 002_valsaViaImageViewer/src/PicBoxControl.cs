/*
 * Hosts an image inside a scrollable, zoomable view and routes all viewing, painting and input for
 * it through a set of helper objects. The image provider holds the original and processed bitmaps,
 * the zoom manager owns the coordinate converter, and the scroll bar controller and displayer
 * share that converter. Calls that change the image, canvas, zoom or position follow the same
 * order: update the zoom manager, then the scroll bars, then invalidate for a repaint, then raise
 * the change events. Init must run after construction so that a displayer exists before the first
 * paint. Mouse and key input from the inner image control is forwarded to the public events; wheel
 * input zooms unless a subscriber handles it.
 */
namespace valsaVia.ImageViewer
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    using valsaVia.Interface;
    using valsaVia.Utility;
    using System.Collections.Generic;
    using System.Drawing.Imaging;

    /// <summary>
    /// Acts both as the user control placed on a form and as the viewer API that callers drive
    /// through the two interfaces.
    /// </summary>
    public class PicBoxControl : UserControl, IPicBox, IImageViewer
    {
        #region event handlers
        /// <summary>
        /// Raised with the zoom factor, a full-extent flag and an empty flag after zoom changes,
        /// resizes and image loads.
        /// </summary>
        public event ZoomUpdateEventHandler ZoomUpdate;

        /// <summary>
        /// Raised on mouse move with the canvas position under the cursor, only while an image is
        /// open.
        /// </summary>
        public event ImageCursorMoveEventHandler ImageCursorMove;

        /// <summary>
        /// Raised with the visible image rectangle after zooming, panning or resizing, only while
        /// an image is open.
        /// </summary>
        public event ExtentChangedEventHandler ExtentChanged;

        /// <summary>
        /// Raised during each paint after the image is drawn and before add-on controls and the
        /// operation overlay draw.
        /// </summary>
        public event AfterDrawImageEventHandler AfterDrawImage;



        /// <summary>
        /// The Control* mouse and key events forward the inner image control's input unchanged,
        /// with any subscriber exception logged.
        /// </summary>
        public event MouseDownEvent ControlMouseDown;

        public event MouseMoveEvent ControlMouseMove;

        public event MouseUpEvent ControlMouseUp;

        public event MouseDoubleClickEvent ControlMouseDoubleClick;

        /// <summary>
        /// Subscribers can set Handled on the extended arguments to stop the default wheel zoom.
        /// </summary>
        public event MouseWheelEvent ControlMouseWheel;

        public event KeyDownEvent ControlKeyDown;

        public event KeyDownEvent ControlKeyUp;

        /// <summary>
        /// Raised whenever the displayed bitmap is rebuilt, replaced or cleared; the display cache
        /// is cleared just before.
        /// </summary>
        public event EventHandler ImageChanged;

        /// <summary>
        /// Raised only when the effective canvas box differs from the one in use before the
        /// settings changed.
        /// </summary>
        public event EventHandler CanvasChanged;
        #endregion

        /// <summary>
        /// Holds the original image and the processed image built from the display settings and
        /// modifiers.
        /// </summary>
        private ImageProvider _imgProvider;
        /// <summary>
        /// Created only in Init, so painting, Clear and the image-changed path all need Init to
        /// have run first.
        /// </summary>
        private ImageDisplayer _imgDisp;
        /// <summary>
        /// Optional; null until EditToolbar is set, and the Escape handler checks it before use.
        /// </summary>
        private IToolBoxManager _editToolbar = null;
        /// <summary>
        /// Owns the zoom factor, view size and the image space converter that the scroll bars and
        /// displayer also use.
        /// </summary>
        private ImageZoomManager _zoomManager;
        private CanvasOperationController _imgOperationController;
        private ImageScrollBarControl _imgScrollBarControl;
        private AddOnControlManager _addOnCtrlManager;
        /// <summary>
        /// Set only while UpdateScrollBars changes scroll bar visibility, so paints raised by that
        /// layout change draw nothing.
        /// </summary>
        private bool _suppressPaintingImage = false;

        private ImageDisplaySettings _imgSettings;

        private VisibilitySettings _visibilitySettings = null;
        /// <summary>
        /// Cached resolution; zero means not yet known, and Clear resets it to zero.
        /// </summary>
        private double _imageDPI = (double)0;
        Color _crBorder = Color.FromArgb(176, 176, 176);
        private IImageModifier _finalImageModifier;

        private System.ComponentModel.IContainer components = null;
        private Panel _panelBase;
        private ImageControl _imageControl;
        private VScrollBar _vScrollBar;
        private HScrollBarImageControl _hScrollBarImageCtrl;

        /// <summary>
        /// InitializeComponent must come first because InitMembers passes the child controls it
        /// creates into the helper objects.
        /// </summary>
        public PicBoxControl()
        {
            this.InitializeComponent();

            this.InitMembers();

            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The operation controller and the scroll bar controller both receive the zoom manager's
        /// converter or the child controls, so the zoom manager and provider are built before them.
        /// </summary>
        private void InitMembers()
        {
            _imgProvider = new ImageProvider();
            _zoomManager = new ImageZoomManager();

            _imgOperationController = new CanvasOperationController(
                SystemCursorFactory.GetInstance().CursorController,
                this, 
                this._imageControl);
            _imgScrollBarControl = new ImageScrollBarControl(this._vScrollBar, this._hScrollBarImageCtrl, _zoomManager.ImageSpaceConverter, _imgProvider, this);

            // events
            _imageControl.MouseWheel += new MouseEventHandler(OnImageControl_MouseWheel);
            _imageControl.KeyDown += new KeyEventHandler(OnImageControlKeyDown);
            _imageControl.KeyUp += new KeyEventHandler(OnImageControlKeyUp);

            _addOnCtrlManager = new AddOnControlManager(_imageControl);

            _imgSettings = new ImageDisplaySettings();
        }

        /// <summary>
        /// Must be called before the control paints or is cleared, since the displayer built here
        /// is used by DrawContent, Clear and the image-changed event. The displayer takes its
        /// background from the image control so both fill with the same color.
        /// </summary>
        public void Init(VisibilitySettings visibilitySettings = null)
        {
            _imgDisp = new ImageDisplayer(_zoomManager.ImageSpaceConverter);
            this._imgDisp.BackColor = _imageControl.BackColor;

            // A null value means the image is always visible, as the ImageVisible property shows.
            _visibilitySettings = visibilitySettings;
        }

        #region events handling
        /// <summary>
        /// Recomputes the view size for the new control size, then repaints and raises zoom and
        /// extent events when an image is open.
        /// </summary>
        private void PicBoxControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // Returns early while no window handle exists, such as resizes raised during
                // construction before the helper objects are built.
                if (IsHandleCreated == false)
                {
                    return;
                }

                this.UpdateViewAndScrollBars(false);

                if (this.HasImageOpened)
                {
                    this.RefreshImage();

                    this.FireEvent_ControlZoomUpdate();
                    this.FireEvent_ControlExtentChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// The cursor is updated first so that subscribers to the forwarded move see the cursor
        /// chosen for the new position.
        /// </summary>
        private void OnImageControl_MouseMove(object sender, MouseEventArgs e)
        {
            try 
            {
                this.UpdateCursor();

                this.FireEvent_ControlCursorPosition(e.X, e.Y);
                this.FireEvent_ControlMouseMove(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnImageControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.UpdateCursor();
                this.FireEvent_ControlMouseUp(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnImageControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.UpdateCursor();
                this.FireEvent_ControlMouseDown(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }


        private void OnImageControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                this.FireEvent_ControlMouseDoubleClick(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Paints in layers: canvas background and image, then AfterDrawImage subscribers, then
        /// add-on controls, then the operation controller's overlay on top. Any exception is logged
        /// so a failing paint does not break the control.
        /// </summary>
        private void OnImageControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // UpdateScrollBars sets this flag while scroll bar visibility changes, because the
                // view size is briefly stale then.
                if (_suppressPaintingImage == true)
                {
                    return;
                }

                Graphics g = e.Graphics;

                this.DrawContent(g);

                this.FireEvent_ControlAfterDrawImage(e);
                _addOnCtrlManager.AfterDrawImage(g);
                _imgOperationController.Draw(g);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Escape cancels a running viewing operation, returns the toolbar to its default button
        /// and resets the cursor; the key is forwarded to subscribers in every case. Errors here
        /// are shown to the user rather than only logged.
        /// </summary>
        private void OnImageControlKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape && this._imgOperationController.IsInViewingOperation)
                {
                    _imgOperationController.CancelImageViewingOperation();
                    if (null != _editToolbar)
                    {
                        _editToolbar.PushDefaultButton();
                    }
                    this.CurrentCursor = Cursors.Default;                    
                    RefreshImage();
                }

                FireEvent_ControlKeyDown(e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnImageControlKeyUp(object sender, KeyEventArgs e)
        {
            FireEvent_ControlKeyUp(e);
        }

        /// <summary>
        /// Default wheel behavior zooms by a constant factor per notch, in for positive delta and
        /// out otherwise. A subscriber that sets Handled, or the absence of an image, makes the
        /// handler return before zooming and before the base handler runs.
        /// </summary>
        private void OnImageControl_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                ExtendedMouseEventArgs extendedEventArgs = new ExtendedMouseEventArgs(e);

                this.FireEvent_ControlMouseWheel(extendedEventArgs);
                if (extendedEventArgs.Handled == true)
                {
                    return;
                }

                if (this.IsMouseWheelAllowed() == false)
                {
                    return;
                }

                ZoomOptions opt = new ZoomOptions();
                if (e.Delta > 0)
                {
                    opt.ZoomFactor = _zoomManager.ZoomFactor * Constants.IncreaseZoomInFactor;
                }
                else
                {
                    opt.ZoomFactor = _zoomManager.ZoomFactor * Constants.DecreaseZoomInFactor;
                }

                // With Alt held or the zoom-around-mouse setting on, the zoom keeps the canvas
                // point under the mouse fixed, using ZoomTo with options.
                if (UtilKeyboard.IsAltKeyPressed() ||
                    SystemEnv.GetInstance().GeneralSettings.ZoomAroundMousePosition)
                {
                    opt.ZoomToCenter = true;
                    opt.CenterAtX = e.X;
                    opt.CenterAtY = e.Y;
                }

                this.ZoomTo(opt);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }

            // Reached only when no early return fired, after the zoom has been applied.
            base.OnMouseWheel(e);
        }
        #endregion

        /// <summary>
        /// Sets the zoom manager's view size to the control size minus any visible scroll bars,
        /// then lets UpdateScrollBars correct visibility and positions.
        /// </summary>
        private void UpdateViewAndScrollBars(bool bForce)
        {
            int width, height;

            this.CalcWouldBeViewSize(out width, out height);
            this._zoomManager.UpdateViewSize(width, height);

            UpdateScrollBars(bForce);
        }

        /// <summary>
        /// Update the scrollbars' visibility and positions based on the current zoom factor
        /// </summary>
        /// <param name="bForce">force flag</param>
        private void UpdateScrollBars(bool bForce)
        {
            bool hVisible = false;
            bool vVisible = false;
            // The previous flag is restored in finally rather than reset to false, so a caller
            // that already suppressed painting keeps it suppressed.
            bool oldSuppress = this._suppressPaintingImage;

            try
            {
                // When visibility changes, the image control has a new size, so the view size is
                // read again from it before the scroll bar positions are updated.
                if (_imgScrollBarControl.DetermineScrollBarsVisibility(this._zoomManager.ZoomFactor, out hVisible, out vVisible) == true)
                {
                    this._suppressPaintingImage = true;
                    this._imgScrollBarControl.SetVisible(hVisible, vVisible);
                    this._zoomManager.UpdateViewSize(_imageControl.Width, _imageControl.Height);
                }

                _imgScrollBarControl.Update();
            }
            finally
            {
                this._suppressPaintingImage = oldSuppress;
            }
        }

        /// <summary>
        /// Example: a control 800 wide with a 17-pixel vertical scroll bar visible gives a view
        /// width of 783; with it hidden, 800.
        /// </summary>
        private void CalcWouldBeViewSize(out int width, out int height)
        {
            width = (this._imgScrollBarControl.VScrollBarVisible == true) ? this.Width - this._imgScrollBarControl.WidthVScrollBar : this.Width;
            height = (this._imgScrollBarControl.HScrollBarVisible == true) ? this.Height - this._imgScrollBarControl.HeightHScrollBar : this.Height;
        }

        private bool IsMouseWheelAllowed()
        {
            return this._imgProvider.HasImage;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Check the image display settings for the canvas settings.
        /// If not canvas settings exist, the canvas settings will be created.
        /// If the canvas settings doesn't contain valid CanvasBox rectangle, the image size will be used for the CanvasBox.
        /// </summary>
        private void CheckCanvasBox()
        {
            if (null == this._imgSettings.CanvasSettings)
            {
                this._imgSettings.CanvasSettings = new CanvasSettings();
            }

            if (this._imgSettings.CanvasSettings.Box.Width <= 0 ||
                this._imgSettings.CanvasSettings.Box.Height <= 0 )
            {
                Size imgSize = this._imgProvider.ImageSize;
                this._imgSettings.CanvasSettings.Box = new Rectangle(0, 0, imgSize.Width, imgSize.Height);
            }
        }

        /// <summary>
        /// Works on a caller's copy of the rectangle, leaving the stored settings unchanged.
        /// </summary>
        private void CheckCanvasBox(ref Rectangle rBox)
        {
            if (rBox.Width <= 0 || rBox.Height <= 0 )
            {
                Size imgSize = this._imgProvider.ImageSize;
                rBox = new Rectangle(0, 0, imgSize.Width, imgSize.Height);
            }
        }

        private Color GetCanvasColor()
        {
            return SimpleColor.ToDotNetColor(this._imgSettings.CanvasSettings.BackColor);
        }

        /// <summary>
        /// Returns the stored box when it has positive size, otherwise a box at the origin with the
        /// image size.
        /// </summary>
        private Rectangle GetCanvasRectangle()
        {
            int xBox, yBox, widthBox, heightBox;

            Rectangle rBox = this._imgSettings.CanvasSettings.Box;
            if (rBox.Width <= 0 || rBox.Height <= 0)
            {
                xBox = 0;
                yBox = 0;
                widthBox = this.ImageSize.Width;
                heightBox = this.ImageSize.Height;
            }
            else
            {
                xBox = rBox.X;
                yBox = rBox.Y;
                widthBox = rBox.Width;
                heightBox = rBox.Height;
            }

            return new Rectangle(xBox, yBox, widthBox, heightBox);
        }

        /// <summary>
        /// The background fill covers only the area outside the canvas region in view coordinates;
        /// shadow and border are drawn after the image so they lie on top of it.
        /// </summary>
        private void DrawContent(Graphics g)
        {
            Color crBk = this.GetCanvasColor();

            RectangleF rCanvasView = ImageSpaceConverterHelper.GetCanvasRegionInViewCoord(this._zoomManager.ImageSpaceConverter);

            //fill the entire region that is not covered by the canvas - background
            CanvasDrawer.FillCanvas(g, crBk, rCanvasView, this._imageControl.Size);

            //draw the canvas region and the image inside
            if (this.ImageVisible)
            {
                this._imgDisp.ShowImage(g, this._imgProvider.Image);
            }

            //draw canvas shadow
            this._imgDisp.DrawCanvasShadow(g, this._imageControl.Size);

            //draw canvas border
            this._imgDisp.DrawCanvasBorder(g, this._imageControl.Size);
        }

        #region fire events
        /// <summary>
        /// isEmpty is true when no image is open, so listeners can tell an empty viewer from a real
        /// zoom change.
        /// </summary>
        private void FireEvent_ControlZoomUpdate()
        {
            bool isFullExtent = this._zoomManager.IsImageFullExtent;
            float zoomFactor = this._zoomManager.ZoomFactor;
            bool isEmpty = (false == this.HasImageOpened);

            this.FireEvent_ControlZoomUpdate(isFullExtent, zoomFactor, isEmpty);
        }

        private void FireEvent_ControlZoomUpdate(bool isFullExtent, float zoomFactor, bool isEmpty)
        {
            try
            {
                if (ZoomUpdate != null)
                {
                    ZoomUpdateEventArgs zoomUpdateArg = new ZoomUpdateEventArgs();
                    zoomUpdateArg.IsFullExtent = isFullExtent;
                    zoomUpdateArg.ZoomFactor = zoomFactor;
                    zoomUpdateArg.IsEmpty = isEmpty;

                    ZoomUpdate(this, zoomUpdateArg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }

        }

        /// <summary>
        /// Converts the view point to canvas coordinates and flags it out of bounds unless 0 &lt;=
        /// x &lt; canvas width and 0 &lt;= y &lt; canvas height. Example: on a 400x300 canvas,
        /// canvas x of 399.6 is inside and sent as 399, while 400.0 is out of bounds. Coordinates
        /// are truncated toward zero, so -0.5 becomes 0 but is still flagged out of bounds.
        /// </summary>
        private void FireEvent_ControlCursorPosition(int x, int y)
        {
            float xImg = 0F;
            float yImg = 0F;
            bool isOutOfBound = true;

            try
            {
                if (this.HasImageOpened && null != ImageCursorMove)
                {
                    this._zoomManager.ImageSpaceConverter.ViewToCanvas(x, y, out xImg, out yImg);
                    if (xImg >= 0 && xImg < this._zoomManager.ImageSpaceConverter.CanvasWidth
                        && yImg >= 0 && yImg < this._zoomManager.ImageSpaceConverter.CanvasHeight)
                    {
                        isOutOfBound = false;
                    }

                    ImageCursorMoveEventArgs e = new ImageCursorMoveEventArgs((int)xImg, (int)yImg, isOutOfBound);
                    ImageCursorMove(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }

        }

        /// <summary>
        /// The extent counts as full when it starts at or before the image origin and is at least
        /// as wide and tall as the image. Example: an extent of (-10, -5, 620, 410) over a 600x400
        /// image is full. Errors are shown to the user rather than logged.
        /// </summary>
        private void FireEvent_ControlExtentChanged()
        {
            try
            {
                RectangleF rExtent = this.CurrentExtent;
                bool isFullExtent = false;
                if (rExtent.Left <= 0 &&
                    rExtent.Top <= 0 &&
                    rExtent.Width >= this.ImageSize.Width &&
                    rExtent.Height >= this.ImageSize.Height)
                {
                    isFullExtent = true;
                }

                ExtentChangedEventArgs e = new ExtentChangedEventArgs(isFullExtent, rExtent);

                if (this.HasImageOpened && null != ExtentChanged) 
                { 
                    ExtentChanged(this, e); 
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        private void FireEvent_ControlAfterDrawImage(PaintEventArgs e)
        {
            this.FireEvent_ControlAfterDrawImage(e.Graphics, e.ClipRectangle, true);
        }

        /// <summary>
        /// bUseCurrentZoomFactor is passed through to subscribers; paints always pass true.
        /// </summary>
        private void FireEvent_ControlAfterDrawImage(Graphics g, Rectangle clipRectangle, bool bUseCurrentZoomFactor)
        {
            try
            {
                DrawImageEventArgs e = new DrawImageEventArgs(g, clipRectangle, bUseCurrentZoomFactor);

                if (this.HasImageOpened && null != AfterDrawImage) 
                { 
                    AfterDrawImage(this, e); 
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlMouseDown(MouseEventArgs e)
        {
            try
            {
                if (null != this.ControlMouseDown)
                {
                    this.ControlMouseDown(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlMouseMove(MouseEventArgs e)
        {
            try
            {
                if (null != this.ControlMouseMove)
                {
                    this.ControlMouseMove(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlMouseUp(MouseEventArgs e)
        {
            try
            {
                if (null != this.ControlMouseUp)
                {
                    this.ControlMouseUp(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlMouseDoubleClick(MouseEventArgs e)
        {
            try
            {
                if (null != this.ControlMouseDoubleClick)
                {
                    this.ControlMouseDoubleClick(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlMouseWheel(ExtendedMouseEventArgs e)
        {
            try
            {
                if (this.ControlMouseWheel != null)
                {
                    this.ControlMouseWheel(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlKeyDown(KeyEventArgs e)
        {
            try
            {
                if (null != this.ControlKeyDown)
                {
                    this.ControlKeyDown(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlKeyUp(KeyEventArgs e)
        {
            try
            {
                if (null != this.ControlKeyUp)
                {
                    this.ControlKeyUp(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Clearing the displayer's cache before notifying makes the next paint rebuild from the
        /// current provider image.
        /// </summary>
        private void FireEvent_ControlEventImageChanged()
        {
            try
            {
                // clear out the cache so the display image will be updated.
                this._imgDisp.ClearCache();

                if (null != this.ImageChanged)
                {
                    this.ImageChanged(this, new System.EventArgs());
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void FireEvent_ControlEventCanvasChanged()
        {
            try
            {
                if (null != this.CanvasChanged)
                {
                    this.CanvasChanged(this, new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Retrieve if there is an image opened for editing/viewing
        /// </summary>
        public bool HasImageOpened
        {
            get { return this._imgProvider.HasImage; }
        }

        public IToolBoxManager EditToolbar
        {
            set
            {
                this._editToolbar = value;
                this._imgOperationController.Toolbar = value;
            }

        }

        /// <summary>
        /// Get the original image size of the image.
        /// </summary>
        /// <returns>image size</returns>
        public Size OriginalImageSize
        {
            get
            {
                return this._imgProvider.OriginalImageSize;
            }
        }

        public Size ImageSize
        {
            get
            {
                return this._imgProvider.ImageSize;
            }
        }

        /// <summary>
        /// Returns an empty size with no image, the image size when the stored box has no positive
        /// size, and the stored box size otherwise.
        /// </summary>
        public Size CanvasSize
        {
            get
            {
                Rectangle rCanvasBox = this._imgSettings.CanvasSettings.Box;
                if (false == this.HasImageOpened)
                {
                    return new Size(0, 0);
                }
                else if (rCanvasBox.Width <= 0 || rCanvasBox.Height <= 0)
                {
                    return this.ImageSize;
                }
                else
                {
                    return rCanvasBox.Size;
                }
            }
        }

        /// <summary>
        /// Same three cases as CanvasSize, returning the full rectangle so the canvas origin is
        /// kept.
        /// </summary>
        public Rectangle CanvasBox
        {
            get
            {
                Rectangle rCanvasBox = this._imgSettings.CanvasSettings.Box;
                if (false == this.HasImageOpened)
                {
                    return new Rectangle();
                }
                else if (rCanvasBox.Width <= 0 || rCanvasBox.Height <= 0)
                {
                    return new Rectangle(0, 0, this.ImageSize.Width, this.ImageSize.Height);
                }
                else
                {
                    return rCanvasBox;
                }
            }
        }

        public Color CanvasColor
        {
            get
            {
                return SimpleColor.ToDotNetColor(this._imgSettings.CanvasSettings.BackColor);
            }
        }

        public IImageSpaceConverter ImageSpaceConverter
        {
            get
            {
                return this._zoomManager.ImageSpaceConverter;
            }
        }

        public Cursor CurrentCursor
        {
            get
            {
                return this._imageControl.Cursor;
            }
            set
            {
                this._imageControl.Cursor = value;
            }
        }

        /// <summary>
        /// Maps the view's first and last pixel corners to image coordinates and adds one so the
        /// extent spans both end pixels. The result depends on the converter's current zoom and
        /// offset, and can start below zero or run past the image when the view shows space outside
        /// it.
        /// </summary>
        public RectangleF CurrentExtent
        {
            get
            {
                RectangleF rectExtent = new RectangleF();
                float x1, y1, x2, y2;
                int iImageViewerWidth = 0, iImageViewerHeight = 0;

                ImageSpaceConverter.GetViewSize(out iImageViewerWidth, out iImageViewerHeight);

                this.FromViewToImage(0, 0, out x1, out y1);
                this.FromViewToImage(iImageViewerWidth - 1, iImageViewerHeight - 1, out x2, out y2);

                rectExtent.X = x1;
                rectExtent.Y = y1;
                rectExtent.Width = x2 - x1 + 1;
                rectExtent.Height = y2 - y1 + 1;

                return rectExtent;
            }
            set
            {
            }
        }

        public Color BackGroundColor
        {
            get
            {
                return _imageControl.BackColor;
            }
            // The displayer may not exist before Init, so only the image control receives the
            // color in that case.
            set
            {
                _imageControl.BackColor = value;
                if (_imgDisp != null)
                {
                    _imgDisp.BackColor = value;
                }
            }
        }

        public bool ImageVisible
        {
            get
            {
                return (this._visibilitySettings == null ||
                    this._visibilitySettings.ImageVisible == true);
            }
        }

        public double ImageHorizontalResolution
        {
            get
            {
                return this._imgProvider.ImageHorizontalResolution;
            }
        }

        public double ImageVerticalResolution
        {
            get
            {
                return this._imgProvider.ImageVerticalResolution;
            }
        }

        /// <summary>
        /// Uses the horizontal resolution of the open image, read once and cached until Clear;
        /// without an image, or with a resolution of zero, it returns the screen DPI.
        /// </summary>
        public double CurrentDPI
        {
            get
            {
                if (this._imageDPI <= 0 && _imgProvider.HasImage)
                {
                    this._imageDPI = this.ImageHorizontalResolution;
                }

                if (this._imageDPI > 0)
                {
                    return this._imageDPI;
                }
                else
                {
                    return UtilScreen.ScreenDPI;
                }
            }
        }

        public IImageModifier FinalImageModifier
        {
            get
            {
                return this._finalImageModifier;
            }
            set
            {
                this._finalImageModifier = value;
            }
        }



        #endregion

        #region methods
        /// <summary>
        /// Resets the cached DPI, zoom, provider and scroll bars, then raises ImageChanged and
        /// schedules a repaint of the empty view. Init must have run, since the displayer cache is
        /// cleared here.
        /// </summary>
        public void Clear()
        {
            this._imageDPI = 0;
            this._zoomManager.Clear();
            this._imgProvider.Clear();
            this._imgScrollBarControl.Clear();
            _imgDisp.ClearCache();

            FireEvent_ControlEventImageChanged();

            RefreshImage();
        }

        /// <summary>
        /// Loads the original image, resets then applies the given settings, which builds the
        /// processed image and sizes the zoom to the canvas. InternalSetImageOptions also raises
        /// ImageChanged, so subscribers receive it twice here, followed by zoom and extent events.
        /// </summary>
        public void SetImage(Image img, System.IO.Stream stream, IImageDisplaySettings imgSettings)
        {
            this._imgProvider.SetOriginalImage(img, stream);

            this._imgSettings.Init();
            this.InternalSetImageOptions(imgSettings);

            UpdateViewAndScrollBars(true);

            FireEvent_ControlEventImageChanged();

            FireEvent_ControlZoomUpdate();
            FireEvent_ControlExtentChanged();
        }

        public void SetImage(byte[] buf)
        {
            this._imgProvider.SetOriginalImage(buf);

            this._imgSettings.Init();

            this.UpdateViewAndScrollBars(true);

            FireEvent_ControlEventImageChanged();

            FireEvent_ControlZoomUpdate();
            FireEvent_ControlExtentChanged();
        }

        /// <summary>
        /// The old effective canvas box is taken before the settings change so it can be compared
        /// afterwards. Both boxes are resolved through the image-size fallback, so an empty box and
        /// an explicit box equal to the image size count as the same canvas.
        /// </summary>
        public void SetImageSettings(IImageDisplaySettings imgSettings)
        {
            Rectangle oldCanvasRect = GetActualCanvasBox(this._imgSettings.CanvasSettings);

            if (null == imgSettings)
            {
                this._imgSettings.Init();
            }
            else
            {
                this._imgSettings.CopyFrom(
                    imgSettings);
            }

            this.UpdateImageWithOptions();

            Rectangle currentCanvasRect = GetActualCanvasBox(this._imgSettings.CanvasSettings);

            bool canvasChanged = (false == currentCanvasRect.Equals(oldCanvasRect));

            this.CheckCanvasBox();

            // Zoom sizing and scroll bars are recomputed, and CanvasChanged raised, only when the
            // effective canvas differs; a settings change that keeps the canvas only rebuilds and
            // repaints the image.
            if (canvasChanged)
            {
                this._zoomManager.UpdateSizeWithImage(this._imgProvider.Image, this._imgSettings.CanvasSettings.Box);
                this.UpdateScrollBars(false);

                FireEvent_ControlEventCanvasChanged();
            }

            RefreshImage();

            FireEvent_ControlEventImageChanged();
        }

        /// <summary>
        /// A null canvas resets the canvas settings to their defaults; after that the image-size
        /// fallback is written into the box before the zoom manager is resized.
        /// </summary>
        public void SetCanvas(CanvasSettings canvas)
        {
            if (null == canvas)
            {
                this._imgSettings.CanvasSettings.Init();
            }
            else
            {
                this._imgSettings.CanvasSettings.CopyFrom(canvas);
            }

            CheckCanvasBox();
            this._zoomManager.UpdateSizeWithImage(this._imgProvider.Image, this._imgSettings.CanvasSettings.Box);
            this.UpdateScrollBars(false);

            this.FireEvent_ControlEventCanvasChanged();

            this.RefreshImage();
            FireEvent_ControlEventImageChanged();
        }

        public Bitmap GetImage()
        {
            return this._imgProvider.Image;
        }

        public Bitmap GetOriginalImage()
        {
            return this._imgProvider.OriginalImage;
        }

        /// <summary>
        /// Returns a new list each call, empty when no original image is loaded.
        /// </summary>
        public List<PropertyItem> GetOriginalImagePropertyItems()
        {
            
            List<PropertyItem> list = new List<PropertyItem>();
            Bitmap bmp = this.GetOriginalImage();
            if (bmp != null && bmp.PropertyItems != null)
            {
                foreach (PropertyItem item in bmp.PropertyItems)
                {
                    list.Add(item);
                }
            }
            return list;

        }


        /// <summary>
        /// Rebuilds the processed image from the current settings and final modifier, then repaints
        /// and raises ImageChanged.
        /// </summary>
        public void UpdateImage()
        {
            this.UpdateImageWithOptions();
            this.RefreshImage();
            FireEvent_ControlEventImageChanged();
        }

        public void UpdateImageWithModifiers(List<IImageRegionModifier> modifiers)
        {
            this.UpdateImageWithOptions(modifiers);
            this.RefreshImage();
            FireEvent_ControlEventImageChanged();
        }

        /// <summary>
        /// A null modifier yields an empty but non-null list, which still makes the rebuild produce
        /// a processed image.
        /// </summary>
        public void UpdateImageWithModifier(IImageRegionModifier modifier)
        {
            List<IImageRegionModifier> modifiers = new List<IImageRegionModifier>();
            if (modifier != null)
            {
                modifiers.Add(modifier);
            }

            this.UpdateImageWithOptions(modifiers);
            this.RefreshImage();
            FireEvent_ControlEventImageChanged();
        }

        /// <summary>
        /// Builds a row-major pixel array for rBlock in image coordinates: every pixel starts as
        /// the control background, pixels inside the canvas box take the canvas color, and pixels
        /// inside both the image and the canvas box take the image's colors. Returns null for a
        /// block with no positive size or when no image is loaded.
        /// </summary>
        public Color[] GetPixels(Rectangle rBlock)
        {
            if (rBlock.Width <= 0 || rBlock.Height <= 0)
            {
                return null;
            }

            Color[] pixels = UtilBitmap.CreateColorPixels(rBlock.Width, rBlock.Height, this._imageControl.BackColor);
            this.CopyPixels(rBlock, this._imgSettings.CanvasSettings.Box, pixels, this.CanvasColor);

            // get image pixels
            Image img = this.GetImage();
            if (null == img)
            {
                return null;
            }

            Rectangle imgRect = new Rectangle(0, 0, img.Width, img.Height);
            Rectangle rGetImg = rBlock;
            rGetImg.Intersect(imgRect);
            rGetImg.Intersect(this._imgSettings.CanvasSettings.Box);
            // A block that lies on the canvas but outside the image still returns the background
            // and canvas colors.
            if (rGetImg.Width <= 0 || rGetImg.Height <= 0)
            {
                return pixels;
            }

            Color[] pixelImg = UtilBitmap.GetBitmapPixels(img as Bitmap, rGetImg);
            this.CopyPixels(rBlock, rGetImg, pixels, pixelImg);

            return pixels;
        }

        /// <summary>
        /// Only invalidates; the actual drawing happens in the next Paint of the image control.
        /// </summary>
        public void RefreshImage()
        {
            this._imageControl.Invalidate();
        }

        /// <summary>
        /// Draws at once on a Graphics created for the image control instead of waiting for Paint,
        /// so AfterDrawImage subscribers and add-on controls are not drawn by this call.
        /// </summary>
        public void RefreshImageFromBuffer()
        {
            // draw on the graphics and refresh
            using (Graphics g = this._imageControl.CreateGraphics())
            {
                this._imgDisp.ShowImageFromBuffer(g, this._imgProvider.Image, this._imageControl.Size);
                this._imgOperationController.Draw(g);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the zoom manager rejects the factor. Scroll bars
        /// are updated before repainting and events so listeners read the new extent.
        /// </summary>
        public bool ZoomTo(float zoomFactor)
        {
            if (this._zoomManager.IsZoomInFactorValid(zoomFactor) == false)
            {
                return false;
            }

            this._zoomManager.SetZoomInFactor(zoomFactor);
            this.UpdateScrollBars(false);
            this.RefreshImage();

            this.FireEvent_ControlZoomUpdate();
            this.FireEvent_ControlExtentChanged();

            return true;

        }

        /// <summary>
        /// Scroll bar visibility is recomputed with the force flag because a new zoom can add or
        /// remove scroll bars.
        /// </summary>
        public bool ZoomToRectangle(Rectangle r)
        {
            bool ret = false;

            if (this._zoomManager.ZoomToRectangle(r, true) == true)
            {
                this.UpdateScrollBars(true);
                this.RefreshImage();

                this.FireEvent_ControlZoomUpdate();
                this.FireEvent_ControlExtentChanged();

                ret = true;
            }

            return ret;
        }

        public bool ZoomToImageExtents(RectangleF r, bool optimizePosition = true)
        {
            bool ret = false;

            if (_zoomManager.ZoomToImageExtents(r, optimizePosition) == true)
            {
                this.UpdateScrollBars(true);
                this.RefreshImage();

                this.FireEvent_ControlZoomUpdate();
                this.FireEvent_ControlExtentChanged();

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// to zoom with given options.
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool ZoomTo(ZoomOptions options)
        {
            bool ret = false;
            if (options == null)
            {
                return false;
            }

            float xCanvas = 0F, yCanvas = 0F, xView = 0F, yView = 0F;

            if (options.ZoomToCenter == true)
            {
                if (this._zoomManager.IsZoomInFactorValid(options.ZoomFactor) == false)
                {
                    return false;
                }

                // The cursor is hidden while it is moved and shown again in finally, even when
                // zooming throws.
                Cursor.Hide();

                try
                {
                    // Determine cursor coordinate in source image space
                    // at current zoom factor
                    this._zoomManager.ImageSpaceConverter.ViewToCanvas(options.CenterAtX, options.CenterAtY,
                        out xCanvas, out yCanvas);

                    this._zoomManager.ZoomAndCenterAt(options.ZoomFactor, 
                            options.CenterAtX, options.CenterAtY);
                    
                    this._zoomManager.ImageSpaceConverter.CanvasToView(xCanvas, yCanvas, out xView, out yView);

                    // Restore cursor pos
                    UtilCursor.SetCursorPosition(this, (int)xView, (int)yView);

                    this.UpdateScrollBars(false);
                    this.RefreshImage();

                    this.FireEvent_ControlZoomUpdate();
                    this.FireEvent_ControlExtentChanged();

                    ret = true;
                }
                finally
                {
                    Cursor.Show();
                }
            }
            else
            {
                ret = this.ZoomTo(options.ZoomFactor);
            }

            return ret;
        }

        /// <summary>
        /// Multiplies the current factor by a constant; returns false when the product is outside
        /// the valid range.
        /// </summary>
        public bool ZoomIn()
        {
            float zoomInFactor = this._zoomManager.ZoomFactor * Constants.IncreaseZoomInFactor;

            return this.ZoomTo(zoomInFactor);
        }

        public bool ZoomOut()
        {
            float zoomOutFactor = this._zoomManager.ZoomFactor * Constants.DecreaseZoomInFactor;

            return this.ZoomTo(zoomOutFactor);
        }

        /// <summary>
        /// Zoom does not change here, so only scroll bar positions are refreshed, not their
        /// visibility, and only ExtentChanged is raised.
        /// </summary>
        public bool Pan(int deltaX, int deltaY)
        {
            bool ret = false;
            if (this._zoomManager.PanImage(deltaX, deltaY, true) == true)
            {
                _imgScrollBarControl.Update();

                this.RefreshImage();
                this.FireEvent_ControlExtentChanged();
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Places the image using the zoom manager's DisplayImageAt; returns false and does nothing
        /// else when it reports no change.
        /// </summary>
        public bool DisplayAt(int left, int top)
        {
            bool ret = false;
            if (this._zoomManager.DisplayImageAt(left, top) == true)
            {
                _imgScrollBarControl.Update();

                this.RefreshImage();
                this.FireEvent_ControlExtentChanged();
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Rejects a rectangle without positive size. Only ExtentChanged is raised here, not
        /// ZoomUpdate.
        /// </summary>
        public bool ZoomToExtents(System.Drawing.RectangleF r)
        {
            bool ret = false;

            if (r.Width <= 0 || r.Height <= 0)
            {
                return false;
            }

            if (_zoomManager.ZoomToImageExtents(r, false) == true)
            {
                _imgScrollBarControl.Update();

                this.UpdateScrollBars(true);
                this.RefreshImage();
                this.FireEvent_ControlExtentChanged();

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// leftView and topView are passed to the zoom manager with the factor; both extent and
        /// zoom events are raised on success.
        /// </summary>
        public bool ZoomToFactor(float zoomFactor, int leftView, int topView)
        {
            bool ret = false;

            if (_zoomManager.ZoomImage(zoomFactor, leftView, topView) == true)
            {
                _imgScrollBarControl.Update();

                this.UpdateScrollBars(true);
                this.RefreshImage();
                this.FireEvent_ControlExtentChanged();
                this.FireEvent_ControlZoomUpdate();

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Does nothing and returns false when no image is open.
        /// </summary>
        public bool ZoomToFullExtent()
        {
            bool ret = false;

            if (this.HasImageOpened == true)
            {
                _zoomManager.ZoomToFullExtent();
                _imgScrollBarControl.Update();

                this.UpdateScrollBars(true);
                this.RefreshImage();
                this.FireEvent_ControlExtentChanged();

                ret = true;
            }

            return ret;
        }

        public void FromImageToView(float xImg, float yImg, out float xView, out float yView)
        {
            xView = xImg;
            yView = yImg;
            this._zoomManager.ImageSpaceConverter.ImageToView(
                xImg, yImg,
                out xView, out yView);
        }

        public void FromViewToImage(float xView, float yView, out float xImg, out float yImg)
        {
            xImg = xView;
            yImg = yView;
            this._zoomManager.ImageSpaceConverter.ViewToImage(
                xView, yView,
                out xImg, out yImg);
        }

        /// <summary>
        /// View coordinates are truncated before conversion, so 10.7 becomes pixel 10.
        /// </summary>
        public void FromViewToScreen(float xView, float yView, out int xScreen, out int yScreen)
        {
            xScreen = (int) xView;
            yScreen = (int) yView;
            UtilScreen.ClientToScreen(this._imageControl, ref xScreen, ref yScreen);
        }

        /// <summary>
        /// Returns a new Graphics for the image control that the caller owns and must dispose.
        /// </summary>
        public Graphics CreateGraphicsFromControl()
        {
            return this._imageControl.CreateGraphics();
        }

        public void AddControl(IAddOnControl ctrl)
        {
            this._addOnCtrlManager.AddControl(ctrl);
        }

        public void RemoveControl(IAddOnControl ctrl)
        {
            this._addOnCtrlManager.RemoveControl(ctrl);
        }

        /// <summary>
        /// With no image the default system cursor is used; a null cursor from the controller
        /// leaves the current one in place.
        /// </summary>
        public void UpdateCursor()
        {
            Cursor crs;

            if (this.HasImageOpened == true)
            {
                crs = this._imgOperationController.DeterminCurrentCursor();
            }
            else
            {
                crs = SystemCursorFactory.GetInstance().GetCursor(CursorType.DefaultCursor); 
            }

            if (crs != null)
            {
                this._imageControl.Cursor = crs;
            }
        }

        /// <summary>
        /// to check if the cursor is in the client area
        /// </summary>
        /// <returns>whether the cursor is in the client area</returns>
        public bool ClientContainsCursor()
        {
            Point p = Cursor.Position;
            Point clientP = this._imageControl.PointToClient(p);
            return (clientP.X >= 0 && clientP.Y >= 0 && clientP.X < this._imageControl.Right && clientP.Y < this._imageControl.Bottom);
        }

        /// <summary>
        /// Draws the whole canvas into a rectangle of the same size as the canvas box, so output is
        /// at scale 1.
        /// </summary>
        public void DrawOnGraphics(Graphics g)
        {
            if (this.HasImageOpened == false)
            {
                return;
            }

            Rectangle r = this.GetCanvasRectangle(); 
            this.DrawOnGraphics(g, r);
        }

        public void DrawOnGraphics(Graphics g, Rectangle r)
        {
            this.DrawOnGraphics(g, r, false);
        }

        /// <summary>
        /// Renders the canvas and image into r on any Graphics, scaled by r's width over the canvas
        /// width; the same factor is used vertically. Example: a 1000-wide canvas into a 250-wide r
        /// gives scale 0.25, so an image starting 100 pixels into the canvas lands 25 pixels into
        /// r. Positions are truncated and sizes rounded by adding 0.5. A fully transparent canvas
        /// color is replaced by white unless transparentCanvas is set.
        /// </summary>
        public void DrawOnGraphics(Graphics g, Rectangle r, bool transparentCanvas)
        {
            Rectangle rCanvas = this.GetCanvasRectangle(); 

            if (this.HasImageOpened == false ||
                g == null ||
                r.Width <= 0 || r.Height <= 0 ||
                rCanvas.Width <= 0 || rCanvas.Height <= 0)
            {
                return;
            }

            //fill the background

            if (transparentCanvas == true)
            {
                g.Clear(Color.Transparent);
            }
            else
            {
                Color crBk = this.GetCanvasColor();
                if (crBk.A <= 0)
                {
                    crBk = Color.White;
                }

                g.Clear(crBk);
            }

            if (this.ImageVisible == true)
            {
                Rectangle rImg = new Rectangle(0, 0, this.ImageSize.Width, this.ImageSize.Height);
                rImg.Intersect(rCanvas);

                double dScale = (double)r.Width / (double)rCanvas.Width;

                int xImgInRect = (int)((rImg.X - rCanvas.X) * dScale);
                int yImgInRect = (int)((rImg.Y - rCanvas.Y) * dScale);
                int widthImg = (int)(rImg.Width * dScale + 0.5);
                int heightImg = (int)(rImg.Height * dScale + 0.5);
                Rectangle rDst = new Rectangle(
                    xImgInRect + r.X,
                    yImgInRect + r.Y,
                    widthImg,
                    heightImg);

                UtilDrawing.DrawImage(g, this._imgProvider.Image, rDst, rImg);

            }
        }

        /// <summary>
        /// Draws at scale 1, shifting image coordinates so the region's top-left lands at the
        /// Graphics origin. With transparentCanvas set, the Graphics is not cleared at all, so
        /// earlier content stays under the image.
        /// </summary>
        public void DrawRegionOnGraphics(Graphics g, Rectangle region, bool transparentCanvas)
        {
            Rectangle rCanvas = this.GetCanvasRectangle(); 

            if (this.HasImageOpened == false ||
                g == null ||
                region.Width <= 0 || region.Height <= 0 ||
                rCanvas.Width <= 0 || rCanvas.Height <= 0)
            {
                return;
            }

            if (transparentCanvas == false)
            {
                Color crBk = this.GetCanvasColor();
                if (crBk.A <= 0)
                {
                    crBk = Color.White;
                }

                g.Clear(crBk);
            }

            if (this.ImageVisible == true)
            {
                Rectangle rImg = new Rectangle(0, 0, this.ImageSize.Width, this.ImageSize.Height);
                rImg.Intersect(rCanvas);
                rImg.IntersectsWith(region);

                Rectangle rDst = new Rectangle(
                    rImg.X - region.X,
                    rImg.Y - region.Y,
                    rImg.Width,
                    rImg.Height);

                if (rImg.Width > 0 && rImg.Height > 0)
                {
                    UtilDrawing.DrawImage(g, this._imgProvider.Image, rDst, rImg);
                }
            }

        }

        /// <summary>
        /// Steps the scroll bars by one scroll unit in the given direction; does nothing without an
        /// image or for an unlisted direction.
        /// </summary>
        public void ScrollImage(FourWayDirection direction)
        {
            if (this.HasImageOpened == false)
            {
                return;
            }

            switch (direction)
            {
                case FourWayDirection.Up:
                    _imgScrollBarControl.ScrollUp();
                    break;
                case FourWayDirection.Down:
                    _imgScrollBarControl.ScrollDown();
                    break;
                case FourWayDirection.Left:
                    _imgScrollBarControl.ScrollLeft();
                    break;
                case FourWayDirection.Right:
                    _imgScrollBarControl.ScrollRight();
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Same as ScrollImage but uses the scroll bar controller's smaller steps.
        /// </summary>
        public void MicroScrollImage(FourWayDirection direction)
        {
            if (this.HasImageOpened == false)
            {
                return;
            }

            switch (direction)
            {
                case FourWayDirection.Up:
                    _imgScrollBarControl.MicroScrollUp();
                    break;
                case FourWayDirection.Down:
                    _imgScrollBarControl.MicroScrollDown();
                    break;
                case FourWayDirection.Left:
                    _imgScrollBarControl.MicroScrollLeft();
                    break;
                case FourWayDirection.Right:
                    _imgScrollBarControl.MicroScrollRight();
                    break;
                default:
                    break;
            }
        }

        public void ScrollToLeftTop()
        {
            if (this.HasImageOpened == false)
            {
                return;
            }

            this.DisplayAt(0, 0);
        }

        /// <summary>
        /// Passes the negated excess of display size over view size to DisplayAt. Example: a
        /// display 2000 wide in an 800-wide view gives an offset of 1200 and a left of -1200, the
        /// opposite end from ScrollToLeftTop's 0.
        /// </summary>
        public void ScrollToRightBottom()
        {
            if (this.HasImageOpened == false)
            {
                return;
            }

            IImageSpaceConverter converter = this._zoomManager.ImageSpaceConverter;

            int displayWidth = 0, displayHeight = 0;
            converter.GetDisplaySize(out displayWidth, out displayHeight);

            int viewWidth = 0, viewHeight = 0;
            converter.GetViewSize(out viewWidth, out viewHeight);

            int offsetX = displayWidth - viewWidth;
            int offsetY = displayHeight - viewHeight;

            this.DisplayAt(-offsetX, -offsetY);
        }

        #endregion

        #region tricks

        /// <summary>
        /// Copies the part of a source block that falls inside the destination rectangle into the
        /// destination array; both arrays are row-major and rectangles share one coordinate space.
        /// Nothing is copied when the rectangles do not overlap.
        /// </summary>
        private void CopyPixels(Rectangle rWhole, Rectangle rPortion, Color[] vCrWhole, Color[] vCrPortion)
        {
            if (false == rWhole.IntersectsWith(rPortion))
            {
                return;
            }
            int i, j;
            Color crPixel;
            int indxOut, indxIn;

            Rectangle rAvailable = rWhole;
            rAvailable.Intersect(rPortion);
            int widthPixel = rAvailable.Width;
            int heightPixel = rAvailable.Height;
            int xInPortion = rAvailable.X - rPortion.X;
            int yInPortion = rAvailable.Y - rPortion.Y;

            int xInWhole = rAvailable.X - rWhole.X;
            int yInWhole = rAvailable.Y - rWhole.Y;

            for (i = 0; i < heightPixel; i++)
            {
                for (j = 0; j < widthPixel; j++)
                {
                    indxIn = (i + yInPortion) * widthPixel + j + xInPortion;
                    crPixel = vCrPortion[indxIn];

                    // Destination rows are rWhole.Width long, so the index is row offset times
                    // that width plus column offset.
                    indxOut = (i + yInWhole) * rWhole.Width + j + xInWhole;
                    vCrWhole[indxOut] = crPixel;
                }
            }

        }
        /// <summary>
        /// Fills the overlap of rPortion with rWhole with a single color. Example: rWhole
        /// (10,10,4,3) and rPortion (12,0,100,100) overlap at (12,10,2,3), so columns 2 and 3 of
        /// each of the 3 rows are written, at indices i*4+2 and i*4+3.
        /// </summary>
        private void CopyPixels(Rectangle rWhole, Rectangle rPortion, Color[] vCrWhole, Color crPortion)
        {
            if (false == rWhole.IntersectsWith(rPortion))
            {
                return;
            }
            int i, j;

            int indxOut;

            Rectangle rAvailable = rWhole;
            rAvailable.Intersect(rPortion);
            int widthPixel = rAvailable.Width;
            int heightPixel = rAvailable.Height;

            int xInWhole = rAvailable.X - rWhole.X;
            int yInWhole = rAvailable.Y - rWhole.Y;

            for (i = 0; i < heightPixel; i++)
            {
                for (j = 0; j < widthPixel; j++)
                {
                    indxOut = (i + yInWhole) * rWhole.Width + j + xInWhole;
                    vCrWhole[indxOut] = crPortion;
                }
            }
        }

        /// <summary>
        /// Create the processed image with the current display settings and the final image modifier.
        /// </summary>
        private void UpdateImageWithOptions()
        {
            Image imgOri = this._imgProvider.OriginalImage;

            // A modifier that reports it will not change the image is treated as absent.
            bool hasFinalModifier = (this._finalImageModifier != null && this._finalImageModifier.WillModifyImage == true);

            using (new AutoWaitCursor())
            {
                Bitmap bmpProcessed = null;
                // Processing by settings takes priority; with no processing needed but an active
                // modifier, a 32bpp bitmap built from the original is what the modifier works on.
                if (ProcessImageHelper.NeedProcessImage(this._imgSettings) == true)
                {
                    bmpProcessed = ProcessImageHelper.ProcessImage((Bitmap)imgOri, this._imgSettings);
                }
                else if (hasFinalModifier == true)
                {
                    bmpProcessed = UtilBitmap.Create32bppBitmapFrom(imgOri as Bitmap);
                }

                // When neither settings nor modifier apply, the processed image is cleared rather
                // than set.
                if (null == bmpProcessed)
                {
                    this._imgProvider.ClearProcessedImage();
                    return;
                }

                if (hasFinalModifier == true)
                {
                    this._finalImageModifier.ModifyImage(bmpProcessed);
                }

                this._imgProvider.SetProcessedImage(bmpProcessed);
            }
        }

        /// <summary>
        /// Any non-null modifier list, even an empty one, counts as a modifier here and forces a
        /// processed bitmap.
        /// </summary>
        private void UpdateImageWithOptions(List<IImageRegionModifier> modifiers)
        {
            Image imgOri = this._imgProvider.OriginalImage;

            bool hasFinalModifier = ((this._finalImageModifier != null && this._finalImageModifier.WillModifyImage == true) || modifiers != null);

            using (new AutoWaitCursor())
            {
                Bitmap bmpProcessed = null;

                // get options processed
                if (ProcessImageHelper.NeedProcessImage(this._imgSettings) == true)
                {
                    bmpProcessed = ProcessImageHelper.ProcessImage((Bitmap)imgOri, this._imgSettings);
                }
                else if (hasFinalModifier == true)
                {
                    bmpProcessed = UtilBitmap.Create32bppBitmapFrom(imgOri as Bitmap);
                }

                if (null == bmpProcessed)
                {
                    this._imgProvider.ClearProcessedImage();
                    return;
                }

                if (hasFinalModifier == true)
                {
                    // retrieve the original value for specific modifiers
                    Dictionary<IImageRegionModifier, byte[]> storeForModifiers = this.RetrieveOriginalPixelsForModifiers(bmpProcessed, modifiers);

                    // final modifier
                    if (this._finalImageModifier != null)
                    {
                        this._finalImageModifier.ModifyImage(bmpProcessed);
                    }

                    // region modifier
                    if (null != modifiers)
                    {
                        foreach (IImageRegionModifier modifier in modifiers)
                        {
                            // A modifier whose region missed the bitmap has no entry and receives
                            // null as its original pixels.
                            byte[] oriPixels = storeForModifiers.ContainsKey(modifier) ? storeForModifiers[modifier] : null;
                            modifier.ModifyImageRegion(bmpProcessed, oriPixels);
                        }
                    }
                }

                this._imgProvider.SetProcessedImage(bmpProcessed);
            }
        }

        /// <summary>
        /// Maps each modifier to the raw pixels of its region clipped to the bitmap; null modifiers
        /// and regions outside the bitmap get no entry. Listing the same modifier instance twice
        /// makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<IImageRegionModifier, byte[]> RetrieveOriginalPixelsForModifiers(Bitmap bmp, List<IImageRegionModifier> modifiers)
        {
            var dict = new Dictionary<IImageRegionModifier, byte[]>();
            if (bmp == null || modifiers == null)
            {
                return dict;
            }

            // build image rectangle for intersecting
            Rectangle bmpRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            if (bmpRect.Width <= 0 || bmpRect.Height <= 0)
            {
                return dict;
            }

            foreach (IImageRegionModifier modifier in modifiers)
            {
                if (null != modifier)
                {
                    Rectangle useful = modifier.InterestedRegion;
                    useful.Intersect(bmpRect);
                    if (useful.Width > 0 && useful.Height > 0)
                    {
                        byte[] pixels = UtilBitmap.GetBitmapPixelsArray(bmp, useful);
                        dict.Add(modifier, pixels);
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Returns the effective canvas box without touching the settings, since Rectangle is a
        /// value type and only the local copy is adjusted.
        /// </summary>
        private Rectangle GetActualCanvasBox(CanvasSettings canvasSettings)
        {
            Rectangle imgOriCanvasRect = canvasSettings.Box;
            CheckCanvasBox(ref imgOriCanvasRect);

            return imgOriCanvasRect;
        }

        /// <summary>
        /// Applies settings, rebuilds the processed image, resolves the canvas box, then sizes the
        /// zoom manager to the processed image and canvas before updating scroll bars. The canvas
        /// box must be resolved before UpdateSizeWithImage, which reads it.
        /// </summary>
        private void InternalSetImageOptions(IImageDisplaySettings imgSettings)
        {
            if (null == imgSettings)
            {
                this._imgSettings.Init();
            }
            else
            {
                this._imgSettings.CopyFrom(imgSettings);
            }

            UpdateImageWithOptions();

            CheckCanvasBox();
            this._zoomManager.UpdateSizeWithImage(this._imgProvider.Image, this._imgSettings.CanvasSettings.Box);
            this.UpdateScrollBars(false);
            RefreshImage();

            FireEvent_ControlEventImageChanged();
        }

        #endregion

        /// <summary>
        /// Disposes the displayer created in Init along with the designer components; the field is
        /// nulled so BackGroundColor's null check skips it afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._imgDisp != null)
                {
                    this._imgDisp.Dispose();
                    this._imgDisp = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel holding the image control and both scroll bars, applies their resources
        /// and wires the image control's paint and mouse handlers; wheel and key handlers are
        /// attached later in InitMembers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicBoxControl));
            this._panelBase = new System.Windows.Forms.Panel();
            this._imageControl = new ImageControl();
            this._vScrollBar = new System.Windows.Forms.VScrollBar();
            this._hScrollBarImageCtrl = new HScrollBarImageControl();
            this._panelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBase
            // 
            this._panelBase.Controls.Add(this._imageControl);
            this._panelBase.Controls.Add(this._vScrollBar);
            this._panelBase.Controls.Add(this._hScrollBarImageCtrl);
            resources.ApplyResources(this._panelBase, "_panelBase");
            this._panelBase.Name = "_panelBase";
            // 
            // _imageControl
            // 
            this._imageControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._imageControl, "_imageControl");
            this._imageControl.Name = "_imageControl";
            this._imageControl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnImageControl_Paint);
            this._imageControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnImageControl_MouseDoubleClick);
            this._imageControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnImageControl_MouseDown);
            this._imageControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnImageControl_MouseMove);
            this._imageControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnImageControl_MouseUp);
            // 
            // _vScrollBar
            // 
            resources.ApplyResources(this._vScrollBar, "_vScrollBar");
            this._vScrollBar.Name = "_vScrollBar";
            // 
            // _hScrollBarImageCtrl
            // 
            resources.ApplyResources(this._hScrollBarImageCtrl, "_hScrollBarImageCtrl");
            this._hScrollBarImageCtrl.LargeChange = 10;
            this._hScrollBarImageCtrl.Maximum = 100;
            this._hScrollBarImageCtrl.Minimum = 0;
            this._hScrollBarImageCtrl.Name = "_hScrollBarImageCtrl";
            this._hScrollBarImageCtrl.Value = 0;
            // 
            // PicBoxControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this._panelBase);
            this.Name = "PicBoxControl";
            this.Resize += new System.EventHandler(this.PicBoxControl_Resize);
            this._panelBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
