/*
 * Previews arrow heads by drawing one horizontal ShapeLine on an inner panel. The SetData
 * overloads apply arrow styles to the shape's outline settings with CopyFrom and then repaint.
 * ArrowFocus decides which end of the line gets cleared and how far the line reaches, and
 * ResetPreviewLine recomputes the two points from the panel size on load, on resize and on focus
 * changes. Painting gives the shape a converter sized to the whole panel. The line color is kept
 * in its own SimpleColor and applied to the shape's settings whenever it changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCLineArrowHeadPreviewer : UserControl
    {
        /// <summary>
        /// Horizontal inset on each side of the preview line, in panel pixels; it is the starting
        /// value of _contentMargin.
        /// </summary>
        private const int DefaultMargin = 12;
        private ShapeLine _shape = null;
        private SimpleColor _previewLineColor = null;
        private int _contentMargin = DefaultMargin;

        private bool _showCaption = true;
        //由于不同的用户控件进行了包装，箭头样式分为设置一个或者设置两个
        //需要知道那个箭头是当前显示箭头的样式
        private PreviewArrowFocus _focusEndPart = PreviewArrowFocus.Other;

        public UCLineArrowHeadPreviewer()
        {
            InitializeComponent();
            // The shape is created here, so the ArrowFocus setter and the paint handler find it
            // already present.
            InitMembers();
        }

        private void InitMembers()
        {
            _shape = new ShapeLine();
            _previewLineColor = SimpleColor.Black;
            _shape.StyleSettings.LineSettings.Color.CopyFrom(_previewLineColor);
        }

        /// <summary>
        /// 不指定哪个是箭头
        /// </summary>
        /// <param name="data">箭头样式数据</param>
        public void SetData(LineArrowHead data)
        {
            OutlineSettings settings = _shape.StyleSettings.LineSettings;
            // A null style clears both ends, whatever the focus is.
            if (data == null)
            {
                settings.StartArrow.Reset();
                settings.EndArrow.Reset();
            }
            else
            {
                // With StartPart focus the data goes to the end arrow and the start arrow is
                // cleared; EndPart does the mirror image, and any other focus puts the same style
                // on both ends. Unlike the two-argument overload, this one does not re-apply the
                // preview color.
                switch (_focusEndPart)
                {
                    case PreviewArrowFocus.StartPart:
                        settings.StartArrow.Reset();
                        settings.EndArrow.CopyFrom(data);
                        break;
                    case PreviewArrowFocus.EndPart:
                        settings.StartArrow.CopyFrom(data);
                        settings.EndArrow.Reset();
                        break;
                    default:
                        settings.StartArrow.CopyFrom(data);
                        settings.EndArrow.CopyFrom(data);
                        break;
                }
            }
            Preview();
        }

        /// <summary>
        /// 显示两个箭头
        /// </summary>
        /// <param name="startArrow"></param>
        /// <param name="endArrow"></param>
        public void SetData(LineArrowHead startArrow, LineArrowHead endArrow)
        {
            OutlineSettings settings = _shape.StyleSettings.LineSettings;
            if (startArrow == null)
            {
                settings.StartArrow.Reset();
            }
            else
            {
                settings.StartArrow.CopyFrom(startArrow);
            }
            if (endArrow == null)
            {
                settings.EndArrow.Reset();
            }
            else
            {
                settings.EndArrow.CopyFrom(endArrow);
            }
            // The stored preview color is applied to the line settings again after the arrows are
            // set, just before the repaint.
            settings.Color.CopyFrom(_previewLineColor);

            Preview();
        }

        public void Preview()
        {
            // Refresh invalidates the panel and redraws it at once, so the new settings show
            // without waiting for the message loop.
            _pnlPreview.Refresh();
        }

        /// <summary>
        /// 重新设置预览线条颜色
        /// </summary>
        /// <param name="cr"></param>
        public void SetPreviewLineColor(SimpleColor cr)
        {
            // The new value is copied into the existing instance instead of replacing the
            // reference, so the later call in SetData(start, end) picks up the same color.
            _previewLineColor.CopyFrom(cr);
            _shape.StyleSettings.LineSettings.Color.CopyFrom(_previewLineColor);
            Preview();
        }

        /// <summary>
        /// 是否显示头部尾巴信息
        /// </summary>
        public bool ShowCaption
        {
            get
            {
                return _showCaption;
            }
            set
            {
                _showCaption = value;
                _pnlInfo.Visible = _showCaption;
            }
        }

        /// <summary>
        /// 控制当前显示箭头样式的哪个部分
        /// </summary>
        public PreviewArrowFocus ArrowFocus
        {
            get
            {
                return _focusEndPart;
            }
            set
            {
                // StartPart clears the start arrow and EndPart clears the end arrow; any other
                // value leaves both as they are. The line is laid out again in every case.
                _focusEndPart = value;
                OutlineSettings settings = null;
                // The null check covers the case after Dispose has set _shape to null.
                if (_shape != null)
                {
                    settings = _shape.StyleSettings.LineSettings;
                }
                if (settings != null)
                {
                    switch (_focusEndPart)
                    {
                        case PreviewArrowFocus.StartPart:
                            settings.StartArrow.Reset();
                            break;

                        case PreviewArrowFocus.EndPart:
                            settings.EndArrow.Reset();
                            break;

                        default:
                            break;
                    }
                }

                ResetPreviewLine();
            }
        }

        private void ResetPreviewLine()
        {
            if (_shape != null)
            {
                // The line spans the panel height's middle, inset by _contentMargin. Example: with
                // a 312 x 40 panel the rectangle is X=12 and Width=288. Integer division gives x =
                // 12 + 96 = 108, x1 = 12 + 96 * 2 = 204 and y = 20. StartPart draws from 12 to
                // 204, EndPart from 108 to 300, and Other from 12 to 300.
                Rectangle rctBound = new Rectangle(_contentMargin, 0, _pnlPreview.Width - 2 * _contentMargin, _pnlPreview.Height);
                float x = rctBound.X + rctBound.Width / 3;
                float x1 = rctBound.X + rctBound.Width / 3 * 2;
                float y = rctBound.Y + rctBound.Height / 2;

                List<PointF> listPoints = new List<PointF>();
                switch (_focusEndPart)
                {
                    case PreviewArrowFocus.StartPart:
                        listPoints.Add(new PointF(rctBound.X, y));
                        listPoints.Add(new PointF(x1, y));
                        break;

                    case PreviewArrowFocus.EndPart:
                        listPoints.Add(new PointF(x, y));
                        listPoints.Add(new PointF(rctBound.Right, y));
                        break;

                    default:
                        listPoints.Add(new PointF(rctBound.X, y));
                        listPoints.Add(new PointF(rctBound.Right, y));
                        break;
                }
                _shape.SetData(listPoints);
            }
        }

        private void _pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int width = _pnlPreview.Width;
                int height = _pnlPreview.Height;

                Graphics g = e.Graphics;
                // The AutoRestoreGraphics wrapper is disposed when the block ends, even if Draw
                // throws.
                using (new AutoRestoreGraphics(g, GraphicsQuality.Low))
                {
                    // The converter covers the full panel, which is the same area ResetPreviewLine
                    // uses for its points.
                    ImageSpaceConverter converter = new ImageSpaceConverter(width, height);
                    converter.UpdateCanvas(0, 0, width, height);

                    _shape.Draw(g, converter);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown through LogHelper instead of being thrown out of the paint
                // handler.
                LogHelper.ShowError(ex);
            }
        }

        private void _pnlPreview_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // SizeChanged can fire before the handle exists, for example while resources are
                // applied. The Load handler does the first layout.
                if (IsHandleCreated)
                {
                    ResetPreviewLine();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCLineArrowPreviewer_Load(object sender, EventArgs e)
        {
            try
            {
                // Applies a ShowCaption value that was set before the control loaded, then places
                // the line using the panel's size at load time.
                _pnlInfo.Visible = _showCaption;
                ResetPreviewLine();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The shape is disposed and set to null, which the null checks in ArrowFocus and
                // ResetPreviewLine allow for.
                if (_shape != null)
                {
                    _shape.Dispose();
                    _shape = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
