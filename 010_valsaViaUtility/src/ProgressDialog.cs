/*
 * A modal dialog that hosts an IProgressTask and shows its progress. On Load, the dialog sets up
 * the progress bar style and registers itself as the task's host. Once shown, it starts the task.
 * The task reports back through the IProgressTaskHost methods, which may be called from other
 * threads. They re-post themselves to the UI thread with BeginInvoke before touching controls.
 * Setting DialogResult in the completion or cancel callback closes the modal dialog.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public partial class ProgressDialog : Form, IProgressTaskHost
    {
        delegate void DelegateVoid();
        delegate void DelegateShowStatus(int percentage, string status);

        IProgressTask _task;
        private ProgressType _progressType;

        public ProgressDialog(string title, string info, IProgressTask task) {
            InitializeComponent();
            this.Text = title;
            _lblInfo.Text = info;
            _task = task;
        }

        #region Public properities

        public ProgressType ProgessType {
            get { return _progressType; }
            set { _progressType = value; }
        }

        #endregion //Public properities

        #region Private methods

        private void SetControlStatus() {
            // Run after Start, so the button is enabled only while the task says it is running.
            _btnCancel.Enabled = _task.IsRunning;
        }

        private void ConfigProgressBar() {
            switch (_progressType) {
                case ProgressType.Marquee:
                    // A marquee bar ignores Value, so percentage updates do not move it.
                    _progressBar.Style = ProgressBarStyle.Marquee;
                    break;
                default:
                    _progressBar.Minimum = 0;
                    _progressBar.Maximum = 100;
                    _progressBar.Style = ProgressBarStyle.Continuous;
                    break;
            }
        }

        #endregion //Private methods

        #region Events handlers

        private void _btnCancel_Click(object sender, EventArgs e) {
            try {
                // Cancelling is only requested. The dialog closes either through the button's
                // Cancel result or when the task later calls OnProgressCanceled.
                if (_task.IsRunning) {
                    _task.Cancel();
                }
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }
        #endregion

        private void ProgressDialog_Load(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                ConfigProgressBar();
                // Registered here, before Start in the Shown handler, so the task has a host to
                // report to from its first update.
                _task.Host = this;
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        private void ProgressDialog_Shown(object sender, EventArgs e) {
            try {
                UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnCancel });
                _task.Start();
                SetControlStatus();
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        #region IProgressTaskHost Interface implement
        public void OnProgressCompleted() {
            if (this.InvokeRequired) {
                DelegateVoid del = new DelegateVoid(OnProgressCompleted);
                // Queued asynchronously, so the worker thread does not wait for the UI.
                BeginInvoke(del);
            }
            else {
                try {
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception exp) {
                    LogHelper.ShowError(exp);
                }
            }
        }

        public void OnProgressCanceled() {
            if (this.InvokeRequired) {
                DelegateVoid del = new DelegateVoid(OnProgressCanceled);
                BeginInvoke(del);
            }
            else {
                try {
                    this.DialogResult = DialogResult.Cancel;
                }
                catch (Exception exp) {
                    LogHelper.ShowError(exp);
                }
            }
        }

        public void OnUpdateProgress(int percentage, string status) {
            if (this.InvokeRequired) {
                DelegateShowStatus del = new DelegateShowStatus(OnUpdateProgress);
                BeginInvoke(del, new object[] { percentage, status });
            }
            else {
                try {
                    // Keeps Value inside the 0–100 range set for the continuous bar, e.g. 120
                    // becomes 100.
                    UtilValueRange.ClampInt(ref percentage, 0, 100);
                    _progressBar.Value = percentage;
                    _lblProgress.Text = status;
                }
                catch (Exception exp) {
                    LogHelper.ShowError(exp);
                }
            }
        }
        #endregion //IProgressTaskHost Interface implement

    }
}
