/*
 * Pairs a BoxBasePoint with a separate numeric position. The setters store the same BoxBasePoint
 * reference they are given, so later changes to that object show through here.
 */
namespace valsaVia.Render
{
	public class BarBasePointData
	{  
		private BoxBasePoint _basePoint;
		private double _posBasePoint;

		public BarBasePointData(BoxBasePoint basePoint, double posBasePoint)
		{
			_basePoint = basePoint;
			_posBasePoint = posBasePoint;
		}

		public BoxBasePoint BoxBasePoint
		{
			set
			{
				_basePoint = value;
			}
			get
			{
				return _basePoint;
			}
		}

		public double BasePointPosition
		{
			set
			{
				_posBasePoint = value;
			}
			get
			{
				return _posBasePoint;
			}
		}
	}
}
