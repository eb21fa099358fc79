/*
 * Shows a miniature of the image open in an IPicBox, with a draggable focus box handled by
 * OverviewController. Content is rendered into two off-screen bitmaps, a background image layer
 * and a transparent shapes layer. Paint stacks the two layers and then draws the focus box, and
 * the ImageCacheType given to InternalRedraw decides which layers are rebuilt. Picture box and
 * edit controller events trigger redraws. MouseDragger feeds drags back through the IDragHost
 * methods: during a drag only the box moves, and on release the main view is panned by the
 * matching distance. Init must run before Clear, Redraw or any drag, since InternalRedraw
 * dereferences _picBox without a null check.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls {
    /// <summary>
    /// OverviewControl
    /// </summary>
    public class OverviewControl : UserControl, IDragHost {
        private IPicBox _picBox;
        private IPicDocument _picDoc;
        private IEditController _edtCotnroller;
        private OverviewController _controller;
        /// <summary>
        /// The same instance is handed to _controller in InitMembers and read by PanImage's
        /// DistanceViewToImage calls.
        /// </summary>
        private ImageSpaceConverter _imageSpaceConverter;
        /// <summary>
        /// Background image layer, rebuilt only for NoCache.
        /// </summary>
        private OffScreenImage _offscreenImage;
        /// <summary>
        /// Shapes layer, cleared to transparent and rebuilt for both NoCache and Image.
        /// </summary>
        private OffScreenImage _offscreenShapes;
        private MouseDragger _dragger;
        private IContainer components;

        /// <summary>
        /// new instance of OverviewControl.
        /// </summary>
        public OverviewControl() {
            this.ResizeRedraw = true;
            InitializeComponent();
            InitMembers();
        }

        #region 事件处理

        /// <summary>
        /// 绘制离线位图及焦点框
        /// </summary>
        private void OverviewControl_Paint(object sender, PaintEventArgs e) {
            try {
                if (!this.IsHandleCreated) {
                    return;
                }
                if (_picBox == null || !_picBox.HasImageOpened) {
                    return;
                }

                Graphics g = e.Graphics;
                // Both layers are stretched to the client area, but they were sized to it when
                // last rebuilt, so this is normally 1:1. Shapes go over the image, and the focus
                // box goes on top.
                g.DrawImage(_offscreenImage.Bitmap, this.ClientRectangle);
                g.DrawImage(_offscreenShapes.Bitmap, this.ClientRectangle);
                _controller.DrawFocusBox(g);
            }
            catch (Exception ex) {
                LogHelper.LogError(ex);
            }
        }

        private void OnPicBox_ExtentChanged(object sender, ExtentChangedEventArgs e) {
            try {
                //在调用Show方法之前，窗体不能创建句柄
                //因为本控件可能内嵌到自动隐藏的FormOverview中，所
                //以有可能不具备句柄
                if (!this.IsHandleCreated) {
                    return;
                }

                //更新成员
                _controller.UpdateImageSpaceConverter(this.ClientRectangle, _picBox.ImageSize, _picBox.CurrentExtent);

                //重绘
                //在Dock窗体特性中，当溢出区可视时才有必要进行绘图
                if (this.Visible) {
                    // While hidden, only the converter is updated; OnVisibleChanged rebuilds the
                    // bitmaps when the control is shown again.
                    InternalRedraw(ImageCacheType.NoCache);
                }
            }
            catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnPicBox_ImageChanged(object sender, EventArgs e) {
            try {
                //在调用Show方法之前，窗体不能创建句柄
                //因为本控件可能内嵌到自动隐藏的FormOverview中，所
                //以有可能不具备句柄
                if (!this.IsHandleCreated) {
                    return;
                }

                //是否存在数据
                _controller.HasData = _picBox.HasImageOpened;

                //更新成员
                _controller.UpdateImageSpaceConverter(ClientRectangle, _picBox.ImageSize, _picBox.CurrentExtent);

                //重绘
                InternalRedraw(ImageCacheType.NoCache);
            }
            catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnEditCotnroller_ContentChanged(object sender, EventArgs e) {
            try {
                // Only the shapes layer is rebuilt; the cached background image layer is reused.
                InternalRedraw(ImageCacheType.Image);
            }
            catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        /// <summary>
        /// 清除图像数据
        /// </summary>
        public void Clear() {
            // InternalRedraw still rebuilds the layers only if the picture box reports an open
            // image, then repaints.
            _controller.HasData = false;
            InternalRedraw(ImageCacheType.NoCache);
        }

        /// <summary>
        /// 重绘自身
        /// </summary>
        /// <param name="bUseCachedImage">是否使用缓存的位图</param>
        public void Redraw(bool bUseCachedImage = false) {
            // true selects ImageAndShape, which rebuilds neither layer and only repaints; false
            // rebuilds both layers.
            ImageCacheType useCache = bUseCachedImage ? ImageCacheType.ImageAndShape : ImageCacheType.NoCache;
            InternalRedraw(useCache);
        }

        #region IDragHost接口实现

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public bool CanHandleMouseRightButton() {
            return false;
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public bool CanDragStart(int x, int y) {
            // Drags start only on the focus box.
            return _controller.HitTestBox(x, y);
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void OnMouseMove(int x, int y) {
            // SizeAll is kept for the whole drag, even when the pointer leaves the box.
            if (_dragger.IsDragging || _controller.HitTestBox(x, y)) {
                Cursor = Cursors.SizeAll;
            }
            else {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void OnMouseDown(int x, int y) {
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void OnMouseDown(MouseButtons button, int x, int y) {
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void OnMouseUp(MouseButtons button, int x, int y) {
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void OnDragMove(int x, int y) {
            int xDelta;
            int yDelta;

            // TransferBox takes the deltas by ref and can rewrite them. The main view is not
            // panned until AfterDragFinish, and this repaint reuses both cached layers.
            _dragger.GetDelta(out xDelta, out yDelta);

            //在拖动之间
            _controller.TransferBox(ref xDelta, ref yDelta);

            //重绘
            InternalRedraw(ImageCacheType.ImageAndShape);
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void BeforeDragStart(int x, int y) {
            return;
        }

        /// <summary>
        /// IDragHost interface methods
        /// </summary>
        public void AfterDragFinish(int x, int y) {
            int xDelta;
            int yDelta;

            // The final deltas, after TransferBox may have rewritten them, are what PanImage
            // converts and applies to the main view.
            _dragger.GetDelta(out xDelta, out yDelta);

            //在拖动之间
            _controller.TransferBox(ref xDelta, ref yDelta);

            //收缩ImageSpaceConverter
            PanImage(xDelta, yDelta);
        }

        #endregion IDragHost接口实现

        /// <summary>
        /// 初始化所有成员
        /// </summary>
        private void InitMembers() {
            _imageSpaceConverter = new ImageSpaceConverter();
            _controller = new OverviewController(_imageSpaceConverter);
            _offscreenImage = new OffScreenImage();
            _offscreenShapes = new OffScreenImage();
            _offscreenImage.CompositingMode = CompositingMode.SourceOver;
            _offscreenShapes.CompositingMode = CompositingMode.SourceOver;

            //使用MouseDragger控件，令本控件能够为OverviewControl接收拖动消息,从而具备拖动特性.
            _dragger = new MouseDragger();
            _dragger.Init(this, this);
            _dragger.Enabled = true;
        }

        /// <summary>
        /// 初始化控件状态
        /// </summary>
        public void Init(IPicBox picBox, IPicDocument doc, IEditController edtController) {
            // Must run before the fields are reassigned, while they still refer to the previous
            // picture box and edit controller.
            UnhookEvents();
            _picBox = picBox;
            _picDoc = doc;

            // Handlers from an earlier Init are removed above, so each event has one subscription.
            _picBox.ImageChanged += new EventHandler(OnPicBox_ImageChanged);
            _picBox.ExtentChanged += new ExtentChangedEventHandler(OnPicBox_ExtentChanged);

            _edtCotnroller = edtController;
            _edtCotnroller.ContentChanged += new EventHandler(OnEditCotnroller_ContentChanged);

            _controller.Init(doc);
        }

        /// <summary>
        /// 移除已订阅的事件处理
        /// </summary>
        private void UnhookEvents() {
            // Removing with a new delegate works because delegate equality compares target and
            // method; on the first Init both fields are null and nothing is removed.
            if (_picBox != null) {
                _picBox.ImageChanged -= new EventHandler(OnPicBox_ImageChanged);
                _picBox.ExtentChanged -= new ExtentChangedEventHandler(OnPicBox_ExtentChanged);
            }
            if (_edtCotnroller != null) {
                _edtCotnroller.ContentChanged -= new EventHandler(OnEditCotnroller_ContentChanged);
            }
        }

        #region 重载: 事件响应

        /// <summary>
        /// 尺寸改变
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            try {
                // Rebuilds the layers at the new client size; ResizeRedraw then repaints the
                // control.
                CheckAndDrawOffScreenImage();
            }
            catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 可视性改变(visible: true, false)
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e) {
            base.OnVisibleChanged(e);

            try {
                // 需要重绘
                if (this.Visible) {
                    // Catches up on extent changes that OnPicBox_ExtentChanged skipped while the
                    // control was hidden.
                    CheckAndDrawOffScreenImage();
                }
            }
            catch (Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        #endregion 重载: 事件响应

        /// <summary>
        /// 检查状态,如果有必要就绘制离线位图
        /// </summary>
        private void CheckAndDrawOffScreenImage() {
            //如果没有创建句柄,或者没有影像打开,就不需要进行任何工作啦
            if (!this.IsHandleCreated || _picBox == null || !_picBox.HasImageOpened ) {
                return;
            }

            if (_controller != null && _picBox != null) {
                // The converter is refreshed from the current client rectangle before the full
                // rebuild, so the layers match the current size and extent.
                _controller.UpdateImageSpaceConverter(ClientRectangle, _picBox.ImageSize, _picBox.CurrentExtent);
                DrawOffScreenImage(ImageCacheType.NoCache);
            }
        }

        /// <summary>
        /// 重绘整个控件
        /// </summary>
        /// <param name="useCache"></param>
        private void InternalRedraw(ImageCacheType useCache) {
            // Layers are rebuilt only while an image is open; Refresh always follows, and Paint
            // then returns early if no image is open.
            if (_picBox.HasImageOpened) {
                DrawOffScreenImage(useCache);
            }
            this.Refresh();
        }

        /// <summary>
        /// 在OffScreenImage中绘制影像数据
        /// </summary>
        /// <param name="useCache"></param>
        private void DrawOffScreenImage(ImageCacheType useCache = ImageCacheType.NoCache) {
            Graphics g = null;

            //用picBox控件绘制背景图像
            if (useCache == ImageCacheType.NoCache) {
                // Only NoCache rebuilds the background layer; for ImageAndShape both blocks are
                // skipped and the method does nothing.
                _offscreenImage.UpdateSize(ClientRectangle.Size);
                g = _offscreenImage.Graphics;
                g.Clear(this.BackColor);
                PicBoxHelper.DrawBackgroundImage(_picBox, _picDoc, g, _controller.ImageArea);
            }

            //绘制纯图形
            if (useCache == ImageCacheType.NoCache || useCache == ImageCacheType.Image) {
                _offscreenShapes.UpdateSize(ClientRectangle.Size);
                g = _offscreenShapes.Graphics;
                // Cleared to transparent so the image layer shows through wherever no shape is
                // drawn when Paint stacks the two layers.
                g.Clear(Color.Transparent);
                PicBoxHelper.DrawShapes(_picBox, _picDoc, g, _controller.ImageArea);
            }
        }

        /// <summary>
        /// 根据偏移量,拖动图像.
        /// </summary>
        private void PanImage(int xDelta, int yDelta) {
            double xChange;
            double yChange;

            //取得视图坐标到影像的比例因子
            xChange = _imageSpaceConverter.DistanceViewToImage(Math.Abs(xDelta));
            yChange = _imageSpaceConverter.DistanceViewToImage(Math.Abs(yDelta));
            // Magnitudes go from overview view space to image space through this control's
            // converter, then from image space to the main view through the picture box's
            // converter. If DistanceViewToImage(10) returned 40 and the picture box's
            // DistanceImageToView(40) returned 20, xDelta 10 would become 20.
            xChange = _picBox.ImageSpaceConverter.DistanceImageToView(xChange);
            yChange = _picBox.ImageSpaceConverter.DistanceImageToView(yChange);

            //由于影像的坐标原点在主窗中时,会在主窗中向负坐标轴方向运动
            //所以需要取反deltas的符号,起到补偿作用.
            if (xDelta > 0) {
                // The sign always ends up opposite to the drag delta: 10 gives -20 and -10 gives
                // +20, and the int casts below truncate toward zero.
                xChange = -xChange;
            }
            if (yDelta > 0) {
                yChange = -yChange;
            }
            (_picBox as IImageViewer).Pan((int)xChange, (int)yChange);
            // The converter is refreshed from the picture box's extent after the pan, and the
            // repaint reuses both cached layers.
            _controller.UpdateImageSpaceConverter(ClientRectangle, _picBox.ImageSize, _picBox.CurrentExtent);

            InternalRedraw(ImageCacheType.ImageAndShape);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            if (disposing) {
                // Detaching stops the picture box and edit controller from holding and calling
                // into this disposed control.
                UnhookEvents();

                if (_offscreenImage != null) {
                    _offscreenImage.Dispose();
                    // The fields are nulled so a second Dispose skips these bitmaps.
                    _offscreenImage = null;
                }

                if (_offscreenShapes != null) {
                    _offscreenShapes.Dispose();
                    _offscreenShapes = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// set form position and size
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewControl));
            this.SuspendLayout();
            // 
            // OverviewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DoubleBuffered = true;
            this.Name = "OverviewControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OverviewControl_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
