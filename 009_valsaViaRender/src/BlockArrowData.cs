/*
 * Stores a block arrow's base and head widths. Both start at zero, and the setters store values
 * without checking them.
 */
namespace valsaVia.Render
{
	public class BlockArrowData
	{
		private double _baseWidth;
		private double _headWidth;

		public BlockArrowData()
		{
		}

		public double BaseWidth
		{
			set
			{
				_baseWidth = value;
			}
			get
			{
				return _baseWidth;
			}
		}

		public double HeadWidth
		{
			set
			{
				_headWidth = value;
			}
			get
			{
				return _headWidth;
			}
		}
	}
}
