/*
 * Defines the payloads that editor events carry. A common ShapeEventArgs holds the affected
 * shapes. Its subclasses add move offsets, a rotation difference, per-shape resize boxes, modified
 * data, vertex edits, a font size operation, split settings, image-fill settings, and zoom or pan
 * values for a fill image. BoxResizeData pairs a box with a flip, and ShapeIndex pairs an index
 * with a shape for sorting. The classes only hold values; acting on them is left to whoever
 * handles the events.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Class to be used to hold data for resizing a shape
    /// </summary>
    public class BoxResizeData
    {
        public RectangleF Box { get; set; }
        public FlipResult Flip { get; set; }

        public BoxResizeData()
        {
            // Default constructor gives an empty box and no flip.
            Box = new RectangleF();
            Flip = FlipResult.None;
        }

        public BoxResizeData(RectangleF box)
        {
            Box = box;
            Flip = FlipResult.None;
        }

        public BoxResizeData(RectangleF box, FlipResult flip)
        {
            Box = box;
            Flip = flip;
        }
    }

    public class ShapeEventArgs : EventArgs
    {
        /// <summary>
        /// Protected so subclasses such as ResizeShapeEventArgs can fill it alongside their own
        /// data; the Shapes setter may set it to null, which Shape and SetData both tolerate.
        /// </summary>
        protected ShapesCollection _shapes;

        public ShapeEventArgs()
        {
            _shapes = new ShapesCollection();
        }

        public IShape Shape
        {
            get
            {
                // Returns the first stored shape, or null when the collection is missing or empty,
                // for handlers that deal with one shape.
                if (_shapes == null || _shapes.Count <= 0)
                    return null;
                return _shapes[0];
            }
        }

        public ShapesCollection Shapes
        {
            get { return _shapes; }
            set { _shapes = value; }
        }

        public void SetData(IShape shape, int storeOrder)
        {
            // Recreated here because the Shapes setter may have left the field null.
            if (_shapes == null)
                _shapes = new ShapesCollection();
            _shapes.SetData(shape, storeOrder);
        }
    }

    public class MoveShapeEventArgs : ShapeEventArgs
    {
        /// <summary>
        /// Offsets in X and Y that travel with the shapes listed in the base class.
        /// </summary>
        protected double _xDelta;
        protected double _yDelta;

        public double XDelta
        {
            get { return _xDelta; }
            set { _xDelta = value; }
        }

        public double YDelta
        {
            get { return _yDelta; }
            set { _yDelta = value; }
        }
    }

    /// <summary>
    /// Specialized move shape event args to deal with moving main body of text box, it is not the same
    /// as simply shape moving, since text box has body and shape
    /// </summary>
    public class MoveShapeMainBodyEventArgs : MoveShapeEventArgs
    {

    }

    /// <summary>
    /// Specialized version of move shape event args
    /// </summary>
    public class DuplicateShapeEventArgs : MoveShapeEventArgs
    {
    }

    public class RotateShapeEventArgs : ShapeEventArgs
    {
        private double _rotationDiff;

        public double RotationDifference
        {
            get { return _rotationDiff; }
            set { _rotationDiff = value; }
        }
    }

    public class ResizeShapeEventArgs : ShapeEventArgs
    {
        /// <summary>
        /// One box per shape, looked up by the shape itself; it stays null until the three-argument
        /// SetData first runs or the property is set.
        /// </summary>
        private Dictionary<IShape, BoxResizeData> _vBoxes;

        public Dictionary<IShape, BoxResizeData> BodyBoxes
        {
            get { return _vBoxes; }
            set { _vBoxes = value; }
        }

        public void SetData(IShape shape, int storeOrder, BoxResizeData data)
        {
            if (_shapes == null)
                _shapes = new ShapesCollection();
            _shapes.SetData(shape, storeOrder);
            if (_vBoxes == null)
                _vBoxes = new Dictionary<IShape, BoxResizeData>();
            // Dictionary.Add throws ArgumentException when the same shape is added twice, so each
            // shape may be passed only once per event object.
            _vBoxes.Add(shape, data);
        }

        public void SetData(ShapesCollection shapes, Dictionary<IShape, BoxResizeData> vBoxes)
        {
            // Both references are stored as given, so later changes to the caller's collection or
            // dictionary show through this event.
            _shapes = shapes;
            _vBoxes = vBoxes;
        }
    }

    public class ModifyShapeEventArgs : ShapeEventArgs
    {
        private ShapeDataItem _data;

        public ShapeDataItem Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// class to be used in delete a vertex of a shape
    /// </summary>
    public class DeleteVertexEventArgs : ShapeEventArgs
    {
        private int _indexVertex;

        public DeleteVertexEventArgs(IShape shape, int shapeStoreOrder, int indexVertex)
        {
            // Stores the shape through the base SetData, then records which vertex the event
            // refers to.
            SetData(shape, shapeStoreOrder);
            _indexVertex = indexVertex;
        }

        public int VertexIndex
        {
            get { return _indexVertex; }
            set { _indexVertex = value; }
        }
    }

    /// <summary>
    /// class to be used to add a vertex of a shape
    /// </summary>
    public class AddVertexEventArgs : ShapeEventArgs
    {
        private int _indexVertex;
        private double _x;
        private double _y;

        public AddVertexEventArgs(IShape shape, int shapeStoreOrder, int indexVertex, double x, double y)
        {
            // Records the shape, then the vertex index and the point X, Y for the handler.
            SetData(shape, shapeStoreOrder);
            _indexVertex = indexVertex;
            _x = x;
            _y = y;
        }

        public int VertexIndex
        {
            get { return _indexVertex; }
            set { _indexVertex = value; }
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }

    public class ChangeFontSizeArgs : ShapeEventArgs
    {
        private valsaVia.Interface.ChangeFontSizeOperation _operation;

        public ChangeFontSizeArgs()
        {
            // Starts as -1 cast to the enum rather than the enum's zero value, so an unset
            // operation does not read as zero.
            _operation = (ChangeFontSizeOperation) (-1);
        }
        public ChangeFontSizeOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
    }

    public class SplitShapeArgs : ShapeEventArgs
    {
        private SplitShapeOperation _data;

        public SplitShapeArgs()
        {
            // Created up front so handlers can read or change its members without first checking
            // for null.
            _data = new SplitShapeOperation();
        }

        public SplitShapeOperation SplitShapeOperation
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    public class FillShapeWithCurrentImageArgs : ShapeEventArgs
    {
        private FillWithCurrentImageSettings _data;

        public FillShapeWithCurrentImageArgs()
        {
            // Created up front, the same way as in SplitShapeArgs.
            _data = new FillWithCurrentImageSettings();
        }

        public FillWithCurrentImageSettings FillWithCurrentImageSettings
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// Specialized args for ask copy image region
    /// </summary>
    public class CopyImageRegionEventArgs : EventArgs
    {
        /// <summary>
        /// Integer rectangle, unlike the float boxes used for shapes; this class derives directly
        /// from EventArgs and carries no shapes.
        /// </summary>
        private Rectangle _r;

        public CopyImageRegionEventArgs(Rectangle r)
        {
            _r = r;
        }

        public Rectangle Region
        {
            get { return _r; }
            set { _r = value; }
        }
    }

    /// <summary>
    /// Specialized args for actions zooming fill image
    /// </summary>
    public class AskToZoomFillImageEventArgs : ShapeEventArgs
    {
        private double _zoomMultiplier;

        public AskToZoomFillImageEventArgs(double zoomMultiplier)
        {
            // The multiplier is stored unchanged; no range check is made here.
            _zoomMultiplier = zoomMultiplier;
        }

        public double ZoomMultiplier
        {
            get { return _zoomMultiplier; }
            set { _zoomMultiplier = value; }
        }
    }

    /// <summary>
    /// Specialized args for actions panning fill image
    /// </summary>
    public class AskToPanFillImageEventArgs : ShapeEventArgs
    {
        private double _xDelta;
        private double _yDelta;

        public AskToPanFillImageEventArgs(double xDelta, double yDelta)
        {
            // Deltas are stored as given, with no check on sign or size.
            _xDelta = xDelta;
            _yDelta = yDelta;
        }

        public double XDelta
        {
            get { return _xDelta; }
            set { _xDelta = value; }
        }

        public double YDelta
        {
            get { return _yDelta; }
            set { _yDelta = value; }
        }
    }

    public class SegmentLengthInfo
    {
        /// <summary>
        /// Plain holder of a segment's Index, its Length and the Unit label for that length.
        /// </summary>
        public int Index { get; set; }
        public double Length { get; set; }
        public String Unit { get; set; }
    }

    public class ShapeIndex
    {
        /// <summary>
        /// Pairs a shape with an integer index so lists of these pairs can be sorted with the two
        /// comparison methods below.
        /// </summary>
        private int _index;
        private IShape _shape;

        public ShapeIndex(int index, IShape shape)
        {
            _index = index;
            _shape = shape;
        }

        /// <summary>
        /// property: index
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// property: shape
        /// </summary>
        public IShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        /// <summary>
        /// ascend order of two shape index
        /// </summary>
        public static int AscendCompareShapeIndex(ShapeIndex obj0, ShapeIndex obj1)
        {
            // A null entry sorts before any non-null one, and two nulls compare equal.
            if (obj0 == null)
            {
                return (obj1 == null)? 0:-1;
            }
            else if (obj1 == null)
            {
                return 1;
            }

            // Example: indices 2 and 5 return -1, so 2 comes first; sorting a list holding 5, 9
            // and 2 with this method gives 2, 5, 9.
            if (obj0.Index < obj1.Index)
            {
                return -1;
            }
            else if (obj0.Index == obj1.Index)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// descend order of two shape index
        /// </summary>
        public static int DescendCompareShapeIndex(ShapeIndex obj0, ShapeIndex obj1)
        {
            // Nulls still sort first here; only the order of non-null entries is reversed.
            if (obj0 == null)
            {
                return (obj1 == null) ? 0 : -1;
            }
            else if (obj1 == null)
            {
                return 1;
            }

            // Example: indices 2 and 5 return 1, so 5 comes first; sorting a list holding 5, 9 and
            // 2 gives 9, 5, 2.
            if (obj0.Index < obj1.Index)
            {
                return 1;
            }
            else if (obj0.Index == obj1.Index)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
