using System.Drawing;

namespace valsaVia.Interface {
/// <summary>
/// This class is used to store an arc's rectangular 
/// boundary for the closed ellipse outline, and the 
/// segment that will be drawn starting at the given angle
/// and then swept counter-clockwise.
/// </summary>
  public class ArcDef
  {
    public ArcDef()
    {
      _boundary = new RectangleF();
      _startAngle = 0.0;
      _sweepAngle = 0.0;
    }
    public ArcDef(RectangleF boundary, double startAngle, double sweepAngle)
    {
      BoundaryRect = boundary;
      StartAngle = startAngle;
      SweepAngle = sweepAngle;
    }

    public RectangleF BoundaryRect {
      get { return _boundary; }
      set { _boundary = value; }
    }
    /// <summary>
    /// Both angles pass through ClampAngle on every set, including in the constructor.
    /// </summary>
    public double StartAngle {
      get { return _startAngle; }
      set {
        _startAngle = value;
        UtilValueRange.ClampAngle(ref _startAngle);
      }
    }
    public double SweepAngle {
      get { return _sweepAngle; }
      set {
        _sweepAngle = value;
        UtilValueRange.ClampAngle(ref _sweepAngle);
      }
    }
    /// <summary>
    /// An arc is drawable only with a positive width, height and sweep. A zero sweep means nothing
    /// is drawn.
    /// </summary>
    public bool HasArc {
      get { return ((_boundary.Width > 0) && (_boundary.Height > 0) && (_sweepAngle > 0.0)); }
    }

    private RectangleF _boundary;
    private double _startAngle;
    private double _sweepAngle;
  }
}
