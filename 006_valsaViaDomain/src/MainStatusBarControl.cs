/*
 * Shows the open image's canvas size, file size and cursor position in fixed-width labels of a
 * status strip. It also shows progress and a message for long operations, using a progress bar
 * that starts hidden and a label that fills the remaining width. Init stores the picture box and
 * project manager and subscribes to the picture box, whose image, canvas and cursor events refresh
 * the labels. Nothing is shown before Init, since UpdateStatusBar returns while no picture box is
 * set. The progress members write straight to the bar and pump the message queue so the strip
 * repaints during an operation; Reset hides the bar and clears the message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The main window's status bar: file size, image size, cursor position and the progress bar
    /// of long operations. It is the progress updater handed to the loaders and persisters.
    /// </summary>
    public class MainStatusBarControl : UserControl, IMainStatusBar, IProgressUpdater
    {
        IPicBox _picBox;

        StatusStrip _toolStripStatus;

        ToolStripStatusLabel _toolStripStatusLabelFileSize;
        ToolStripStatusLabel _toolStripStatusLabelSize;
        ToolStripStatusLabel _toolStripStatusLabelPos;
        ToolStripStatusLabel _toolStripStatusLabelInfo;

        ToolStripProgressBar _toolStripProgressBar;

        /// <summary>
        /// May be null; the file size then shows as empty.
        /// </summary>
        Interface.IImageProjectManager _projectManager;
        RulerSettings _rulerSettings;

        public MainStatusBarControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this._toolStripStatus = new StatusStrip();
            this._toolStripStatusLabelFileSize = new ToolStripStatusLabel();
            this._toolStripStatusLabelSize = new ToolStripStatusLabel();
            this._toolStripStatusLabelPos = new ToolStripStatusLabel();
            this._toolStripProgressBar = new ToolStripProgressBar();
            this._toolStripStatusLabelInfo = new ToolStripStatusLabel();
            this.SuspendLayout();
            this._toolStripStatusLabelFileSize.AutoSize = false;
            this._toolStripStatusLabelFileSize.Width = 100;
            this._toolStripStatusLabelFileSize.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this._toolStripStatusLabelSize.AutoSize = false;
            this._toolStripStatusLabelSize.Width = 140;
            this._toolStripStatusLabelSize.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this._toolStripStatusLabelPos.AutoSize = false;
            this._toolStripStatusLabelPos.Width = 140;
            this._toolStripStatusLabelPos.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this._toolStripProgressBar.Visible = false;
            this._toolStripStatusLabelInfo.Spring = true;
            this._toolStripStatusLabelInfo.TextAlign = ContentAlignment.MiddleLeft;
            this._toolStripStatus.Items.AddRange(new ToolStripItem[] {
                this._toolStripStatusLabelFileSize, this._toolStripStatusLabelSize,
                this._toolStripStatusLabelPos, this._toolStripProgressBar, this._toolStripStatusLabelInfo });
            this._toolStripStatus.Dock = DockStyle.Fill;
            this._toolStripStatus.SizingGrip = false;
            this._toolStripStatus.Name = "_toolStripStatus";
            this.Controls.Add(this._toolStripStatus);
            this.Name = "MainStatusBarControl";
            this.Size = new Size(600, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void Init(IPicBox picBox, Interface.IImageProjectManager imgProject, RulerSettings rulerSettings)
        {
            _picBox = picBox;
            _projectManager = imgProject;
            _rulerSettings = rulerSettings;
            // Subscribing here means the picture box keeps a reference to this control for as
            // long as it lives.
            _picBox.ImageCursorMove += new ImageCursorMoveEventHandler(OnPicBoxImageCursorPosition);
            _picBox.ImageChanged += OnPicBoxImageChanged;
            // A canvas change refreshes the same labels as an image change, so a resized canvas
            // updates the size text.
            _picBox.CanvasChanged += OnPicBoxImageChanged;
            UpdateStatusBar();
        }

        /// <summary>
        /// Loaders and persisters get this control itself, so their progress calls land on the bar
        /// below.
        /// </summary>
        public IProgressUpdater ProgressUpdater
        {
            get { return this; }
        }

        public void UpdateStatusBar()
        {
            if (_picBox == null)
            {
                return;
            }
            // Each label is rebuilt from the picture box, except the position label, which is only
            // cleared here because a position comes only from cursor events.
            UpdateStatusSize();
            UpdataStatusPosition();
            UpdateStatusFileSize();
        }

        private void UpdateStatusSize()
        {
            string strSize = "";
            if (_picBox.HasImageOpened)
            {
                System.Drawing.Size size = _picBox.CanvasSize;
                strSize = string.Format(Properties.Resources.StatusBarController_Pixels,
                                        size.Width,
                                        size.Height);
            }

            _toolStripStatusLabelSize.Text = strSize;
        }

        /// <summary>
        /// Without an image the label is emptied; with one it keeps the last position from the
        /// cursor event.
        /// </summary>
        private void UpdataStatusPosition()
        {
            if (!_picBox.HasImageOpened)
            {
                _toolStripStatusLabelPos.Text = "";
            }
        }

        private void UpdataStatusPosition(int x, int y, bool isOutOfBoundary)
        {
            string strShow = "";
            // A cursor outside the canvas blanks the label rather than showing coordinates outside
            // the image.
            if (_picBox.HasImageOpened && !isOutOfBoundary)
            {
                strShow = string.Format(Properties.Resources.StatusBarController_Position, x, y);
            }

            _toolStripStatusLabelPos.Text = strShow;
        }

        private void UpdateStatusFileSize()
        {
            // Size 0 covers a missing manager, no project and a project whose file size is 0; all
            // three leave the label empty.
            long size = (_projectManager != null && _projectManager.HasProject) ? _projectManager.FileSize : 0;
            string strSize = "";
            if (_picBox.HasImageOpened && size > 0)
            {
                // Formatted by UtilByteConvert with the application's default count of decimals
                // for file sizes.
                strSize = UtilByteConvert.ToString(size, AppConstants.DefaultDecimalForFileSize);
            }

            _toolStripStatusLabelFileSize.Text = strSize;
        }

        private void OnPicBoxImageCursorPosition(object sender, ImageCursorMoveEventArgs e)
        {
            try
            {
                UpdataStatusPosition(e.XCanvas, e.YCanvas, e.IsOutOfBoundary);
            }
            catch (Exception ex)
            {
                // Errors from cursor and image events are logged, not shown in a dialog.
                LogHelper.LogError(ex);
            }
        }

        private void OnPicBoxImageChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        #region IProgressUpdater 成员

        public int Max
        {
            get { return _toolStripProgressBar.Maximum; }
            set { _toolStripProgressBar.Maximum = value; }
        }

        public int Min
        {
            get { return _toolStripProgressBar.Minimum; }
            set { _toolStripProgressBar.Minimum = value; }
        }

        public int CurrentProgress
        {
            get { return _toolStripProgressBar.Value; }
            // ToolStripProgressBar requires the value to lie within Minimum..Maximum, so callers
            // set Min and Max first. Setting a value shows the bar, and Application.DoEvents lets
            // the strip repaint while work runs on the UI thread; it also processes any other
            // pending input.
            set
            {
                _toolStripProgressBar.Value = value;
                _toolStripProgressBar.Visible = true;
                Application.DoEvents();
            }
        }

        public void Increase()
        {
            // One step up, with the bar made visible and pending messages processed; the new value
            // must still be within Maximum.
            _toolStripProgressBar.Value += 1;
            _toolStripProgressBar.Visible = true;
            Application.DoEvents();
        }

        public void IncreaseBy(int value)
        {
            _toolStripProgressBar.Value += value;
            _toolStripProgressBar.Visible = true;
            Application.DoEvents();
        }

        public void Reset()
        {
            try
            {
                // Value is zeroed before Maximum so the 0..0 range holds it; the bar stays hidden
                // until the next progress value.
                _toolStripProgressBar.Minimum = 0;
                _toolStripProgressBar.Value = 0;
                _toolStripProgressBar.Maximum = 0;
                _toolStripProgressBar.Visible = false;
                _toolStripStatusLabelInfo.Text = "";
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void ShowStatus(string info)
        {
            // DoEvents repaints the label at once, before the long operation continues.
            _toolStripStatusLabelInfo.Text = info;
            Application.DoEvents();
        }
        #endregion
    }
}
