using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// Every member can be called from any thread; calls off the UI thread are marshalled through
    /// the status strip's synchronous Invoke.
    /// </summary>
    public class UIProgressUpdater : valsaVia.Interface.IProgressUpdater
    {
        #region Delegate definition
        private delegate int DelegateGetIntValue();
        private delegate void DelegateSetIntValue(int value);
        private delegate void DelegateShowStatus(string strInfo);
        private delegate void DelegateVoid();
        #endregion

        public UIProgressUpdater(ToolStripLabel label, ToolStripProgressBar prgBar, StatusStrip strip)
        {
            _labelStatus = label;
            _prgBar = prgBar;
            _strip = strip;
        }
        // max value of progress
        public int Max
        {
            get
            {
                return GetProgressMaxValue();
            }
            set
            {
                SetProgressMaxValue(value);
            }
        }

        // min value of progress
        public int Min
        {
            get
            {
                return GetProgressMinValue();
            }
            set
            {
                SetProgressMinValue(value);
            }
        }
        // now progress
        public int CurrentProgress
        {
            get
            {
                return GetProgressCurValue();
            }
            set
            {
                SetProgressCurValue(value);
            }
        }

        // increase progress.
        public void Increase()
        {
            // Off the UI thread the method re-invokes itself on that thread and waits for it to
            // finish.
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateVoid(Increase));
            }
            else
            {
                // Stops at Maximum, so extra calls past the end leave the bar full rather than
                // throwing.
                if (_prgBar.Value < _prgBar.Maximum)
                {
                    _prgBar.Value++;
                }
                if (!_prgBar.Visible)
                    _prgBar.Visible = true;
                // process all the messages.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        // increase progress by specific progress.
        public void IncreaseBy(int value)
        {
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateSetIntValue(IncreaseBy), new object[] { value });
            }
            else
            {
                // Clamps to Maximum. Example: Value 95, Maximum 100, IncreaseBy(10) sets 100
                // instead of 105.
                if (_prgBar.Value + value < _prgBar.Maximum)
                {
                    _prgBar.Value += value;
                }
                else
                {
                    _prgBar.Value = _prgBar.Maximum;
                }
                if (!_prgBar.Visible)
                    _prgBar.Visible = true;
                // process all the messages.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        // reset progress bar.
        public void Reset()
        {
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateVoid(Reset));
            }
            else
            {
                // Returns the bar to its minimum and hides it; the next progress update shows it
                // again.
                _prgBar.Value = this.Min;
                _labelStatus.Text = "";
                _prgBar.Visible = false;
                // process all the messages.
                System.Windows.Forms.Application.DoEvents();

            }
        }

        // show status.
        public void ShowStatus(string info)
        {
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateShowStatus(ShowStatus), new object[] { info });
            }
            else
            {
                _labelStatus.Text = info;
                _labelStatus.Invalidate();
                // process all the messages.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Sets the progress min value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        private void SetProgressMinValue(int value)
        {
            if (_strip.InvokeRequired)
            {
                // Invoke blocks until the UI thread has applied the value, so a following read
                // sees it.
                _strip.Invoke(new DelegateSetIntValue(SetProgressMinValue), new object[] { value });
            }

            else
            {
                _prgBar.Minimum = value;
                // process all the messages.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Gets the progress min value.
        /// </summary>
        /// <returns>Min value of the progress.</returns>
        private int GetProgressMinValue()
        {
            if (_strip.InvokeRequired)
            {
                // Invoke returns the delegate's result boxed, so it is unboxed to int here.
                return (int)_strip.Invoke(new DelegateGetIntValue(GetProgressMinValue));
            }
            else
                return _prgBar.Minimum;
        }

        /// <summary>
        /// Sets the progress max value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        private void SetProgressMaxValue(int value)
        {
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateSetIntValue(SetProgressMaxValue), new object[] { value });
            }
            else
            {
                _prgBar.Maximum = value;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Gets the progress max value.
        /// </summary>
        /// <returns>Max value of the proress.</returns>
        private int GetProgressMaxValue()
        {
            if (_strip.InvokeRequired)
            {
                return (int)_strip.Invoke(new DelegateGetIntValue(GetProgressMaxValue));
            }
            else
                return _prgBar.Maximum;
        }

        /// <summary>
        /// Sets the progress current value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        private void SetProgressCurValue(int value)
        {
            if (_strip.InvokeRequired)
            {
                _strip.Invoke(new DelegateSetIntValue(SetProgressCurValue), new object[] { value });
            }
            else
            {
                // The value goes straight to the bar with no clamping against Minimum or Maximum.
                _prgBar.Value = value;
                if (!_prgBar.Visible)
                    _prgBar.Visible = true;
                _prgBar.Invalidate();
                System.Windows.Forms.Application.DoEvents();
                // process all the messages.
            }
        }

        /// <summary>
        /// Gets the progress current value.
        /// </summary>
        /// <returns>Current value of the current bar.</returns>
        private int GetProgressCurValue()
        {
            if (_strip.InvokeRequired)
            {
                return (int)_strip.Invoke(new DelegateGetIntValue(GetProgressCurValue));
            }
            else
                return _prgBar.Value;
        }

        #region Fields
        /// <summary>
        /// Holds the label control for showing states.
        /// </summary>
        private ToolStripLabel _labelStatus;

        /// <summary>
        /// Holds the progress bar.
        /// </summary>
        private ToolStripProgressBar _prgBar;

        /// <summary>
        /// Holds the status bar.
        /// </summary>
        private StatusStrip _strip;
        #endregion
    }
}
