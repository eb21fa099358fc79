/*
 * Pairs a point with an integer index, starting at index -1 and an empty point. The setters store
 * values without checking them.
 */
using System;

using System.Drawing;

namespace valsaVia.Render
{
	public class IndexPoint
	{
		private int _index;
		private PointF _pt;
		public IndexPoint()
		{
			_index = -1;
			_pt = new PointF();
		}

		public int Index
		{
			set
			{
				_index = value;
			}
			get
			{
				return _index;
			}
		}

		public PointF Point
		{
			set
			{
				_pt = value;
			}
			get
			{
				return _pt;
			}
		}
	}
}
