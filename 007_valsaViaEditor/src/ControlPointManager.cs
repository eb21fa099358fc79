/*
 * Keeps an ordered list of typed control points, and several points may share one type. The
 * setters look up the first point of a type through SearchFirstControlPointType, then either
 * update that point or append a new one. Because of this, SetFrameControlPoints can be called
 * again and again to move the eight frame handles of a rectangle without adding duplicates.
 * Readers copy coordinates out as PointF values, and the manager itself can be enumerated in list
 * order.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using System.Collections;

namespace valsaVia.Editor
{
	public class ControlPointManager : IEnumerable<ControlPoint>
	{
		private List<ControlPoint> _vControlPoints;

		public ControlPointManager()
		{
			_vControlPoints = new List<ControlPoint>();
		}

		/// <summary>
		/// Returns the live list itself, not a copy, so callers that add or remove through it
		/// change this manager's state directly.
		/// </summary>
		public List<ControlPoint> ControlPoints
		{
			get
			{
				return _vControlPoints;
			}
		}

		#region Clear
		public void Clear()
		{
			_vControlPoints.Clear();
		}
		#endregion

		#region ControlPoint
		#region AddControlPoint
		public void AddControlPoint(ControlPointType type, PointF pt)
		{
			_vControlPoints.Add(new ControlPoint(type, pt.X, pt.Y));
		}
		public void AddControlPoint(ControlPointType type, float x, float y)
		{
			_vControlPoints.Add(new ControlPoint(type, x, y));
		}
		/// <summary>
		/// Null is silently ignored, so this overload never puts a null entry into the list.
		/// </summary>
		public void AddControlPoint(ControlPoint ctPoint)
		{
			if (ctPoint != null)
			{
				_vControlPoints.Add(ctPoint);
			}
		}
		#endregion
		#region SetControlPoint
		/// <summary>
		/// Acts only on the first point of the given type, and later points of that type are left
		/// alone. When such a point exists, its X and Y are assigned and no new entry is made;
		/// otherwise a new point is appended.
		/// </summary>
		public void SetControlPoint(ControlPointType type, PointF pt)
		{
			int i = SearchFirstControlPointType(type);
			if (i < 0)
			{
				AddControlPoint(type, pt);
			}
			else
			{
				ControlPoint tPoint = _vControlPoints[i];
				tPoint.X = pt.X;
				tPoint.Y = pt.Y;
			}
		}
		public void SetControlPoint(ControlPointType type, float x, float y)
		{
			int i = SearchFirstControlPointType(type);
			if (i < 0)
			{
				AddControlPoint(type, x, y);
			}
			else
			{
				ControlPoint ptControl = _vControlPoints[i];
				ptControl.X = x;
				ptControl.Y = y;
			}
		}
		#endregion
		#region SetFrameControlPoints
		/// <summary>
		/// Updates or adds the four corner handles and the four edge-midpoint handles. Example: a
		/// rectangle with Left 0, Top 0, Right 10, Bottom 20 gives Top at (5, 0), Right at (10, 10)
		/// and LeftBottom at (0, 20).
		/// </summary>
		public void SetFrameControlPoints(RectangleF r)
		{
			SetControlPoint(ControlPointType.LeftTop, r.Left, r.Top);
			SetControlPoint(ControlPointType.Top, (r.Left + r.Right) / 2, r.Top);
			SetControlPoint(ControlPointType.RightTop, r.Right, r.Top);
			SetControlPoint(ControlPointType.Right, r.Right, (r.Top + r.Bottom) / 2);
			SetControlPoint(ControlPointType.RightBottom, r.Right, r.Bottom);
			SetControlPoint(ControlPointType.Bottom, (r.Left + r.Right) / 2, r.Bottom);
			SetControlPoint(ControlPointType.LeftBottom, r.Left, r.Bottom);
			SetControlPoint(ControlPointType.Left, r.Left, (r.Top + r.Bottom) / 2);
		}
		#endregion
		#region GetControlPoints
		/// <summary>
		/// Collects every point of the type in list order. An absent type gives an empty list
		/// rather than null.
		/// </summary>
		public List<PointF> GetControlPoints(ControlPointType type)
		{
			List<PointF> vResult = new List<PointF>();
			foreach (ControlPoint ptControl in _vControlPoints)
			{
				if (ptControl.Type == type)
				{
					PointF pt = new PointF(ptControl.X, ptControl.Y);
					vResult.Add(pt);
				}
			}
			return vResult;
		}
		/// <summary>
		/// Results are grouped by the order of the types passed, then by list order within each
		/// type. A type passed twice adds its points twice.
		/// </summary>
		public List<PointF> GetControlPointsForTypes(params ControlPointType[] vTypes)
		{
			List<PointF> vResult = new List<PointF>();
			if (vTypes == null)
			{
				return vResult;
			}
			foreach (ControlPointType type in vTypes)
			{
				List<PointF> vPts = GetControlPoints(type);
				vResult.AddRange(vPts);
			}
			return vResult;
		}
		#endregion
		#region GetControlPoint
		/// <summary>
		/// Reports only the first match. When nothing matches, it returns false and leaves pt at
		/// (0, 0).
		/// </summary>
		public bool GetControlPoint(ControlPointType type, out PointF pt)
		{
			bool bFound = false;
			pt = new PointF();
			foreach (ControlPoint ptControl in _vControlPoints)
			{
				if (ptControl.Type == type)
				{
					pt = new PointF(ptControl.X, ptControl.Y);
					bFound = true;
					break;
				}
			}
			return bFound;
		}
		#endregion
		#region SearchControlPointByType
		/// <summary>
		/// Finds the position of this exact object among the points that share its type, comparing
		/// by reference. Example: for the list Top, Left, p, where p is a Top point, the counter
		/// rises once at the first Top and the result is 1. A null argument, or an object not in
		/// the list, gives -1.
		/// </summary>
		public int SearchControlPointByType(ControlPoint ptControl)
		{
			int i;
			int iResult = -1;
			if (ptControl == null)
			{
				return -1;
			}
			ControlPointType type = ptControl.Type;
			i = 0;
			foreach (ControlPoint ptLst in _vControlPoints)
			{
				if ((object)ptControl == (object)ptLst)
				{
					iResult = i;
					break;
				}
				if (ptLst.Type == type)
				{
					i++;
				}
			}
			return iResult;
		}
		#endregion
		#region RemoveControlPointByType
		public void RemoveControlPointByType(ControlPointType type)
		{
			// Walks backwards so that RemoveAt does not shift the entries still to be visited.
			for (int i = _vControlPoints.Count - 1; i >= 0; i--)
			{
				if (_vControlPoints[i].Type == type)
				{
					_vControlPoints.RemoveAt(i);
				}
			}
		}
		#endregion
		#region SearchFirstControlPointType
		/// <summary>
		/// Returns the index in the whole list, unlike SearchControlPointByType, which counts only
		/// the points of one type.
		/// </summary>
		private int SearchFirstControlPointType(ControlPointType type)
		{
			int i = 0;
			int iResult = -1;
			foreach (ControlPoint ptControl in _vControlPoints)
			{
				if (ptControl.Type == type)
				{
					iResult = i;
					break;
				}
				i++;
			}
			return iResult;
		}
		#endregion
		#endregion

		#region IEnumerable<ControlPoint> Members

		/// <summary>
		/// Iterates the live list, so changing the list during a foreach over this manager makes
		/// List throw InvalidOperationException.
		/// </summary>
		public IEnumerator<ControlPoint> GetEnumerator()
		{
			foreach (ControlPoint p in this._vControlPoints)
			{
				yield return p;
			}
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
