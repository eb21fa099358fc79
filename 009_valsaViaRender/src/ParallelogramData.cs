/*
 * Holds a shear direction, which defaults to Right, and a secondary base offset that is never
 * below zero. The two-argument constructor assigns through the properties, so a negative offset
 * passed there is also stored as 0.
 */
#region Using Directives

using valsaVia.Interface;

#endregion Using Directives

namespace valsaVia.Render
{
	public class ParallelogramData
	{
		private double _secondaryBaseOffset;

		private ShearDirection _shearDirection = ShearDirection.Right;

		public ParallelogramData()
		{
		}

		public ParallelogramData(ShearDirection shearDirection, double secondaryBaseOffset)
		{
			ShearDirection = shearDirection;
			SecondaryBaseOffset = secondaryBaseOffset;
		}

		public double SecondaryBaseOffset
		{
			get { return _secondaryBaseOffset; }

			set
			{
				_secondaryBaseOffset = value;

				// ensure the offset is positive
				if (_secondaryBaseOffset < 0)
				{
					_secondaryBaseOffset = 0;
				}
			}
		}

		public ShearDirection ShearDirection
		{
			get { return _shearDirection; }
			set { _shearDirection = value; }
		}
	}
}
