/*
 * Holds one corner radius that the setter hands to ClampDouble with MinRadius and MaxRadius;
 * CopyFrom takes it only from another RoundCornersSettings, and Clone builds on CopyFrom.
 */
using System;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
/// <summary>
/// Class for defining the radius of rounded corners.
/// </summary>
  public class RoundCornersSettings : IDataSettings, ICloneable
  {
    public const double MaxRadius = 100000000.0;
    public const double MinRadius = 0.0;
    public RoundCornersSettings()
    {
    }

    public void CopyFrom(IDataSettings data)
    {
      RoundCornersSettings settings = data as RoundCornersSettings;
      if (settings != null) {
        Radius = settings.Radius;
      }
    }
    public object Clone()
    {
      RoundCornersSettings settings = new RoundCornersSettings();
      settings.CopyFrom(this);
      return settings;
    }
    /// <summary>
    /// Sets the radius back to 0.0, the value a new instance starts with.
    /// </summary>
    public void Reset()
    {
      Radius = 0.0;
    }
    public double Radius {
      get { return _radius; }
      set {
        _radius = value;
        UtilValueRange.ClampDouble(ref _radius, MinRadius, MaxRadius);
      }
    }

    private double _radius;
  }
}
