/*
 * Displays the opened image of an IPicBox and lets the user zoom, pan and drag the grid lines of
 * image slicing tiles. An ImageZoomManager owns the view size and zoom state, and its image space
 * converter is shared with the image displayer and the tile controller so all three map
 * coordinates the same way. A MouseDragger routes mouse presses back into this control through the
 * drag host methods, and the toolbar's current button decides whether a drag pans the view or
 * moves tile grid lines. Init must be called with the picture box, document and toolbar host
 * before anything is drawn or any mouse handler runs.
 */
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.Editor;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace valsaVia.Controls
{
    public partial class ImageSlicerControl : UserControl, IDragHost
    {
        private IPicBox _picBox;
        private IPicDocument _picDoc;
        private MouseDragger _dragger;
        private ImageZoomManager _zoomManager;
        private IToolbarHost _toolbarHost;
        private ImageDisplayer _imageDisplayer;
        private IImageSpaceConverter _imageSpaceConverter;
        private Size _imageSize;
        private Size _canvasSize;
        private SliceImageOptions _data;

        /// <summary>
        /// Margin in view pixels kept around the canvas by ZoomToFullExtent.
        /// </summary>
        private int _margin = 10;
        private bool _canModifyTiles = false;
        private Color _highlightColor = Constants.DefaultHighLightDrawing;
        private int _hitTestBuffer = Constants.DefaultHitTestBuffer;

        private SlicerTilesController _tileController;

        public event EventHandler DataChanged;


        public ImageSlicerControl()
        {
            InitializeComponent();

            InitMembers();
        }
		
		void InitMembers()
		{
			this.ResizeRedraw = true;

			// Create the zoom manager and set the initial values. 
			_zoomManager = new ImageZoomManager();
			// The control has its initial designer size here; Load and Resize update it once the
			// real size is known.
			_zoomManager.UpdateViewSize(this.Width, this.Height);
			_imageSpaceConverter = _zoomManager.ImageSpaceConverter;

			// Create the image displayer object. 
			_imageDisplayer = new ImageDisplayer(_imageSpaceConverter);
			_imageDisplayer.DrawBoundary = false;
			_imageDisplayer.BackColor = this.BackColor;

			_dragger = new MouseDragger();
			// This control is passed as both hosts, so drag callbacks such as BeforeDragStart and
			// OnDragMove come back here.
			_dragger.Init(this, this);
			_dragger.Enabled = true;

			_data = new SliceImageOptions();
			_tileController = new SlicerTilesController(_data, _imageSpaceConverter);
		}

        /// <summary>
        /// Nothing is painted until this has run, because DrawControl returns while _picBox is
        /// null. The image size and canvas box are read once here and are not refreshed later.
        /// </summary>
        public void Init(IPicBox picBox, IPicDocument picDoc, IToolbarHost toolbarHost)
        {
            _picBox = picBox;
            _picDoc = picDoc;

            _toolbarHost = toolbarHost;

            _imageSize = picBox.ImageSize;
            _canvasSize = picBox.CanvasSize;

			_zoomManager.UpdateSizeWithImage(picBox.GetImage(), picBox.CanvasBox);

			Rectangle canvasBox = picBox.CanvasBox;
			_imageSpaceConverter.UpdateImageSize(_imageSize.Width, _imageSize.Height);
			_imageSpaceConverter.UpdateCanvas(canvasBox.Left, canvasBox.Top, canvasBox.Width, canvasBox.Height);

			_tileController.Init(_picBox);
        }


		public bool ZoomIn()
		{
			// Each step multiplies by 1.2, for example 1.0 becomes 1.2; ZoomTo rejects a factor
			// the zoom manager reports as invalid and returns false.
			float newZoomFactor = _zoomManager.ZoomFactor * 1.2f;

			return ZoomTo(newZoomFactor);
		}

		public bool ZoomOut()
		{
			// Not the inverse of ZoomIn: 1.0 zoomed in and then out gives 1.2 * 0.8 = 0.96.
			float newZoomFactor = _zoomManager.ZoomFactor * 0.8f;

			return ZoomTo(newZoomFactor);
		}

        public bool ZoomToFullExtent()
		{
			// The visible area is mapped into canvas coordinates so it can be compared with the
			// canvas size.
			RectangleF viewExtent = new RectangleF(0, 0, this.Width, this.Height);
			viewExtent = CoordConverterHelper.View2Canvas(_imageSpaceConverter, viewExtent);

			RectangleF extent = new RectangleF(0, 0, _canvasSize.Width, _canvasSize.Height);

			// Returns false without zooming when the whole canvas already fits in the view.
			if (viewExtent.Contains(extent))
			{
				return false;
			}

			// Zoom to the extents.
			float margin = CoordConverterHelper.DistanceView2Image(_imageSpaceConverter, 
				                                                   _margin) * 2;
			// Inflate adds the margin to each side, so with a converted margin of 5 the doubled
			// value 10 grows a 200 wide extent to 220.
			extent.Inflate(margin, margin);
			return ZoomToExtents(extent);
		}

		/// <summary>
		/// Same as the two-argument overload with optimizePosition set to true; the view is
		/// repainted only when the zoom manager reports a change.
		/// </summary>
		public bool ZoomToExtents(RectangleF r)
		{
			bool zoomed = false;

			if (_zoomManager.ZoomToImageExtents(r, true))
            {
                this.Invalidate();
                zoomed = true;
            }

			return zoomed;
		}

		public bool ZoomToExtents(RectangleF r, bool optimizePosition)
		{
			bool zoomed = false;

			if (_zoomManager.ZoomToImageExtents(r, optimizePosition))
            {
                this.Invalidate();
                zoomed = true;
            }

			return zoomed;
		}

        public void Redraw()
        {
            this.Invalidate();
        }

        public void UpdateData(SliceImageOptions data)
        {
            _data.CopyFrom(data);

            // Before the handle exists there is nothing to repaint; the first paint uses the
            // copied data anyway.
            if (this.IsHandleCreated)
            {
                Redraw();
            }
        }

        public void GetData(SliceImageOptions data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public bool CanModifyTiles
        {
            get
            {
                return _canModifyTiles;
            }
            set
            {
                _canModifyTiles = value;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                // When no image is open the method returns before base.OnMouseWheel is called.
                if (!IsMouseWheelAllowed())
                {
                    return;
                }

                float newZoomFactor;
                // A positive delta zooms in by 1.2 and any other delta zooms out by 0.8, whatever
                // the size of the delta.
                if (e.Delta > 0)
                {
                    newZoomFactor = _zoomManager.ZoomFactor * 1.2f;
                }
                else
                {
                    newZoomFactor = _zoomManager.ZoomFactor * 0.8f;
                }

                ZoomTo(newZoomFactor);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }

            base.OnMouseWheel(e);
        }

		private void DrawControl(Graphics g)
		{
			if (!this.IsHandleCreated)
			{
				return;
			}

			if (_picBox == null || !_picBox.HasImageOpened)
			{
				return;
			}

			// The image is drawn first so the tiles appear on top of it.
			DrawImage(g);

			_tileController.DrawTiles(g);
		}

		private void DrawImage(Graphics g)
		{
			Color color = _picBox.CanvasColor;
			// The canvas area is filled in view coordinates before the image, then the border and
			// the document's drawing are added over it.
			RectangleF r = ImageSpaceConverterHelper.GetCanvasRegionInViewCoord(_zoomManager.ImageSpaceConverter);
			CanvasDrawer.FillCanvas(g, color, r, this.Size);

			_imageDisplayer.ShowImage(g, _picBox.GetImage());
			_imageDisplayer.DrawCanvasBorder(g, this.Size);

			_picDoc.Draw(g, _imageSpaceConverter, false);
		}

		bool IsMouseWheelAllowed()
		{
			return (_picBox != null && _picBox.HasImageOpened);
		}

		bool ZoomTo(float zoomFactor)
		{
			if (!_zoomManager.IsZoomInFactorValid(zoomFactor))
			{
				return false;
			}

			_zoomManager.SetZoomInFactor(zoomFactor);

			this.Invalidate();

			return true;
		}

        bool Pan(int deltaX, int deltaY)
		{
			bool panned = false;

			// The view is repainted only when the zoom manager reports that the pan moved it.
			if (_zoomManager.PanImage(deltaX, deltaY, false))
            {
                // Update the display if a change was actually required.
                this.Invalidate();
                panned = true;
            }

			return panned;
		}

		bool IsInEdit()
		{
			// Editing needs both the slicer edit tool selected and CanModifyTiles set, so a
			// read-only control never enters edit mode.
			return (_toolbarHost.GetCurrentButton() == MouseToolbarButton.ImageSlicerEdit 
				&& this.CanModifyTiles);
		}

		bool IsInPanning()
		{
			return _toolbarHost.GetCurrentButton() == MouseToolbarButton.Pan;
		}

		void SetCursor(int xMouse, int yMouse)
		{
			if (_dragger.IsDragging)
			{
				SetDraggingCursor();
				return;
			}

			SetNotDraggingCursor(xMouse, yMouse);
		}

		/// <summary>
		/// Only panning has a drag cursor; during a tile drag the cursor chosen before the drag
		/// stays.
		/// </summary>
		void SetDraggingCursor()
		{
			if (IsInPanning())
			{
				this.Cursor = SystemCursorFactory.GetInstance().GetCursor(Interface.CursorType.Drag);
			}
		}

		void SetNotDraggingCursor(int xMouse, int yMouse)
		{
			// The edit tool takes precedence over panning; with neither tool the cursor is left
			// unchanged.
			if (IsInEdit())
			{
				this.Cursor = GetEditCursor(xMouse, yMouse);

				return;
			}

			if (IsInPanning())
			{
				this.Cursor = SystemCursorFactory.GetInstance().GetCursor(Interface.CursorType.OpenHand);

				return;
			}
		}

		Cursor GetEditCursor(int xMouse, int yMouse)
		{
			Cursor result;

			// The horizontal line is checked first, so near a crossing of both lines the vertical
			// resize cursor is used.
			if (_tileController.IsMouseCloseToHorizontalGridLine(xMouse, yMouse))
			{
				result = SystemCursorFactory.GetInstance().GetCursor(Interface.CursorType.VPanel);
				return result;
			}

			if (_tileController.IsMouseCloseToVerticalGridLine(xMouse, yMouse))
			{
				result = SystemCursorFactory.GetInstance().GetCursor(Interface.CursorType.HPanel);
				return result;
			}

			result = SystemCursorFactory.GetInstance().GetCursor(Interface.CursorType.Cross);
			return result;

		}

		void FireEvent_DataChanged()
		{
			if (this.DataChanged != null)
			{
				this.DataChanged(this, new EventArgs());
			}
		}

		private void ImageSlicerControl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				DrawControl(e.Graphics);
			}
			catch (Exception exp)
			{
				LogHelper.LogError(exp);
			}
		}

		private void ImageSlicerControl_Resize(object sender, EventArgs e)
		{
			try
			{
				if (this.IsHandleCreated)
                {
					if (_zoomManager != null)
					{
						_zoomManager.UpdateViewSize(this.Width, this.Height);
					}
				}
			}
			catch (Exception exp)
			{
				LogHelper.LogError(exp);
			}
		}

		private void ImageSlicerControl_Load(object sender, EventArgs e)
		{
			try
			{
				if (_zoomManager != null)
				{
					_zoomManager.UpdateViewSize(this.Width, this.Height);
				}
			}
			catch (Exception exp)
			{
				LogHelper.LogError(exp);
			}
		}

	#region IMouseHost

        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        public bool CanDragStart(int xMouse, int yMouse)
        {
			// In edit mode a drag only starts near a grid line, while panning can start anywhere.
			if (IsInEdit())
			{
				return (_tileController.IsMouseCloseToHorizontalGridLine(xMouse, yMouse)
					|| _tileController.IsMouseCloseToVerticalGridLine(xMouse, yMouse));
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

        public void OnMouseDown(System.Windows.Forms.MouseButtons button, int x, int y)
        {
		}

        public void OnMouseUp(System.Windows.Forms.MouseButtons button, int x, int y)
        {
		}

	#endregion

	#region IDragHost

		/// <summary>
		/// During a drag only tile edits are applied live; panning waits for AfterDragFinish, so
		/// the view moves once when the mouse is released.
		/// </summary>
		public void OnDragMove(int xMouse, int yMouse)
		{
			int deltaX, deltaY;
			_dragger.GetDelta(out deltaX, out deltaY);


			if (IsInEdit())
			{
				// DataChanged is raised only when the tile controller reports that the move
				// changed something.
				if (_tileController.MoveBy(deltaX, deltaY))
				{
					FireEvent_DataChanged();
				}

				Redraw();
			}

			SetDraggingCursor();
		}
		
        public void BeforeDragStart(int xMouse, int yMouse)
        {
			// Lets the tile controller pick up the grid line at the press point before any MoveBy
			// call.
			if (IsInEdit())
			{
				_tileController.StartEditAt(xMouse, yMouse);
			}
		}

        public void AfterDragFinish(int xMouse, int yMouse)
        {
			int deltaX, deltaY;
			_dragger.GetDelta(out deltaX, out deltaY);

			// The final delta is applied once more so the tiles end at the release point.
			if (IsInEdit())
			{
				if (_tileController.MoveBy(deltaX, deltaY))
				{
					FireEvent_DataChanged();
				}
			}
			else if (IsInPanning())
			{
				Pan(deltaX, deltaY);
			}

			Redraw();
		}
		
	#endregion

    }
}
