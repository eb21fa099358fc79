/*
 * Holds a linear dimension's start and end points together with witness line settings created in
 * the constructor. The witness line object can be changed through its own setters but cannot be
 * replaced.
 */
using System.Drawing;

namespace valsaVia.Render
{
	public class LinearDimensionData
	{
		private DimensionWitnessLine _witnessLine;
		private PointF _ptStart;
		private PointF _ptEnd;

		public LinearDimensionData()
		{
			_witnessLine = new DimensionWitnessLine();
		}

		public PointF StartPoint
		{
			set
			{
				_ptStart = value;
			}
			get
			{
				return _ptStart;
			}
		}

		public PointF EndPoint
		{
			set
			{
				_ptEnd = value;
			}
			get
			{
				return _ptEnd;
			}
		}   

		public DimensionWitnessLine WitnessLine
		{
			get
			{
				return _witnessLine;
			}
		}
	}
}
