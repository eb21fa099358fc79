using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public partial class FormSplashScreen : Form
    {
        private const int ContentPadding = 10;

        private double _currentOpacity = 1.0;
        /// <summary>
        /// Opacity lost per timer tick; the form closes on the first tick where the running value
        /// reaches zero or below.
        /// </summary>
        private double _opacityDecrement = 0.2;

        private string _copyright;
        private string _productInfo;
        /// <summary>
        /// Drawing origins for the two text lines on the paint surface; both stay at (0, 0) until
        /// set.
        /// </summary>
        private Point _ptCopyright;
        private Point _ptProductInfo;

        private bool _handleCreated;
        private Color _crText = Color.FromArgb(32, 32, 32);

        public FormSplashScreen(Image imgSplash)
        {
            InitializeComponent();

            if (imgSplash != null)
            {
                BackgroundImage = imgSplash;
                // Sizes the client area to match the image's size.
                this.ClientSize = imgSplash.Size;
            }
        }

        public void AsyncUpdateStatus(string strText)
        {
            SetTextCallback d = new SetTextCallback(UpdateStatus);
            // BeginInvoke returns at once and runs UpdateStatus later on the thread that owns the
            // form.
            this.BeginInvoke(d, new object[] { strText });
        }

        public void AsyncCloseForm()
        {
            VoidCallback d = new VoidCallback(CloseForm);
            this.BeginInvoke(d);
        }

        public bool IsFormHandleCreated
        {
            get
            {
                return _handleCreated;
            }
        }

        public string ProductInfo
        {
            get
            {
                return _productInfo;
            }
            set
            {
                _productInfo = value;
            }
        }
        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                _copyright = value;
            }
        }

        public Point ProductInfoLocation
        {
            get
            {
                return _ptProductInfo;
            }
            set
            {
                _ptProductInfo = value;
            }
        }
        public Point CopyrightLocation
        {
            get
            {
                return _ptCopyright;
            }
            set
            {
                _ptCopyright = value;
            }
        }

        private void CloseForm()
        {
            timerFadeOut.Start();
        }

        private void UpdateStatus(string strText)
        {
            // Update repaints the label immediately and DoEvents pumps pending messages, so the
            // new text shows even while the UI thread is busy between calls.
            lblStatus.Text = strText;
            lblStatus.Update();
            Application.DoEvents();
        }

        private delegate void SetTextCallback(string text);
        private delegate void VoidCallback();

        private void FormSplashScreen_HandleCreated(object sender, EventArgs e)
        {
            _handleCreated = true;
        }

        private void timerFadeOut_Tick(object sender, EventArgs e)
        {
            // Each tick lowers the tracked opacity and applies it; once it is zero or below, the
            // timer stops and the form closes.
            _currentOpacity -= _opacityDecrement;
            Opacity = _currentOpacity;

            if (_currentOpacity <= 0)
            {
                timerFadeOut.Stop();
                this.Close();
            }
        }

        private void FormSplashScreen_Paint(object sender, PaintEventArgs e)
        {
            // Drawing errors are caught and ignored, so a failed draw leaves the text unpainted
            // instead of raising from the Paint handler.
            try
            {
                Graphics g = e.Graphics;

                // Product text box starts at the product location and ends ContentPadding short of
                // the form's right edge, 40 pixels tall; e.g. a 400-wide form with X = 150 gives
                // width 240.
                System.Drawing.RectangleF rc = new RectangleF(_ptProductInfo.X, _ptProductInfo.Y, this.Width - _ptProductInfo.X - ContentPadding, 40);

                UtilDrawing.DrawText(g, _productInfo, _crText, this.Font, rc, TextRightToLeft.Yes, TextHorizontalAlign.Left, TextVerticalAlign.Top);

                UtilDrawing.DrawText(g, _copyright, _ptCopyright.X, _ptCopyright.Y, _crText, this.Font);
            }
            catch (Exception)
            {
            }
        }
    }
}
