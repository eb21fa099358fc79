/*
 * Gathers small data holders: a key with a text label, a line segment between two points, a panel
 * with a caption, and a shape paired with one of its control points. Most of the code is
 * GradientSettings, which stores a gradient's type, angle, offsets, extensions, boundary resize
 * percentage, start and end colours and a list of colour stops, clamping each numeric value in its
 * setter. GradientColorStop supplies the stops, each a colour with a position clamped to 0..100,
 * together with the comparison used to order them by position. GradientSettings copies, clones and
 * reverses its stops by working through that list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
	public class KeyText
	{
		private Keys _key;
		private string _text;

		/// <summary>
		/// Starts with no key and an empty text rather than null.
		/// </summary>
		public KeyText()
		{
			_key = Keys.None;
			_text = "";
		}

		public KeyText(Keys key, string text)
		{
			_key = key;
			_text = text;
		}

		public Keys Keys
		{
			get { return _key;}
			set { _key = value;}
		}

		public string Text
		{
			get { return _text;  }
			set { _text = value; }
		}
	};

	public class LineSegment
	{
		PointF _ptStart;
		PointF _ptEnd;

		/// <summary>
		/// Both points start at the origin.
		/// </summary>
		public LineSegment()
		{
			_ptStart = new PointF();
			_ptEnd = new PointF();
		}

		public LineSegment(PointF ptStart, PointF ptEnd)
		{
			_ptStart = ptStart;
			_ptEnd = ptEnd;
		}

		public PointF StatPoint
		{
			get {return _ptStart;}
			set {_ptStart = value;}
		}
		
		public PointF EndPoint
		{
			get {return _ptEnd;}
			set {_ptEnd = value;}
		}
	}

	public class PanelItem 
	{
		private string _text;
		private Panel _panel;

		public PanelItem()
		{
			_text = "";
			_panel = null;
		}

		public PanelItem(Panel panel, string text)
		{
			_panel = panel;
			_text = text;
		}

		public Panel Panel
		{
			get { return _panel;  }
			set { _panel = value; }
		}
	
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Anything that formats the item as a string, such as a list control, shows its Text.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
	}

	public class ShapeControlPoint
	{
		private IShape _shape;
		private ControlPoint _ctrlPoint;

		/// <summary>
		/// Leaves both members null until the properties are set.
		/// </summary>
		public ShapeControlPoint()
		{}
		
		public ShapeControlPoint(IShape shape, ControlPoint ctrlPoint)
		{
			_shape = shape; 
			_ctrlPoint = ctrlPoint;
		}

		public IShape Shape
		{
			get { return _shape; }
			set { _shape = value; }
		}
		
		public ControlPoint ControlPoint
		{
			get { return _ctrlPoint; }
			set { _ctrlPoint = value; }
		}
	}

    public class GradientSettings : IDataSettings, ICloneable
    {
        private const int Max_Offset = 1000;
        private const int Min_Offset = -1000;

        /// <summary>
        /// Start and end extensions may range from -50 to 1000.
        /// </summary>
        public const double LinearGradient_MinExtension = -50.0;
        public const double LinearGradient_MaxExtension = 1000;

        public const double DefaultBoundarySize = 100;
        public const double Min_BoundarySize = 0; // resize the bounary a zero percentage
        public const double Max_BoundarySize = 10000;

        private GradientType _gradientType;

        private double _angle;
        private double _horizontalOffset, _verticalOffset;
        
        private double _startOffset, _endOffset;
        private double _boundaryResize;

        private SimpleColor _crStarting, _crEnding;
        /// <summary>
        /// Stops stay in insertion order until SortGradientStops is called.
        /// </summary>
        private System.Collections.Generic.List<GradientColorStop> _vStops;

        public GradientSettings()
        {
            _gradientType = GradientType.Linear;
            _angle = 0;
            _horizontalOffset = 0;
            _verticalOffset = 0;
            _startOffset = 0;
            _endOffset = 0;
            _boundaryResize = DefaultBoundarySize;
            _vStops = new System.Collections.Generic.List<GradientColorStop>();

            // The constructor ends in white, while Reset makes both colours new default
            // SimpleColor objects.
            _crStarting = new SimpleColor();
            _crEnding = SimpleColor.FromDotNetColor(Color.White);
        }

        public GradientType GradientType
        {
            get { return _gradientType; }
            set { _gradientType = value; }
        }

        public double Angle
        {
            get { return _angle; }
            set 
            { 
                _angle = value;
                UtilValueRange.ClampAngle(ref _angle);
            }
        }

        public double HorizontalOffset
        {
            get { return _horizontalOffset; }
            set 
            {
                _horizontalOffset = value;
                // The lower limit is Min_Offset, -1000, and the upper is
                // LinearGradient_MaxExtension, 1000, so 1500 becomes 1000 and -2000 becomes -1000.
                UtilValueRange.ClampDouble(ref _horizontalOffset, Min_Offset, LinearGradient_MaxExtension);
            }
        }

        public double VerticalOffset
        {
            get { return _verticalOffset; }
            set 
            {
                _verticalOffset = value;
                UtilValueRange.ClampDouble(ref _verticalOffset, Min_Offset, LinearGradient_MaxExtension);
            }
        }

        public double StartExtension
        {
            get { return _startOffset; }
            set 
            {
                _startOffset = value;
                UtilValueRange.ClampDouble(ref _startOffset, LinearGradient_MinExtension, LinearGradient_MaxExtension);
            }
        }

        public double EndExtension
        {
            get { return _endOffset; }
            set 
            {
                _endOffset = value;
                UtilValueRange.ClampDouble(ref _endOffset, LinearGradient_MinExtension, LinearGradient_MaxExtension);
            }
        }

        public double BoundaryResizePercentage
        {
            get { return _boundaryResize; }
            set 
            {
                _boundaryResize = value;
                // Kept between 0 and 10000 percent, with 100 as the default.
                UtilValueRange.ClampDouble(ref _boundaryResize, Min_BoundarySize, Max_BoundarySize);
            }
        }

        public SimpleColor StartingColor
        {
            get { return _crStarting; }
            set { _crStarting = value; }
        }

        public SimpleColor EndingColor
        {
            get { return _crEnding; }
            set { _crEnding = value; }
        }

        public System.Collections.Generic.List<GradientColorStop> GradientStops
        {
            get { return _vStops; }
            set { _vStops = value; }
        }

        /// <summary>
        /// Copies the colour into the new stop, clamps the position to 0..100 through its setter,
        /// and appends the stop without sorting, so a position of 150 is stored as 100.
        /// </summary>
        public void AddGradientStop(SimpleColor cr, double position)
        {
            GradientColorStop stop = new GradientColorStop();
            stop.Color.CopyFrom(cr);
            stop.Position = position;
            _vStops.Add(stop);
        }

        public void SortGradientStops()
        {
            if (_vStops != null)
            {
                // List.Sort is not stable, so stops with equal positions may change their relative
                // order.
                _vStops.Sort(new Comparison<GradientColorStop>(GradientColorStop.CompareGradientStop));
            }
        }

        /// <summary>
        /// Swaps the start and end colours and reverses the order of the stops while leaving the
        /// positions where they were. With stops red at 0, green at 30 and blue at 100, the result
        /// is blue at 0, green at 30 and red at 100; the positions are not mirrored, so green stays
        /// at 30.
        /// </summary>
        public void ReverseColors()
        {
            // 1. save the start end end colors
            SimpleColor cr = _crStarting;
            _crStarting = _crEnding;
            _crEnding = cr;

            System.Collections.Generic.List<double> vPositions = new System.Collections.Generic.List<double>();

            // Positions are read in list order before the reversal and written back by index
            // afterwards, so each slot keeps its position and only the stop objects move.
            foreach (GradientColorStop stop in _vStops)
            {
                vPositions.Add(stop.Position);
            }

            _vStops.Reverse();

            int iCount = 0;
            int iLength = _vStops.Count;
            for (iCount = 0; iCount < iLength; iCount++)
            {
                _vStops[iCount].Position = vPositions[iCount];
            }
        }

        #region IDataSettings Members

        /// <summary>
        /// Copies the stored field values directly, without the setters' clamps, and builds a new
        /// list of copied stops, so the two instances never share stops. A null source list gives
        /// an empty one, and non-GradientSettings arguments are ignored.
        /// </summary>
        public void CopyFrom(IDataSettings data)
        {
            GradientSettings rect = data as GradientSettings;
            if (rect != null)
            {
                _gradientType = rect.GradientType;
                _crStarting.CopyFrom(rect.StartingColor);
                _crEnding.CopyFrom(rect.EndingColor);
                _angle = rect.Angle;
                _horizontalOffset = rect.HorizontalOffset;
                _verticalOffset = rect.VerticalOffset;

                _startOffset = rect.StartExtension;
                _endOffset = rect.EndExtension;
                _boundaryResize = rect.BoundaryResizePercentage;

                _vStops = new System.Collections.Generic.List<GradientColorStop>();
                int iCount = 0;
                int iLength = rect.GradientStops == null ? 0 : rect.GradientStops.Count;
                for (iCount = 0; iCount < iLength; iCount++)
                {
                    GradientColorStop stop = new GradientColorStop();
                    stop.CopyFrom(rect.GradientStops[iCount]);
                    _vStops.Add(stop);
                }
            }
        }

        /// <summary>
        /// Restores the constructor's numeric defaults and an empty stop list, with both colours
        /// new default SimpleColor objects.
        /// </summary>
        public void Reset()
        {
            _gradientType = GradientType.Linear;
            _angle = 0;
            _horizontalOffset = 0;
            _verticalOffset = 0;
            _startOffset = 0;
            _endOffset = 0;
            _boundaryResize = DefaultBoundarySize;

            _crStarting = new SimpleColor();
            _crEnding = new SimpleColor();
            _vStops = new System.Collections.Generic.List<GradientColorStop>();

        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The clone gets its own colours and stops, because CopyFrom copies into objects the new
        /// instance creates.
        /// </summary>
        public object Clone()
        {
            GradientSettings res = new GradientSettings();
            res.CopyFrom(this);
            return res;
        }

        #endregion
    }

	/// <summary>
	/// A colour paired with a position kept between 0 and 100.
	/// </summary>
	public class GradientColorStop 
    {
		private SimpleColor _cr;
        private double _position;

		public GradientColorStop()
        {
            _cr = new SimpleColor();
            _position = 0;
        }

        public SimpleColor Color
        {
            get { return _cr; }
            set { _cr = value; }
        }

        public double Position
        {
            get { return _position; }
            set
            {
                // Out-of-range positions go to the nearer limit: -5 becomes 0 and 120 becomes 100.
                _position = value;
                if (_position < 0)
                {
                    _position = 0;
                }

                if (_position > 100)
                {
                    _position = 100;
                }
            }
        }

        /// <summary>
        /// Copies the colour into the existing object and the position as stored; null is ignored.
        /// </summary>
        public void CopyFrom(GradientColorStop data)
        {
            if (data == null) return;

            _cr.CopyFrom(data.Color);
            _position = data.Position;
        }

        /// <summary>
        /// Orders by position, with null before any stop and two nulls equal; for positions 20 and
        /// 70 it returns -1, and for equal positions 0.
        /// </summary>
        public static int CompareGradientStop(GradientColorStop obj0, GradientColorStop obj1)
        {
            if (obj0 == null)
            {
                return (obj1 == null) ? 0 : -1;
            }

            if (obj1 == null)
            {
                return 1;
            }

            if (obj0.Position < obj1.Position)
            {
                return -1;
            }
            else if (obj0.Position == obj1.Position)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
	}
}
