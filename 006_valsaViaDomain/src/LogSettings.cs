/*
 * Holds one on/off flag that starts true; Reset restores true rather than keeping the last value
 * set.
 */
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{
	class LogSettings
	{
		bool _turnedOn = true;

		public LogSettings()
		{
		}

		public bool IsTurnedOn
		{
			set
			{
				_turnedOn = value;
			}
			get
			{
				return _turnedOn;
			}
		}

		public void Reset()
		{
			_turnedOn = true;
		}
	}
}
