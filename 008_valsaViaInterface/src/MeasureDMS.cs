using System;
namespace valsaVia.Interface {
  /// <summary>
  /// Angle in degrees, minutes and seconds. The sign is carried only by Degree.
  /// </summary>
  public class MeasureDMS
  {
    /// <summary>
    /// Initializes a new instance of the MeasureDMS class.
    /// </summary>
    public MeasureDMS()
    {
      _degree = 0;
      _minute = 0;
      _second = 0;
    }

    public MeasureDMS(double degree, double minute, double second)
    {
      this.Degree = degree;
      this.Minute = minute;
      this.Second = second;
    }
    /// <summary>
    /// Gets or sets the degree.
    /// </summary>
    public double Degree
    {
      get
      {
        return _degree;
      }
      set
      {
        _degree = value;
      }
    }
    /// <summary>
    /// Gets or sets the minute.
    /// </summary>
    public double Minute
    {
      get
      {
        return _minute;
      }
      set
      {
        _minute = NormalizeValue(value);
      }
    }
    /// <summary>
    /// Gets or sets the second.
    /// </summary>
    public double Second
    {
      get
      {
        return _second;
      }
      set
      {
        _second = NormalizeValue(value);
      }
    }

    public double GetValue()
    {
      // 12°30'36" gives 12 + 0.5 + 0.01 = 12.51. With degree -12 the result is -12.51.
      double result = Math.Abs(_degree) + _minute / 60 + _second / 3600;
      if (_degree < 0)
      {
        result = 0 - result;
      }
      return result;
    }

    private double NormalizeValue(Double value)
    {
      // The remainder keeps the sign of the input, so 75 becomes 15 and -10 becomes 0.
      value = value % 60;
      if (value < 0)
      {
        value = 0;
      }
      return value;
    }

    private double _degree;
    private double _minute;
    private double _second;
  }
}
