/*
 * Holds a time of day as four separate integer parts: hour, minute, second and millisecond. Each
 * property setter clamps its value into range instead of rejecting it. ToString renders the parts
 * as zero-padded hours, minutes and seconds, then the current culture's decimal separator, then
 * three-digit milliseconds.
 */
namespace valsaVia.Interface
{
    using System.Globalization;

    /// <summary>
    /// Time information.
    /// </summary>
    public class TimeInfo
    {
        /// <summary>
        /// Hour.
        /// </summary>
        private int _hours;

        /// <summary>
        /// Minute.
        /// </summary>
        private int _minutes;

        /// <summary>
        /// Second.
        /// </summary>
        private int _seconds;

        /// <summary>
        /// Millisecond.
        /// </summary>
        private int _milliseconds;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TimeInfo()
        {
            // A new instance starts at midnight and formats as 00:00:00.000 until any property is
            // set.
            _hours = 0;
            _minutes = 0;
            _seconds = 0;
            _milliseconds = 0;
        }

        /// <summary>
        /// Gets or sets hour.
        /// </summary>
        public int Hour
        {
            get => _hours;
            set
            {
                // The raw value is stored first and then pulled back into 0–23, so out-of-range
                // input is clamped rather than rejected; for example 25 becomes 23 and -3 becomes
                // 0.
                _hours = value;
                if (_hours < 0)
                {
                    _hours = 0;
                }
                else if (_hours > 23)
                {
                    _hours = 23;
                }
            }
        }

        /// <summary>
        /// Gets or sets minute.
        /// </summary>
        public int Minute
        {
            get => _minutes;
            set
            {
                // Minutes follow the same store-then-clamp pattern over 0–59, so 75 is stored as
                // 59.
                _minutes = value;
                if (_minutes < 0)
                {
                    _minutes = 0;
                }
                else if (_minutes > 59)
                {
                    _minutes = 59;
                }
            }
        }

        /// <summary>
        /// Gets or sets second.
        /// </summary>
        public int Second
        {
            get => _seconds;
            set
            {
                // Seconds also clamp to 0–59, so a value of 60 is stored as 59.
                _seconds = value;
                if (_seconds < 0)
                {
                    _seconds = 0;
                }
                else if (_seconds > 59)
                {
                    _seconds = 59;
                }
            }
        }

        /// <summary>
        /// Gets or sets millisecond.
        /// </summary>
        public int Millisecond
        {
            get => _milliseconds;
            set
            {
                // Milliseconds clamp to 0–999, so 1500 is stored as 999 and is not carried over
                // into the seconds.
                _milliseconds = value;
                if (_milliseconds < 0)
                {
                    _milliseconds = 0;
                }
                else if (_milliseconds > 999)
                {
                    _milliseconds = 999;
                }
            }
        }

        /// <summary>
        /// Returns formatted string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public override string ToString()
        {
            // D2 and D3 zero-pad each part, and the separator before the milliseconds comes from
            // the current culture. For example, 7:05:03 with 42 ms gives "07:05:03.042" under a
            // culture that uses a period and "07:05:03,042" under one that uses a comma.
            return string.Format("{0, 2:D2}:{1, 2:D2}:{2, 2:D2}{3}{4, 3:D3}",
                                 _hours, _minutes, _seconds,
                                 NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                                 _milliseconds);
        }
    }
}
