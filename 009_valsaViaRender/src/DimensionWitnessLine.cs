/*
 * Holds settings for a dimension's witness lines: four lengths (start and end, left and right),
 * two angles clamped to 0..180, and flags. Lengths below zero become zero. While KeepSame is on,
 * setting any one length writes it to all four, and every length getter reports the smallest of
 * the four. Clone makes a member copy, CopyFrom reads through the public getters, and Reset
 * restores the field defaults.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Render
{
	public class DimensionWitnessLine : IDataSettings, ICloneable
	{
		double _startLeft = 8;
		double _startRight = 8;
		double _endLeft = 8;
		double _endRight = 8;
		bool _keepSame = true;
		bool _keepVertical = true;
		double _angle = 90;
		double _angle2 = 90;
		bool _hasWitnessLine = true;

		public bool HasWitnessLine
		{
			set
			{
				_hasWitnessLine = value;
			}
			get
			{
				return _hasWitnessLine;
			}
		}

		public bool KeepSame
		{
			set
			{
				_keepSame = value;
			}
			get
			{
				return _keepSame;
			}
		}

		public bool KeepVertical
		{
			set
			{
				_keepVertical = value;
			}
			get
			{
				return _keepVertical;
			}
		}

		public double StartLeft
		{
			set
			{
				_startLeft = value;
				// The value is clamped before CheckKeepSame spreads it, so a negative input
				// spreads to all four lengths as 0. The other three length setters follow the same
				// order.
				CheckValue(ref _startLeft);
				CheckKeepSame(_startLeft);
			}
			get
			{
				return GetAppropriateLength(_startLeft);
			}
		}

		public double StartRight
		{
			set
			{
				_startRight = value;
				CheckValue(ref _startRight);
				CheckKeepSame(_startRight);
			}
			get
			{
				return GetAppropriateLength(_startRight);
			}
		}

		public double EndLeft
		{
			set
			{
				_endLeft = value;
				CheckValue(ref _endLeft);
				CheckKeepSame(_endLeft);
			}
			get
			{
				return GetAppropriateLength(_endLeft);
			}
		}

		public double EndRight
		{
			set
			{
				_endRight = value; 
				CheckValue(ref _endRight);
				CheckKeepSame(_endRight);
			}
			get
			{
				return GetAppropriateLength(_endRight);
			}
		}

		public double Angle
		{
			set
			{
				_angle = value;
				ValidateAngle( ref _angle );
			}
			get
			{
				return _angle;
			}
		}

		public double Angle2
		{
			set
			{
				_angle2 = value;
				ValidateAngle( ref _angle2 );
			}
			get
			{
				return _angle2;
			}
		}

		private void CheckValue(ref double value)
		{
			if (value < 0)
			{
				value = 0;
			}
		}

		/// <summary>
		/// This only acts while KeepSame is true. Turning KeepSame on later leaves differing
		/// lengths in place, and the getters then report their minimum.
		/// </summary>
		private void CheckKeepSame(double value)
		{		
			if (_keepSame)
			{
				_startLeft = value;
				_endLeft = value;
				_startRight = value;
				_endRight = value;
			}
		}

		/// <summary>
		/// With KeepSame on, every length getter returns the same value; lengths 8, 5, 8, 6 all
		/// read as 5. Otherwise the stored value is returned.
		/// </summary>
		private double GetAppropriateLength(double value)
		{
			if (_keepSame)
			{
				return GetMinLength();
			}
			else
			{
				return value;
			}
		}

		private double GetMinLength()
		{
			double startLength = Math.Min(_startLeft, _startRight);
			double endLength = Math.Min(_endLeft, _endRight);
			return Math.Min(startLength,endLength);
		}

		private void ValidateAngle( ref double angle )
		{
			if( angle < 0 )
			{
				angle = 0;
			}
			else if( angle > 180 )
			{
				angle = 180;
			}
		}

		/// <summary>
		/// MemberwiseClone gives a full independent copy here because every field is a double or a
		/// bool.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Input that is not a DimensionWitnessLine is ignored. Lengths are read through the
		/// source's getters, so when the source's KeepSame is on, all four are copied as the
		/// source's minimum.
		/// </summary>
		public void CopyFrom(IDataSettings data)
		{          
			DimensionWitnessLine witnessLine = data as DimensionWitnessLine;
			if (witnessLine != null)
			{
				_hasWitnessLine = witnessLine.HasWitnessLine;
				_keepSame = witnessLine.KeepSame;
				_keepVertical = witnessLine.KeepVertical;
				_startLeft = witnessLine.StartLeft;
				_startRight = witnessLine.StartRight;
				_endLeft = witnessLine.EndLeft;
				_endRight = witnessLine.EndRight;
				_angle = witnessLine.Angle;
				_angle2 = witnessLine.Angle2;
            }
		}

		/// <summary>
		/// Restores the same values as the field initialisers.
		/// </summary>
		public void Reset()
		{
			_startLeft = 8;
			_startRight = 8;
			_endLeft = 8;
			_endRight = 8;
			_keepSame = true;
			_keepVertical = true;
			_angle = 90;
			_angle2 = 90;
			_hasWitnessLine = true;
		}
	}
}
