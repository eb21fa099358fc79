/*
 * Extends the block arrow widths with a second head width that starts at a library default. Clone
 * copies all three widths member by member.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Render
{
	public class FlatArrowData : BlockArrowData, ICloneable
	{
		private double _headWidth2 = Constants.DefaultFlatArrowHeadWidth2;

		public double HeadWidth2
		{
			set
			{
				_headWidth2 = value;
			}
			get
			{
				return _headWidth2;
			}
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}	
	}
}
