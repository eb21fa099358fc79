/*
 * Decides whether a request to switch On is granted, acting as a short hold-off after switching
 * Off. The first SetStatusOn ever succeeds. After that, while the status is Off, a request
 * succeeds only if more than 300 ms by default have passed since the last SetStatusOff or SetTime.
 * A refused request marks the next one to succeed regardless of time.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    internal class TwoStatusTimerController
    {
        #region Constructor

        const int DEFAULT_INTERVAL = 300;
        public TwoStatusTimerController()
        {
            _timeInterval = TimeSpan.FromMilliseconds(DEFAULT_INTERVAL);
        }

        #endregion

        #region Variables

        DateTime _timeOff;

        bool _attempted = false;
        bool _started = false;

        TimeSpan _timeInterval;
        StatusType _status = StatusType.Off;

        #endregion

        #region Status

        /// <summary>
        /// Restarts the hold-off interval without changing the status.
        /// </summary>
        public void SetTime()
        {
            _timeOff = DateTime.Now;
        }

        public void SetStatusOff()
        {
            _status = StatusType.Off;
            _timeOff = DateTime.Now;
        }

        public bool SetStatusOn()
        {
            if (StatusType.On == _status)
            {
                return true;
            }
            if (!_started)
            {
                _started = true;
                _status = StatusType.On;
            }
            else
            {
                if (_attempted)
                {
                    _attempted = false;
                    _status = StatusType.On;
                }
                else
                {
                    DateTime timeCurrent = DateTime.Now;

                    // Takes the absolute difference. With Off at time t, a request at t+200 ms is
                    // refused and sets _attempted, and the next request then succeeds.
                    TimeSpan timeDiff = timeCurrent > _timeOff ? timeCurrent.Subtract(_timeOff) : _timeOff.Subtract(timeCurrent);
                    if (timeDiff > _timeInterval)
                    {
                        _status = StatusType.On;
                    }
                    else
                    {
                        _attempted = true;
                    }
                }
            }
            return StatusType.On == _status;
        }
        #endregion
    }
}
