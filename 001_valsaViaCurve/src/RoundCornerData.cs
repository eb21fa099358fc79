using System.Linq;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Curve
{
  internal class RoundCornerData
  {
    private Point2D _centerPoint;

    private double _startAngle;

    private double _sweepAngle;

    private double _radius;

    private bool _reverse;

    public RoundCornerData()
    {
      _centerPoint = new Point2D();
    }

    #region Public Properties

    /// <summary>
    /// The center of the round corner in 2D (x, y).
    /// </summary>
    public Point2D Center
    {
      get { return _centerPoint; }
      set { _centerPoint = value; }
    }

    /// <summary>
    /// Starting angle of the round corner in degree.
    /// </summary>
    public double StartAngle
    {
      get { return _startAngle; }
      // Stored normalized, so callers read the wrapped value, not the one set.
      set { _startAngle = UtilAngleValue.NormalizeRotation(value); }
    }

    /// <summary>
    /// Sweep angle of the round corner in degree.
    /// </summary>
    public double SweepAngle
    {
      get { return _sweepAngle; }
      // Normalized like StartAngle; a full 360 sweep may wrap to zero depending on the normalizer.
      set { _sweepAngle = UtilAngleValue.NormalizeRotation(value); }
    }

    /// <summary>
    /// Radius of the round corner.
    /// </summary>
    public double Radius
    {
      get { return _radius; }
      // Negative radii are clamped to zero, which makes every arc point the center.
      set { _radius = value; if (_radius < 0.0) { _radius = 0.0; } }
    }

    /// <summary>
    /// Flag indicating whether to reverse the points from start angle.
    /// </summary>
    public bool Reverse
    {
      get { return _reverse; }
      set { _reverse = value; }
    }

    #endregion
  }
}
