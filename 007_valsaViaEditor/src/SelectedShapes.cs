/*
 * Holds the editor's current selection as an ordered list of shape references, compared by
 * reference identity. The mutators return true only when the selection changed, so callers can
 * skip redraws. The getters wrap the list in a ShapesCollection together with each shape's
 * document index, so it can be read back in z-order, store order or selection order.
 */
using System.Collections.Generic;
using valsaVia.Interface;


namespace valsaVia.Editor
{
	public class SelectedShapes
	{
		private List<IShape> _shapes;

		private SelectedShapeDrawer _drawer;

		private IPicDocument _picDoc;

		public int Count => _shapes.Count;

		/// <summary>
		/// Returns the live internal list, so changes made through it alter the selection.
		/// </summary>
		public List<IShape> SelecedShapes => _shapes;

		public bool HasSelection => _shapes.Count > 0;

		public SelectedShapes(IPicDocument picDoc)
		{
			_picDoc = picDoc;
			_shapes = new List<IShape>();
			_drawer = new SelectedShapeDrawer();
		}

		public bool Clear()
		{
			bool result = false;
			if (_shapes.Count > 0)
			{
				_shapes.Clear();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Rejects a shape that is already selected and returns false, which keeps the list free of
		/// duplicates.
		/// </summary>
		public bool AddShape(IShape shape)
		{
			foreach (IShape shape2 in _shapes)
			{
				if (shape2 == shape)
				{
					return false;
				}
			}
			_shapes.Add(shape);
			return true;
		}

		public void RemoveShape(IShape shape)
		{
			_shapes.Remove(shape);
		}

		public bool SetSelection(IShape shape)
		{
			// Reselecting the only selected shape reports no change.
			if (_shapes.Count == 1 && _shapes[0] == shape)
			{
				return false;
			}
			_shapes.Clear();
			_shapes.Add(shape);
			return true;
		}

		public bool SetSelection(ShapesCollection shapes)
		{
			if (shapes == null)
			{
				return false;
			}
			if (IsSelectionIdentical(shapes))
			{
				return false;
			}
			_shapes.Clear();
			foreach (IShape shape in shapes)
			{
				_shapes.Add(shape);
			}
			return true;
		}

		public bool SetSelection(List<IShape> shapes, bool bReplaceCurrent = false)
		{
			// With bReplaceCurrent set, the list is replaced and true is returned even when the
			// contents match.
			if (!bReplaceCurrent && IsSelectionIdentical(shapes))
			{
				return false;
			}
			_shapes.Clear();
			foreach (IShape shape in shapes)
			{
				_shapes.Add(shape);
			}
			return true;
		}

		/// <summary>
		/// Toggles each given shape: with {A, B} selected, passing {B, C} leaves {A, C}. A shape
		/// listed twice is toggled twice. Returns true for any non-null list, even an empty one.
		/// </summary>
		public bool XCombineSelection(List<IShape> shapes)
		{
			if (shapes == null)
			{
				return false;
			}
			foreach (IShape shape in shapes)
			{
				if (ContainsShape(shape))
				{
					_shapes.Remove(shape);
				}
				else
				{
					_shapes.Add(shape);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the first entry in selection order, or null when nothing is selected.
		/// </summary>
		public IShape GetSelectedShape()
		{
			IShape result = null;
			if (_shapes.Count > 0)
			{
				result = _shapes[0];
			}
			return result;
		}

		public bool ContainsShape(IShape shape)
		{
			foreach (IShape shape2 in _shapes)
			{
				if (shape2 == shape)
				{
					return true;
				}
			}
			return false;
		}

		public ShapesCollection GetShapesCollection()
		{
			ShapesCollection shapesCollection = new ShapesCollection();
			Dictionary<int, int> dictionary = DetermineShapeStoreOrder();
			shapesCollection.SetData(_shapes, dictionary);
			return shapesCollection;
		}

		public List<IShape> GetShapesListInStoreOrder()
		{
			ShapesCollection shapesCollection = GetShapesCollection();
			if (shapesCollection != null)
			{
				return shapesCollection.GetShapesListInStoreOrder();
			}
			return null;
		}

		public List<IShape> GetShapesListInZOrder()
		{
			ShapesCollection shapesCollection = GetShapesCollection();
			if (shapesCollection != null)
			{
				return shapesCollection.GetShapesListInZOrder();
			}
			return null;
		}

		public List<IShape> GetShapesListInSelectedOrder()
		{
			ShapesCollection shapesCollection = GetShapesCollection();
			if (shapesCollection != null)
			{
				return shapesCollection.GetShapesListInSelectionOrder();
			}
			return null;
		}

		/// <summary>
		/// Compares element by element through the collection's indexer, so the same shapes in a
		/// different order count as a change.
		/// </summary>
		private bool IsSelectionIdentical(ShapesCollection shapes)
		{
			int count = _shapes.Count;
			int num = ((shapes == null) ? 0 : shapes.Count);
			if (count != num)
			{
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (_shapes[i] != shapes[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Maps each selection position to the shape's document index. Selecting C and then A,
		/// where A is at index 0 and C is at index 2, gives {0: 2, 1: 0}.
		/// </summary>
		private Dictionary<int, int> DetermineShapeStoreOrder()
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			if (_shapes == null)
			{
				return dictionary;
			}
			int num = 0;
			foreach (IShape shape in _shapes)
			{
				int shapeIndex = _picDoc.GetShapeIndex(shape);
				dictionary.Add(num, shapeIndex);
				num++;
			}
			return dictionary;
		}

		private bool IsSelectionIdentical(List<IShape> shapes)
		{
			// A null or empty request matches only an empty selection.
			if (shapes == null || shapes.Count <= 0)
			{
				int num = 0;
				if (_shapes != null)
				{
					num = _shapes.Count;
				}
				return num == 0;
			}
			// The sizes must match and every given shape must already be selected; order is
			// not considered.
			if (_shapes == null || _shapes.Count != shapes.Count)
			{
				return false;
			}
			foreach (IShape shape in shapes)
			{
				if (!ContainsShape(shape))
				{
					return false;
				}
			}
			return true;
		}
	}
}
