using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Keeps the rulers along the top and left of the image view in step with the view: the
    /// picture box sits inside the rulers while they are shown, their ranges follow zoom and
    /// scrolling, and the cursor position is marked on them.
    /// </summary>
    public class RulerController
    {
        private readonly Ruler _ruler;
        private readonly IPicBox _picBox;
        private readonly Control _picBoxControl;
        private bool _rulerVisible = true;
        private DisplayUnit _displayUnit = DisplayUnit.Pixel;

        public RulerController(Ruler ruler, IPicBox picBox)
        {
            _ruler = ruler;
            _picBox = picBox;
            _picBoxControl = picBox as Control;
            _ruler.Init(picBox);
            _ruler.HasDataSource = true;
            _picBox.ZoomUpdate += (s, e) => RefreshRuler();
            _picBox.ExtentChanged += (s, e) => RefreshRuler();
            _picBox.ImageChanged += (s, e) => RefreshRuler();
            _picBox.ImageCursorMove += OnImageCursorMove;
            if (_picBoxControl != null)
            {
                _picBoxControl.Resize += (s, e) => RefreshRuler();
            }
        }

        public bool RulerVisible
        {
            get { return _rulerVisible; }
            set
            {
                _rulerVisible = value;
                _ruler.Visible = value;
                UpdatePictureBoxPosition();
            }
        }

        public DisplayUnit DisplayUnit
        {
            get { return _displayUnit; }
            set
            {
                _displayUnit = value;
                _ruler.SetDisplayUnit(value);
            }
        }

        /// <summary>
        /// The picture box fills the parent, less the ruler strips while they are shown.
        /// </summary>
        public void UpdatePictureBoxPosition()
        {
            if (_picBoxControl == null || _picBoxControl.Parent == null)
            {
                return;
            }
            Size area = _picBoxControl.Parent.ClientSize;
            _ruler.Bounds = new Rectangle(0, 0, area.Width, area.Height);
            int left = _rulerVisible ? _ruler.VerticalRulerWidth : 0;
            int top = _rulerVisible ? _ruler.HorinzontalRulerHeight : 0;
            _picBoxControl.Dock = DockStyle.None;
            _picBoxControl.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            _picBoxControl.Bounds = new Rectangle(left, top, Math.Max(0, area.Width - left), Math.Max(0, area.Height - top));
            RefreshRuler();
        }

        /// <summary>
        /// The rulers show the canvas coordinates the view covers.
        /// </summary>
        public void RefreshRuler()
        {
            if (!_rulerVisible)
            {
                return;
            }
            IImageSpaceConverter sc = _picBox.ImageSpaceConverter;
            if (_picBox.HasImageOpened && sc != null)
            {
                float x0, y0, x1, y1;
                sc.ViewToCanvas(0, 0, out x0, out y0);
                sc.ViewToCanvas(sc.ViewWidth, sc.ViewHeight, out x1, out y1);
                _ruler.SetRangeForHorizontalRuler(x0, x1);
                _ruler.SetRangeForVerticalRuler(y0, y1);
            }
            _ruler.Invalidate();
        }

        /// <summary>
        /// Back to empty rulers when the image is closed.
        /// </summary>
        public void Clear()
        {
            _ruler.SetRangeForHorizontalRuler(0, 0);
            _ruler.SetRangeForVerticalRuler(0, 0);
            _ruler.Invalidate();
        }

        private void OnImageCursorMove(object sender, ImageCursorMoveEventArgs e)
        {
            try
            {
                if (_rulerVisible)
                {
                    _ruler.SetRulerCurrentValues(e.XCanvas, e.YCanvas);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
    }
}
