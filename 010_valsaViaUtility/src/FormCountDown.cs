/*
 * A borderless countdown overlay that draws the remaining seconds as large outlined digits. The
 * silver background doubles as the transparency key, so only the digits show. ShowCountDown places
 * it modally at the top-right of the screen under the cursor. Load starts the timer, and each tick
 * works out the remaining time from the elapsed wall-clock time. Once the count reaches zero, the
 * form stops the timer, hides and closes itself, which ends ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public partial class FormCountDown : Form
    {
        private const int ContentMargin = 20;
        /// <summary>
        /// Replaced by the constructor argument.
        /// </summary>
        private int _countDownSeconds = 6;

        private DateTime _timeStart;
        private int _remainingSeconds;
        /// <summary>
        /// Paint draws nothing until StartTimer sets this.
        /// </summary>
        private bool _isCounting = false;

        private Color _crText = Color.White;
        private Color _crTextOutline = Color.Black;
        private float _textOutlineThickness = 4.0f;

        public FormCountDown(int countDownSeconds) {
            _countDownSeconds = countDownSeconds;
            // Zero or negative durations become a one-second countdown.
            if (_countDownSeconds <= 0) {
                _countDownSeconds = 1;
            }

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }

        private void StartTimer() {
            _remainingSeconds = _countDownSeconds;
            _timeStart = DateTime.UtcNow;
            _isCounting = true;
            _timer.Start();
        }

        private void CompleteTimer() {
            _isCounting = false;
            _timer.Stop();
            this.Visible = false;
            this.Close();
        }

        private void DrawTime(Graphics g) {
            UtilDrawing.SetHighQualityForGraphics(g);
            // Two digits with zero padding, e.g. 4 shows as "04".
            string strText = string.Format("{0:00}", _remainingSeconds);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            UtilDrawing.DrawTextWithOutline(g, rect, this.Font, strText, _crText, _crTextOutline, _textOutlineThickness);
        }

        private void FormCountDown_Load(object sender, EventArgs e) {
            try {
                StartTimer();
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        private void _timer_Tick(object sender, EventArgs e) {
            try {
                DateTime timeNow = DateTime.UtcNow;
                TimeSpan dif = timeNow.Subtract(_timeStart);
                // Uses elapsed time, not a count of ticks. With 6 seconds and 2.7 s elapsed,
                // (int)2.7 = 2, so 4 remain.
                int remainingSeconds = _countDownSeconds - (int)dif.TotalSeconds;
                // Only lowering the value repaints, so the form redraws once per whole second
                // rather than on every tick.
                if (remainingSeconds < _remainingSeconds) {
                    _remainingSeconds = remainingSeconds;
                    this.Invalidate();
                }

                if (_remainingSeconds <= 0) {
                    CompleteTimer();
                }
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        public static void ShowCountDown(IWin32Window frmOwner, int countDownSeconds) {
            Screen scr = UtilScreen.GetScreenUnderCursor();
            using (FormCountDown frm = new FormCountDown(countDownSeconds)) {
                frm.StartPosition = FormStartPosition.Manual;
                // Puts the form's right edge 20 pixels inside the screen's right edge, and its top
                // 20 pixels below the screen top.
                int left = scr.Bounds.Right - frm.Width - ContentMargin;
                int top = scr.Bounds.Top + ContentMargin;
                frm.Location = new Point(left, top);
                frm.TopMost = true;
                frm.ShowDialog(frmOwner);
            }
        }

        private void FormCountDown_Paint(object sender, PaintEventArgs e) {
            if (!_isCounting) {
                return;
            }

            try {
                DrawTime(e.Graphics);
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }
    }
}
