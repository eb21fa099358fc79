/*
 * Holds a time of day as hour, minute, second and millisecond fields, all starting at zero. Each
 * property setter stores the given value and then clamps it into its valid range, instead of
 * rejecting it or carrying it into the next unit. ToString renders the fields as a zero-padded
 * clock string.
 */
using System;
namespace valsaVia.Interface
{
    public class TimeDef
    {
        private int _hours;
        private int _minutes;
        private int _seconds;
        private int _milliseconds;

        public TimeDef()
        {
            _hours = 0;
            _minutes = 0;
            _seconds = 0;
            _milliseconds = 0;
        }

        /// <summary>
        /// Out-of-range hours are clamped, not wrapped: setting 25 stores 23 and setting -3 stores
        /// 0.
        /// </summary>
        public int Hour
        {
            get { return _hours; }
            set 
            { 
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
        public int Minute
        {
            get { return _minutes; }
            set 
            { 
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
        public int Second
        {
            get { return _seconds; }
            set 
            {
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
        /// Milliseconds clamp to 0..999, so setting 1500 stores 999 rather than adding a second.
        /// </summary>
        public int Millisecond
        {
            get { return _milliseconds; }
            set 
            {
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
        /// Puts the current culture's decimal separator before the milliseconds, so 9 h 5 min 3 s
        /// 42 ms gives 09:05:03.042 where that separator is a period.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0, 2:D2}:{1, 2:D2}:{2, 2:D2}{3}{4, 3:D3}", 
                _hours, _minutes, _seconds, System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, _milliseconds);
        }
    }
}
