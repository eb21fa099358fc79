/*
 * Describes how a shape's outline is drawn: thickness, colour, dash pattern and offset, line join,
 * outline type, round caps, two arrow heads and a line style. It implements IDataSettings, whose
 * CopyFrom accepts any settings object but acts only on another OutlineSettings. Clone builds a
 * new instance through that same CopyFrom. The nested colour, arrows and line style are usually
 * updated in place, but Reset replaces the colour object.
 */
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public class OutlineSettings : IDataSettings, System.ICloneable
    {
        /// <summary>
        /// Thickness bounds published for callers; the Thickness setter here stores its value as
        /// given.
        /// </summary>
        public const double MinThickness = 0.0;
        public const double MaxThickness = 1000000.0;

        double _thickness = 1.0;
        SimpleColor _color = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
        string _dashPattern = "Solid";
        double _dashOffset;
        LineJoin _join = LineJoin.Round;
        OutlineType _type;
        LineArrowHead _startArrow;
        LineArrowHead _endArrow;
        LineStyle _lineStyle;
        bool _startRoundCap;
        bool _endRoundCap;

        public OutlineSettings()
        {
            _type = OutlineType.Color;
            _startArrow = new LineArrowHead();
            _endArrow = new LineArrowHead();
            _lineStyle = new LineStyle();
            _startRoundCap = false;
            _endRoundCap = false;
        }

        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public string DashPattern
        {
            get { return _dashPattern; }
            set { _dashPattern = value; }
        }

        public double DashOffset
        {
            get { return _dashOffset; }
            set { _dashOffset = value; }
        }

        public LineJoin Join
        {
            get { return _join; }
            set { _join = value; }
        }

        public SimpleColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public OutlineType OutlineType
        {
            get { return _type; }
            set { _type = value; }
        }

        public LineArrowHead StartArrow
        {
            get { return _startArrow; }
            set { _startArrow = value; }
        }

        public LineArrowHead EndArrow
        {
            get { return _endArrow; }
            set { _endArrow = value; }
        }

        public LineStyle LineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }

        /// <summary>
        /// True when the start arrow's own HasData reports data; HasEndArrow does the same for the
        /// end arrow.
        /// </summary>
        public bool HasStartArrow
        {
            get { return _startArrow.HasData; }
        }

        public bool HasEndArrow
        {
            get { return _endArrow.HasData; }
        }

        public bool HasLineStyle
        {
            // Needs both the LineStyle outline type and at least one line-style item; a LineStyle
            // type with an empty style gives false.
            get { return this.OutlineType == OutlineType.LineStyle && _lineStyle.ItemCount > 0; }
        }

        public bool StartRoundCap
        {
            get { return _startRoundCap; }
            set { _startRoundCap = value; }
        }

        public bool EndRoundCap
        {
            get { return _endRoundCap; }
            set { _endRoundCap = value; }
        }

        /// <summary>
        /// Switches to a plain colour outline with thickness 1, a round join and no arrows. Dash,
        /// caps and line style keep their current values.
        /// </summary>
        public void SetData(System.Drawing.Color cr)
        {
            _type = OutlineType.Color;
            _color = SimpleColor.FromDotNetColor(cr);
            _thickness = 1.0;
            _join = LineJoin.Round;
            _startArrow.Reset();
            _endArrow.Reset();
        }

        public DashDef GetDash()
        {
            // A new DashDef is built on every call, so changing the returned object does not alter
            // these settings.
            return new DashDef(_dashPattern, _dashOffset);
        }

        public void SetDash(DashDef dash)
        {
            // Null is ignored; otherwise the pattern and the offset are taken together.
            if (dash != null)
            {
                _dashPattern = dash.Pattern;
                _dashOffset = dash.Offset;
            }
        }

        public void RemoveLineArrows()
        {
            _startArrow.Reset();
            _endArrow.Reset();
        }

        public object Clone()
        {
            // The new instance has its own colour, arrow and line-style objects, which CopyFrom
            // fills, so the clone shares none of those objects with this one.
            OutlineSettings o = new OutlineSettings();
            o.CopyFrom(this);
            return o;
        }

        #region IDataSettings Members

        public void CopyFrom(IDataSettings data)
        {
            // A null argument, or one of another IDataSettings type, fails this cast and leaves
            // everything unchanged.
            OutlineSettings theData = data as OutlineSettings;
            if (theData != null)
            {
                this.Thickness = theData.Thickness;
                this.Color.CopyFrom(theData.Color);
                this.DashPattern = theData.DashPattern;
                this.DashOffset = theData.DashOffset;
                this.Join = theData.Join;
                this.OutlineType = theData.OutlineType;
                this.StartRoundCap = theData.StartRoundCap;
                this.EndRoundCap = theData.EndRoundCap;
                this.StartArrow.CopyFrom(theData.StartArrow);
                this.EndArrow.CopyFrom(theData.EndArrow);
                this.LineStyle.CopyFrom(theData.LineStyle);
            }
        }

        public void Reset()
        {
            _thickness = 1.0;
            // A new colour object is created here, so references obtained earlier from Color no
            // longer follow this instance.
            _color = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
            _dashPattern = "Solid";
            _dashOffset = 0.0;
            _join = LineJoin.Round;
            _type = OutlineType.Color;
            _startRoundCap = false;
            _endRoundCap = false;
            _startArrow.Reset();
            _endArrow.Reset();
            _lineStyle.Reset();
        }

        #endregion
    }
}
