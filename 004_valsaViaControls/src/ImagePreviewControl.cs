/*
 * Paints one image fitted into the control minus a margin. CalcFrame picks a frame rectangle and a
 * zoom from the declared image size (_szImage). Paint fills the background, can rotate about the
 * control centre, draws the image scaled by that zoom and clipped to the frame, and then overlays
 * unrotated grid lines. The declared size and the image are set separately, so an image smaller
 * than _szImage sits centred inside a larger frame. After each paint the zoom is compared with the
 * previous one, and ZoomChanged is raised when it differs.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace valsaVia.Controls {
	/// <summary>

	/// ImagePreviewControl

	/// </summary>

	public class ImagePreviewControl : UserControl {
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Raised from Paint when the fitted zoom differs from the one computed at the previous
		/// paint.
		/// </summary>
		public event EventHandler ZoomChanged;
		//图片的背景色
		private Color _crImageBG = Color.White;
		//图片边框
		private Color _crBorder = Color.Black;
		//是否显示图像边框
		private bool _showImageBorder = true;
		//图片透明度
		private int _alpha = 255;
		//图片本身尺寸
		private Size _szImage;
		//要显示的旋转后的图像
		private Image _img;
		//图片边距
		private Margin _margin;
		//图片当前缩放率
		private double _zoomCurrent;
		//图片原始缩放率
		private double _zoomOld;
		//图片旋转
		private double _rotation;
		//是否显示网格线
		private bool _showGridLines;
		//网格线颜色
		private Color _crGridLine = Color.FromArgb(200, Color.Red);
		//网格线密度
		private int _gridLineSpacing = 50;

		/// <summary>

		/// Constructor.

		/// </summary>

		public ImagePreviewControl() {
			// The whole control repaints on every resize, since the frame is recomputed and
			// centred from the full size.
			ResizeRedraw = true;
			InitializeComponent();
			InitMembers();
		}



		/// <summary>

		/// 初始化成员.

		/// </summary>

		public void InitMembers() {
			// A 1x1 declared size, also restored by Clear, keeps the aspect-ratio division in
			// CalcFrame and the Bitmap in GenerateImage away from zero dimensions.
			_szImage = new Size(1, 1);
			_margin = new Margin(3, 3, 5, 5);
		}

        /// <summary>
        /// 取得或设置报纸的背景色.
        /// </summary>
        public Color ImageBGColor {
            get { return _crImageBG; }
            set {
                _crImageBG = value;
                Refresh();
            }
        }

        /// <summary>
        /// 取得缩放系数.
        /// </summary>
        public double ZoomFactor {
            get { return _zoomCurrent; }
        }

        /// <summary>
        /// 取得或设置是否显示图像的边框.
        /// </summary>
        public bool ShowImageBorder {
            get { return _showImageBorder; }
            set {
                _showImageBorder = value;
                Refresh();
            }
        }

		/// <summary>

		/// 图片透明度

		/// </summary>

		public int ImageAlpha {
			get { return _alpha; }
			set {
				_alpha = value;
				// The stored value goes through UtilValueRange.ClampInt with bounds 0 and 255;
				// exactly 255 later selects the plain DrawImage path.
				UtilValueRange.ClampInt(ref _alpha, 0, 255);
			}
		}

        /// <summary>
        /// 取得或设置图片的旋转角度, 角度值的范围是[-180, +180].
        /// </summary>
        public double ImageRotation {
            get { return _rotation; }
            // Stored after UtilValue.NormalizeRotation; there is no repaint here, so the angle
            // takes effect at the next paint.
            set { _rotation = UtilValue.NormalizeRotation(value); }
        }

        /// <summary>
        /// 取得或设置是否显示网格线.
        /// </summary>
        public bool ShowGridLines {
            get { return _showGridLines; }
            set {
                _showGridLines = value;
                Refresh();
            }
        }

        /// <summary>
        /// 取得或设置网格线的密度.
        /// </summary>
        public int GridLineSpacing {
            get { return _gridLineSpacing; }
            set {
                _gridLineSpacing = value;
                // The spacing is floored at Constants.MinGridLineSpacing, because DrawGridLines
                // divides by it and steps by it.
                if (_gridLineSpacing < Constants.MinGridLineSpacing) {
                    _gridLineSpacing = Constants.MinGridLineSpacing;
                }
            }
        }

        /// <summary>
        /// 取得或设置网格线的颜色.
        /// </summary>
        public Color GridLineColor {
            get { return _crGridLine; }
            set {
                _crGridLine = value;
                Refresh();
            }
        }

        /// <summary>

		/// 设置要显示的图片.

		/// </summary>

		/// <param name="img"></param>

		public void SetImage(Image img, bool refresh = true) {
            _img = img;
            if (refresh) {
                Refresh();
            }
        }

		/// <summary>

		/// 设置图片尺寸.

		/// </summary>

		/// <param name="sz"></param>

		public void SetImageSize(Size sz, bool refresh = true) {
			_szImage = sz;
			if (refresh) {
                Refresh();
            }
		}

        /// <summary>
        /// 生成以背景色填充的图片, 如有前景图片则居中绘制
        /// </summary>
        public Image GenerateImage() {
            // The canvas uses the declared size, not the image size. With a 100x80 canvas and a
            // 60x40 image, x = 20 and y = 20; an image larger than the canvas gets negative
            // offsets and is cropped on both sides.
            Bitmap img = new Bitmap(_szImage.Width, _szImage.Height);
            using (Graphics g = Graphics.FromImage(img)) {
                g.Clear(_crImageBG);
                if (_img != null) {
                    int x = (_szImage.Width - _img.Width) / 2;
                    int y = (_szImage.Height - _img.Height) / 2;
                    g.DrawImage(_img, new Rectangle(x, y, _img.Width, _img.Height));
                }
            }
            return img;
        }

		/// <summary>

		/// 清除.

		/// </summary>
		public void Clear() {
			_img = null;
			_szImage = new Size(1, 1);
			Refresh();
		}

        /// <summary>
        /// 根据边距计算绘图区域.
        /// </summary>
        private Rectangle GetDrawArea() {
            Rectangle rcArea = new Rectangle();
            rcArea.X = (int)_margin.Left;
            rcArea.Y = (int)_margin.Top;
            // Margins are cast to int. A control smaller than its margins would give a zero or
            // negative size, hence the floor of 1 below, which also keeps the area ratio in
            // CalcFrame finite.
            rcArea.Width = (int)(Width - _margin.Left - _margin.Right);
            rcArea.Height = (int)(Height - _margin.Top - _margin.Bottom);
            if (rcArea.Width <= 0) {
                rcArea.Width = 1;
            }
            if (rcArea.Height <= 0) {
                rcArea.Height = 1;
            }
            return rcArea;
        }

		/// <summary>

		/// 计算图片的可视区域、缩放系数

		/// </summary>

		private void CalcFrame(out Rectangle r, out double fZoom) {
			Size sz = Size;
			int x;
			int y;
			int cx;
			int cy;

			Rectangle rcArea = GetDrawArea();
			

			fZoom = 1.0;

			// If the image fits, it is drawn at original size, centred, and the zoom stays 1.0.
			// The other branch always yields a zoom below 1, so images are never enlarged.
			if (_szImage.Width <= rcArea.Width && _szImage.Height <= rcArea.Height) {
				//使用原大小显示
				x = rcArea.X + (rcArea.Width - _szImage.Width) / 2;
				y = rcArea.Y + (rcArea.Height - _szImage.Height) / 2;
				cx = _szImage.Width;
				cy = _szImage.Height;
			}

			else {
				//需要缩放显示，求得缩放比例
				double ra = (double)_szImage.Width / _szImage.Height;
				double rb = (double)rcArea.Width / rcArea.Height;

				// The image is relatively wider than the area, so width is the limit. Example: a
				// 200x150 area and a 400x200 image give ra 2.0 > rb 1.33, cx 200, zoom 0.5, cy
				// (int)(100 + 0.5) = 100, and y = area top + 25.
				if (ra > rb) {
					//宽度方向缩放
					x = rcArea.X;
					cx = rcArea.Width;

					fZoom = (double)cx / _szImage.Width;
					cy = (int)(_szImage.Height * fZoom + 0.5);
					y = rcArea.Y + (rcArea.Height - cy) / 2;
				}

				else {
					//高度方向缩放
					y = rcArea.Y;
					// Height is the limit here; cx is rounded to the nearest pixel and the frame
					// is centred horizontally.
					cy = rcArea.Height;

					fZoom = (double)cy / _szImage.Height;
					cx = (int)(_szImage.Width * fZoom + 0.5);
					x = rcArea.X + (rcArea.Width - cx) / 2;
				}
			}



			r = new Rectangle(x, y, cx, cy);
		}

		/// <summary>

		/// 绘制图像

		/// </summary>

		/// <param name="g"></param>

		/// <param name="img"></param>

		/// <param name="rBoundary"></param>

		/// <param name="zoom"></param>

		private void DrawImage(Graphics g, Image img, Rectangle rBoundary, double zoom, int alpha) {
			if (g == null || img == null) {
				return;
			}


			int iw = img.Width;
			int ih = img.Height;
			// The size comes from the actual image times the zoom, while the frame came from
			// _szImage, so an image smaller than the declared size is centred within the frame at
			// the same scale.
			float fw = (float)(iw * zoom);
			float fh = (float)(ih * zoom);

			//求得图像的可视矩形

			float x = rBoundary.X + (rBoundary.Width - fw) / 2;
			float y = rBoundary.Y + (rBoundary.Height - fh) / 2;
			RectangleF r = new RectangleF(x, y, fw, fh);

			// Fully opaque images use the direct float-rectangle call; any other alpha goes
			// through UtilDrawing.DrawImage with the rectangle rounded to integers.
			if (alpha == 255) {
				g.DrawImage(img, r);
			}
			else {
				UtilDrawing.DrawImage(g, img, Rectangle.Round(r), alpha);
			}
		}

		/// <summary>

		/// check if hte zoom factor is changed

		/// </summary>

		private void CheckZoomChanged() {
			// _zoomOld starts at 0, so the first paint that computes a zoom raises the event;
			// _zoomOld is then updated whether or not the event fired.
			if (_zoomCurrent != _zoomOld && ZoomChanged != null) {
				ZoomChanged(this, new EventArgs());
			}
			_zoomOld = _zoomCurrent;
		}

        /// <summary>
        /// 是否旋转了图片.
        /// </summary>
        private bool IsImageRotated() {
            return !UtilValue.IsZero(_rotation);
        }

        /// <summary>

		/// 绘制网格线

		/// </summary>

		private void DrawGridLines(Graphics g) {
			int rw = Width;
			int rh = Height;

			if (rw <= 0 || rh <= 0) {
				return;
			}

			//计算横向网格线，垂直网格线开始位置，以此达到网格线四面对称的效果的

			int x0 = (rw % _gridLineSpacing) / 2;
			int y0 = (rh % _gridLineSpacing) / 2;

			using (Pen pen = new Pen(_crGridLine, 1f)) {
				for (int y = y0 ; y < rh ; y += _gridLineSpacing) {
					g.DrawLine(pen, 0, y, rw, y);
				}
				for (int x = x0 ; x < rw ; x += _gridLineSpacing) {
					g.DrawLine(pen, x, 0, x, rh);
				}
			}
		}

		/// <summary>

		/// 绘图

		/// </summary>

		private void ImagePreviewControl_Paint(object sender, PaintEventArgs e) {
			GraphicsState original = null;
			Graphics g = e.Graphics;
			Rectangle r = new Rectangle(0, 0, Width, Height);
			int cxWidth = Width / 2;
			int cyHeight = Height / 2;

			try {
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;

				Rectangle rImageExtents;
				// The zoom is written straight into _zoomCurrent, which DrawImageAndBorder and
				// CheckZoomChanged then read.
				CalcFrame(out rImageExtents, out _zoomCurrent);
				UtilDrawing.FillRectangle(g, r, BackColor);

                // Rotation is about the control centre: the origin moves there, and the frame is
                // shifted into centre-relative coordinates so it keeps its position before the
                // rotation is applied.
                if (IsImageRotated()) {
					original = g.Save();
					g.TranslateTransform(cxWidth, cyHeight);
					g.RotateTransform((float)_rotation);
					rImageExtents.X -= cxWidth;
					rImageExtents.Y -= cyHeight;
				}

				DrawImageAndBorder(g, rImageExtents);
				
                //恢复状态
				if (original != null) {
					// The state is restored before the grid is drawn, so grid lines stay
					// axis-aligned even when the image is rotated.
					g.Restore(original);
				}

				//绘制网格线
				if (_showGridLines) {
					DrawGridLines(g);
				}

				//检查缩放显示比例是否发生了变化
				CheckZoomChanged();
			}

			catch (Exception ex) {
                // Paint errors are logged, not rethrown.
                LogHelper.LogError(ex);
			}
		}

        /// <summary>
        /// 绘制图像及其边框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rImageExtents"></param>
        private void DrawImageAndBorder(Graphics g, Rectangle rImageExtents)
        {
            //填充报纸四周的区域
            CanvasDrawer.FillCanvas(g, _crImageBG, rImageExtents, this.Size);

            //报纸矩形内部
            using (new ClipRegionSetter(g, rImageExtents)) {
                // The image is drawn inside the ClipRegionSetter scope built from rImageExtents,
                // which is disposed right after this call.
                DrawImage(g, _img, rImageExtents, _zoomCurrent, _alpha);
            }

            //绘制报纸矩形边框
            if (_showImageBorder && _img != null) {
                // No border is drawn when no image is set.
                UtilDrawing.DrawRectangleFrame(g, rImageExtents, _crBorder);
            }
        }

		#region Windows Form Designer generated code

		/// <summary>

		/// Clean up any resources being used.

		/// </summary>

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ImagePreviewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.DoubleBuffered = true;
			this.Name = "ImagePreviewControl";
			this.Size = new System.Drawing.Size(221, 169);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImagePreviewControl_Paint);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
