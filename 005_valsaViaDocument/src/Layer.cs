using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Document
{
    /// <summary>
    /// A named layer of shapes. The shapes are kept in draw order: index 0 is drawn first (the
    /// bottom), the last index is drawn last (the top). Enumerating the layer yields the shapes
    /// from top to bottom, the order in which hit tests search them.
    /// </summary>
    public class Layer : IEnumerable<IShape>
    {
        private string _name;
        private bool _visible;
        private List<IShape> _shapes;
        private List<IShape> _lockedShapes;

        public Layer(string name)
        {
            _name = name ?? string.Empty;
            _visible = true;
            _shapes = new List<IShape>();
            _lockedShapes = new List<IShape>();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value ?? string.Empty; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public int ShapesCount
        {
            get { return _shapes.Count; }
        }

        /// <summary>
        /// A copy of the shapes in draw order (bottom to top).
        /// </summary>
        public List<IShape> Shapes
        {
            get { return new List<IShape>(_shapes); }
        }

        /// <summary>
        /// Adds the shape on top of the others.
        /// </summary>
        public bool AddShape(IShape shape)
        {
            if (shape == null || _shapes.Contains(shape))
            {
                return false;
            }
            _shapes.Add(shape);
            return true;
        }

        /// <summary>
        /// Inserts the shape at the draw position; a position past either end puts it at that end.
        /// </summary>
        public bool AddShapeAt(IShape shape, int index)
        {
            if (shape == null || _shapes.Contains(shape))
            {
                return false;
            }
            _shapes.Insert(ClampInsertIndex(index), shape);
            return true;
        }

        /// <summary>
        /// Adds the shape under all the others.
        /// </summary>
        public bool AddShapeAtBottom(IShape shape)
        {
            return AddShapeAt(shape, 0);
        }

        public bool DeleteShape(IShape shape)
        {
            if (shape == null || !_shapes.Remove(shape))
            {
                return false;
            }
            _lockedShapes.Remove(shape);
            return true;
        }

        /// <summary>
        /// The draw position of the shape, or -1 when the layer does not hold it.
        /// </summary>
        public int FindShape(IShape shape)
        {
            return shape == null ? -1 : _shapes.IndexOf(shape);
        }

        /// <summary>
        /// The shape at the draw position, or null when the index is out of range.
        /// </summary>
        public IShape GetShape(int index)
        {
            if (index < 0 || index >= _shapes.Count)
            {
                return null;
            }
            return _shapes[index];
        }

        /// <summary>
        /// Moves the shape to the draw position; a position past either end moves it to that end.
        /// </summary>
        public bool SetShapeIndex(IShape shape, int index)
        {
            int current = FindShape(shape);
            if (current < 0)
            {
                return false;
            }
            _shapes.RemoveAt(current);
            _shapes.Insert(ClampInsertIndex(index), shape);
            return current != FindShape(shape);
        }

        public IList<IShape> GetShapesFromTopToBottom()
        {
            List<IShape> shapes = new List<IShape>(_shapes);
            shapes.Reverse();
            return shapes;
        }

        public void Clear()
        {
            _shapes.Clear();
            _lockedShapes.Clear();
        }

        #region Locked shapes

        /// <summary>
        /// Locks the shapes of this layer given by their draw positions; positions that name no
        /// shape are skipped.
        /// </summary>
        public void SetLockedShapes(List<int> indexes)
        {
            List<IShape> shapes = new List<IShape>();
            if (indexes != null)
            {
                foreach (int index in indexes)
                {
                    IShape shape = GetShape(index);
                    if (shape != null)
                    {
                        shapes.Add(shape);
                    }
                }
            }
            SetLockedShapes(shapes);
        }

        /// <summary>
        /// Replaces the locked shapes; shapes that this layer does not hold are skipped.
        /// </summary>
        public void SetLockedShapes(List<IShape> shapes)
        {
            _lockedShapes.Clear();
            if (shapes == null)
            {
                return;
            }
            foreach (IShape shape in shapes)
            {
                if (_shapes.Contains(shape) && !_lockedShapes.Contains(shape))
                {
                    _lockedShapes.Add(shape);
                }
            }
        }

        public List<IShape> GetLockedShapes()
        {
            return new List<IShape>(_lockedShapes);
        }

        /// <summary>
        /// The draw positions of the locked shapes, in ascending order.
        /// </summary>
        public List<int> GetLockedShapesIndex()
        {
            List<int> indexes = new List<int>();
            foreach (IShape shape in _lockedShapes)
            {
                int index = FindShape(shape);
                if (index >= 0)
                {
                    indexes.Add(index);
                }
            }
            indexes.Sort();
            return indexes;
        }

        #endregion

        /// <summary>
        /// Draws the shapes from bottom to top, so later shapes paint over earlier ones.
        /// </summary>
        public void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            foreach (IShape shape in _shapes)
            {
                shape.Draw(g, imageSpaceConverter);
            }
        }

        /// <summary>
        /// Enumerates from top to bottom.
        /// </summary>
        public IEnumerator<IShape> GetEnumerator()
        {
            for (int i = _shapes.Count - 1; i >= 0; i--)
            {
                yield return _shapes[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private int ClampInsertIndex(int index)
        {
            if (index < 0)
            {
                return 0;
            }
            if (index > _shapes.Count)
            {
                return _shapes.Count;
            }
            return index;
        }
    }
}
