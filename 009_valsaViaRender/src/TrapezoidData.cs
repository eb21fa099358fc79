/*
 * Holds a primary base position, which defaults to Bottom, and a secondary base offset of at least
 * zero, with no upper limit. The two-argument constructor sets both through the properties, so a
 * negative offset passed there is also stored as 0.
 */
#region Using Directives

using valsaVia.Interface;

#endregion Using Directives

namespace valsaVia.Render
{
	public class TrapezoidData
	{
		private double _secondaryBaseOffset;

		private PrimaryBasePosition _primaryBasePosition = PrimaryBasePosition.Bottom;

		public TrapezoidData()
		{
		}

		public TrapezoidData(PrimaryBasePosition primaryBasePosition, double secondaryBaseOffset)
		{
			PrimaryBasePosition = primaryBasePosition;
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

		public PrimaryBasePosition PrimaryBasePosition
		{
			get { return _primaryBasePosition; }
			set { _primaryBasePosition = value; }
		}
	}
}
