/*
 * Stores one arrow head's settings (kind, size and two points) as plain properties, with no checks
 * or drawing of its own.
 */
using System.Drawing;

namespace valsaVia.Interface
{
	public class LocalLineArrowHead
	{
		private ArrowHeadType _type;
		private float _height;
		private float _width;
		private PointF _ptBase;
		private PointF _ptLineEnd;

		/// <summary>
		/// Starts as a 5 by 5 solid arrow with both points at the origin.
		/// </summary>
		public LocalLineArrowHead() 
		{
			this._type = ArrowHeadType.SolidArrow;
			this._height = 5;
			this._width = 5;
			this._ptBase = new PointF();
			this._ptLineEnd = new PointF();
		}

		public ArrowHeadType Type
		{
			get { return this._type; }
			set{this._type=value;}
		}

		public float Height
		{
			get{return this._height;}
			set{this._height=value;}
		}

		public float Width
		{
			get{return this._width;}
			set{this._width=value;}
		}

		/// <summary>
		/// PointF is a struct, so assign a whole new point; editing X or Y on the returned copy
		/// changes nothing stored.
		/// </summary>
		public PointF BasePosition
		{
			get{return this._ptBase;}
			set{this._ptBase=value;}
		}

		public PointF LineEndPoint
		{
			get{return this._ptLineEnd;}
			set{this._ptLineEnd=value;}
		}
	}
}
