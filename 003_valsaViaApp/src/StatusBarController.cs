/*
 * Shows image information in the status strip and acts as the progress bar for long tasks. The
 * constructor takes the first four strip items as the file-size label, pixel-size label,
 * cursor-position label and progress bar. It also subscribes to the picture box's cursor moves, so
 * the position label follows the mouse. Update refreshes all three labels from the picture box and
 * the project manager, and blanks each one when no image is loaded. The progress members write
 * straight to the bar and pump the message loop, so the bar repaints while work runs on the UI
 * thread.
 */
using System;

using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.App
{
    class StatusBarController : IProgressUpdater
    {
        IPicBox _picBox;

        StatusStrip _toolStripStatus;

        ToolStripStatusLabel _toolStripStatusLabelFileSize;
        ToolStripStatusLabel _toolStripStatusLabelSize;
        ToolStripStatusLabel _toolStripStatusLabelPos;

        ToolStripProgressBar _toolStripProgressBar;

        ImageProjectManager _projectManager;

        public StatusBarController(StatusStrip toolStripStatus, 
                                   IPicBox pixBox,
                                   ImageProjectManager projectManager)
        {

            _toolStripStatus = toolStripStatus;
            // The strip must hold these four items in this order; with fewer items, or with items
            // of another type, the fields stay null and later label and progress writes fail.
            if (_toolStripStatus.Items.Count >= 4)
            {
                _toolStripStatusLabelFileSize = _toolStripStatus.Items[0] as ToolStripStatusLabel;
                _toolStripStatusLabelSize = _toolStripStatus.Items[1] as ToolStripStatusLabel;
                _toolStripStatusLabelPos = _toolStripStatus.Items[2] as ToolStripStatusLabel;
                _toolStripProgressBar = _toolStripStatus.Items[3] as ToolStripProgressBar;
            }
            
            _picBox = pixBox;
            _picBox.ImageCursorMove += new ImageCursorMoveEventHandler(OnPicBoxImageCursorPosition);

            _projectManager = projectManager;
        }

        public void Update()
        {
            UpdateStatusSize();
            UpdataStatusPosition();
            UpdateStatusFileSize();
        }

        private void UpdateStatusSize()
        {
            string strSize = "";
            if ( _picBox.HasImage)
            {
                System.Drawing.Size size = _picBox.CanvasSize;
                strSize = string.Format(Properties.Resources.StatusBarController_Pixels, 
                                        size.Width, 
                                        size.Height);
            }

            _toolStripStatusLabelSize.Text = strSize;
        }

        /// <summary>
        /// With an image loaded, the label keeps whatever the last cursor move wrote.
        /// </summary>
        private void UpdataStatusPosition()
        {
            if ( !_picBox.HasImage)
            {
                _toolStripStatusLabelPos.Text = "";
            }
        }

        private void UpdataStatusPosition(int x, int y, bool isOutOfBoundary)
        {
            string strShow = "";
            if (_picBox.HasImage)
            {
                // The coordinates are canvas positions from the move event; for example, 120 and
                // 45 are filled into the Position resource format.
                strShow = string.Format(Properties.Resources.StatusBarController_Position, x, y);
            }

            _toolStripStatusLabelPos.Text  = strShow;
        }

        private void UpdateStatusFileSize()
        {
            UpdateStatusFileSize(_projectManager.FileSize);
        }

        private void UpdateStatusFileSize(long size)
        {
            string strSize = "";
            if (_picBox.HasImage)
            {
                // UtilByteConvert is asked for 1 decimal place, taken from
                // DefaultDecimalForFileSize.
                strSize = UtilByteConvert.ToString(size, AppConstants.DefaultDecimalForFileSize);
            }

            _toolStripStatusLabelFileSize.Text = strSize;
        }

        private void OnPicBoxImageCursorPosition(object sender, ImageCursorMoveEventArgs e)
        {
            // Failures are only logged, so an error in the status text never propagates out of the
            // picture box's event.
            try
            {
                UpdataStatusPosition(e.XCanvas, e.YCanvas, e.IsOutOfBoundary);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        #region IProgressUpdater 成员

        public int Max
        {
            get
            {
                return _toolStripProgressBar.Maximum;
            }
            set
            {
                _toolStripProgressBar.Maximum = value;
            }
        }

        public int Min
        {
            get
            {
                return _toolStripProgressBar.Minimum;
            }
            set
            {
                _toolStripProgressBar.Minimum = value;
            }
        }

        public int CurrentProgress
        {
            get
            {
                return _toolStripProgressBar.Value;
            }
            set
            {
                // A Value outside Minimum..Maximum makes the bar throw, so Min and Max must be set
                // first; DoEvents lets the bar repaint inside a busy loop.
                _toolStripProgressBar.Value = value;
                _toolStripProgressBar.Visible = true;
                Application.DoEvents();
            }
        }

        public void Increase()
        {
            // Increments are not clamped, so going past Maximum throws in the same way.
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
        #endregion

        public void Reset()
        {
            try
            {
                // Minimum goes to 0 before Value and Maximum, so Value 0 is in range at each step;
                // Maximum 0 then leaves an empty range until the next task sets Max.
                _toolStripProgressBar.Minimum = 0;
                _toolStripProgressBar.Value = 0;
                _toolStripProgressBar.Maximum = 0;
                _toolStripProgressBar.Visible = false;
            }
            catch (Exception ex)
            {
                // Here the error goes to ShowError, not to LogError as in the cursor handler.
                LogHelper.ShowError(ex);
            }
        }

        public void ShowStatus(string info)
        {
        }
    }
}
