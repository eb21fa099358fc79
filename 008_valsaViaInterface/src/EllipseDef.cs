using System;
using System.Drawing.Drawing2D;
using System.Drawing;
namespace valsaVia.Interface {
  /// <summary>
  /// Ellipse given by its centre and two semi-axes. The default is a circle of radius 1 at the
  /// origin.
  /// </summary>
  public class EllipseDef
  {
    public EllipseDef()
    {
      _xCenter = 0;
      _yCenter = 0;
      _axisA = 1;
      _axisB = 1;
    }

    /// <summary>
    /// Constructors and CopyFrom assign the axes directly, so the non-negative clamp in the setters
    /// does not apply to them.
    /// </summary>
    public EllipseDef(double x, double y, double radius)
    {
      _xCenter = x;
      _yCenter = y;
      _axisA = radius;
      _axisB = radius;
    }
    public EllipseDef(double x, double y, double axisA, double axisB)
    {
      _xCenter = x;
      _yCenter = y;
      _axisA = axisA;
      _axisB = axisB;
    }
    /// <summary>
    /// Gets or sets the x-component of the center point.
    /// </summary>
    public double XCenter
    {
      get
      {
        return _xCenter;
      }
      set
      {
        _xCenter = value;
      }
    }
        /// <summary>
        /// Gets or sets the y-component of the center point.
        /// </summary>
        public double YCenter
    {
      get
      {
        return _yCenter;
      }
      set
      {
        _yCenter = value;
      }
    }
    /// <summary>
    /// Get or sets the center
    /// </summary>
    public PointF Center
    {
      get
      {
        // Coordinates are narrowed to float here, so very large or very precise values lose
        // digits.
        return new PointF(Convert.ToSingle(_xCenter), Convert.ToSingle(_yCenter));
      }
      set
      {
        _xCenter = value.X;
        _yCenter = value.Y;
      }
    }
    /// <summary>
    /// Gets or sets the length of semi-major axis.
    /// </summary>
    public double AxisA
    {
      get
      {
        return _axisA;
      }
      set
      {
        _axisA = value;
        // Negative lengths become 0.
        if (_axisA < 0)
        {
          _axisA = 0;
        }
      }
    }
    /// <summary>
    /// Gets or sets the length of semi-minor axis.
    /// </summary>
    public double AxisB
    {
      get
      {
        return _axisB;
      }
      set
      {
        _axisB = value;
        if (_axisB < 0)
        {
          _axisB = 0;
        }
      }
    }
    public void CopyFrom(EllipseDef data)
    {
      if (data != null)
      {
        _xCenter = data.XCenter;
        _yCenter = data.YCenter;
        _axisA = data.AxisA;
        _axisB = data.AxisB;
      }
    }

    private double _xCenter;
    private double _yCenter;
    private Double _axisA;
    private Double _axisB;
  }
}
