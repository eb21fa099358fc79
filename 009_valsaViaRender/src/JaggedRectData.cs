/*
 * Holds the four jagged edge settings of a rectangle as separate JaggedLineData objects, and can
 * copy them into another instance or into a fresh clone. The bottom side starts as a wavy edge,
 * while the other three keep JaggedLineData defaults.
 */
#region Using Directives

using System;
using valsaVia.Interface;

#endregion Using Directives

namespace valsaVia.Render
{
	public class JaggedRectData : IDataSettings, ICloneable
	{
		JaggedLineData _leftSide;

		JaggedLineData _rightSide;

		JaggedLineData _topSide;

		JaggedLineData _bottomSide;

		#region Constructor

		public JaggedRectData()
		{
			_leftSide = new JaggedLineData();
			_rightSide = new JaggedLineData();
			_topSide = new JaggedLineData();
			_bottomSide = new JaggedLineData();

			_bottomSide.PatternType = JaggedEdgeType.Wavy;
			_bottomSide.WavyLineData.Ridges = 5;    //Make it back compatible with old fileformat
			_bottomSide.WavyLineData.WavePattern = WavePatternType.Sharp;   //Make it back compatible with old fileformat
		}

		#endregion Constructor

		#region iDataSettings Members

		public void CopyFrom(IDataSettings data)
		{
			// A null argument or any other IDataSettings type makes this cast yield null, so the
			// object is left unchanged.
			JaggedRectData data2 = data as JaggedRectData;

			if (data2 != null)
			{
				_leftSide.CopyFrom(data2.LeftSide);
				_topSide.CopyFrom(data2.TopSide);
				_rightSide.CopyFrom(data2.RightSide);
				_bottomSide.CopyFrom(data2.BottomSide);
			}
		}

		#endregion iDataSettings Members

		public void Reset()
		{
		}

		#region iCloneable Members

		/// <summary>
		/// The new instance builds its own four side objects, and CopyFrom then fills them, so the
		/// clone does not hold this object's side instances.
		/// </summary>
		public object Clone()
		{
			var data = new JaggedRectData();
			data.CopyFrom(this);
			return data;
		}

		#endregion iCloneable Members

		/// <summary>
		/// Unlike CopyFrom, the setters store the given object itself, so it stays shared with the
		/// caller.
		/// </summary>
		public JaggedLineData LeftSide
		{
			get { return _leftSide; }
			set { _leftSide = value; }
		}

		public JaggedLineData TopSide
		{
			get { return _topSide; }
			set { _topSide = value; }
		}

		public JaggedLineData RightSide
		{
			get { return _rightSide; }
			set { _rightSide = value; }
		}

		public JaggedLineData BottomSide
		{
			get { return _bottomSide; }
			set { _bottomSide = value; }
		}
	}
}
