/*
 * Holds an arc's start and sweep angles. The parameterless constructor takes both from library
 * defaults, and neither setter checks or clamps the value it stores.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
	public class ArcAngleData
	{
		protected double _angleStart;
		protected double _angleSweep;

		public ArcAngleData()
		{
			_angleStart = Constants.DefaultArcStartAngle;
			_angleSweep = Constants.DefaultArcSweepAngle;
		}

		public ArcAngleData(double angleStart, double angleSweep)
		{
			_angleStart = angleStart;
			_angleSweep = angleSweep;
		}

		public double StartAngle
		{
			set
			{
				_angleStart = value;
			}
			get
			{
				return _angleStart;
			}
		}

		public double SweepAngle
		{
			set
			{
				_angleSweep = value;
			}
			get
			{
				return _angleSweep;
			}
		}
	}
}
