/*
 * Maps editing cursor kinds and shape control-point kinds to Windows Forms cursors through one
 * lazily created instance. The private constructor fills a dictionary once, with stock cursors and
 * with cursors loaded from embedded .cur resources. GetCursor only looks up that dictionary.
 * Control-point kinds become cursor kinds either through a fixed table or, when a rotation is
 * given, through SizeCursorController, so that resize arrows can follow a rotated shape.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Editor
{
	internal class CursorFactory
	{
		#region singleton
		private CursorFactory()
		{
			_cursors = new Dictionary<EditCursorType, Cursor>();

			_sizeCursorController = new SizeCursorController();

			// If loading any resource cursor throws, the error is shown and the remaining Add
			// calls are skipped. Entries added before the failure stay, the instance is still
			// created, and GetCursor returns null for the kinds that were skipped.
			try
			{
				_cursors.Add(EditCursorType.Default, Cursors.Default);
				_cursors.Add(EditCursorType.Cross, Cursors.Cross);
				_cursors.Add(EditCursorType.SizeAll, Cursors.SizeAll);
				_cursors.Add(EditCursorType.SizeNS, Cursors.SizeNS);
				_cursors.Add(EditCursorType.SizeWE, Cursors.SizeWE);
				_cursors.Add(EditCursorType.SizeNWSE, Cursors.SizeNWSE);
				_cursors.Add(EditCursorType.SizeNESW, Cursors.SizeNESW);
				_cursors.Add(EditCursorType.InputText, Cursors.IBeam);
				// Each Cursor(Type, string) call loads a manifest resource resolved against this
				// type's assembly and namespace, so these names depend on where the .cur files are
				// embedded.
				System.Type assemblyType = GetType();
				_cursors.Add(EditCursorType.SelectPoint, new Cursor(assemblyType, @"Resources.SimpleArrow.cur"));
				_cursors.Add(EditCursorType.Rotate, new Cursor(assemblyType, @"Resources.Rotate.cur"));
				_cursors.Add(EditCursorType.Delete, new Cursor(assemblyType, @"Resources.Delete.cur"));
				_cursors.Add(EditCursorType.AddVertex, new Cursor(assemblyType, @"Resources.AddVertex.cur"));
				_cursors.Add(EditCursorType.Painter, new Cursor(assemblyType, @"Resources.Painter.cur"));
			}
			catch (System.Exception exc)
			{
				LogHelper.ShowError(exc);
			}
		}

		public static CursorFactory GetInstance()
		{
			// Every call takes the lock, so the constructor runs once even if several threads make
			// the first call together.
			lock (s_syncObject)
			{
				if (_instance == null)
				{
					_instance = new CursorFactory();
				}
			}

			return _instance;
		}
		#endregion singleton

		/// <summary>
		/// Returns null for a kind that was never registered, so callers must handle a missing
		/// cursor.
		/// </summary>
		public Cursor GetCursor(EditCursorType type)
		{
			Cursor cursor = null;
			if (_cursors.ContainsKey(type))
			{
				cursor = _cursors[type];
			}

			return cursor;
		}


		public Cursor GetCursorForControlPoint(ControlPointType type)
		{
			EditCursorType cType = GetCursorTypeForControlPoint(type);
			return GetCursor(cType);
		}

		/// <summary>
		/// Opposite handles share one cursor because they resize along the same axis. MainBody,
		/// Custom and any unlisted kind fall to SelectPoint, so the initial Default value is always
		/// replaced.
		/// </summary>
		public EditCursorType GetCursorTypeForControlPoint(ControlPointType type)
		{
			EditCursorType cType = EditCursorType.Default; // default direction
			switch (type)
			{
				case ControlPointType.BodyLeftMiddle:
				case ControlPointType.BodyRightMiddle:
					cType = EditCursorType.SizeWE;
					break;
				case ControlPointType.BodyMiddleTop:
				case ControlPointType.BodyMiddleBottom:
					cType = EditCursorType.SizeNS;
					break;
				case ControlPointType.BodyLeftTop:
				case ControlPointType.BodyRightBottom:
					cType = EditCursorType.SizeNWSE;
					break;
				case ControlPointType.BodyRightTop:
				case ControlPointType.BodyLeftBottom:
					cType = EditCursorType.SizeNESW;
					break;
				case ControlPointType.Rotation:
					cType = EditCursorType.Rotate;
					break;
				case ControlPointType.MainBody:
				case ControlPointType.Custom:
				default:
					cType = EditCursorType.SelectPoint;
					break;
			}
			return cType;
		}

		/// <summary>
		/// Get cursor with rotation being considered
		/// </summary>
		public EditCursorType GetCursorTypeForControlPoint(ControlPointType type, double rotation)
		{
			// Unlike the fixed table, each edge or corner handle is passed as its own compass
			// direction, for example BodyLeftMiddle as West. The controller can then choose the
			// arrow from that direction combined with the rotation. Rotation and the remaining
			// kinds map as they do in the unrotated overload.
			EditCursorType cType = EditCursorType.Default; // default direction
			switch (type)
			{
				case ControlPointType.BodyLeftMiddle:
					cType = _sizeCursorController.GetCursorType(SizeDirection.West, rotation);
					break;

				case ControlPointType.BodyRightMiddle:
					cType = _sizeCursorController.GetCursorType(SizeDirection.East, rotation);
					break;

				case ControlPointType.BodyMiddleTop:
					cType = _sizeCursorController.GetCursorType(SizeDirection.North, rotation);
					break;

				case ControlPointType.BodyMiddleBottom:
					cType = _sizeCursorController.GetCursorType(SizeDirection.South, rotation);
					break;

				case ControlPointType.BodyLeftTop:
					cType = _sizeCursorController.GetCursorType(SizeDirection.NorthWest, rotation);
					break;

				case ControlPointType.BodyRightBottom:
					cType = _sizeCursorController.GetCursorType(SizeDirection.SouthEast, rotation);
					break;

				case ControlPointType.BodyRightTop:
					cType = _sizeCursorController.GetCursorType(SizeDirection.NorthEast, rotation);
					break;

				case ControlPointType.BodyLeftBottom:
					cType = _sizeCursorController.GetCursorType(SizeDirection.SouthWest, rotation);
					break;

				case ControlPointType.Rotation:
					cType = EditCursorType.Rotate;
					break;
				case ControlPointType.MainBody:
				case ControlPointType.Custom:
				default:
					cType = EditCursorType.SelectPoint;
					break;
			}

			return cType;
		}

		#region members
		/// <summary>
		/// Guards the lazy creation in GetInstance.
		/// </summary>
		private static object s_syncObject = new object();
		private static CursorFactory _instance = null;
		/// <summary>
		/// Filled only by the constructor and only read afterwards.
		/// </summary>
		private Dictionary<EditCursorType, Cursor> _cursors = null;

		/// <summary>
		/// Used only by the rotation-aware overload of GetCursorTypeForControlPoint.
		/// </summary>
		private SizeCursorController _sizeCursorController = null;
		#endregion members
	}
}
