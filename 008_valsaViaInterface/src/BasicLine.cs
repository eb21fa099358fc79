using System;
using System.Diagnostics.CodeAnalysis;
namespace valsaVia.Interface {
  /// <summary>
  /// One stroke of a line style, with colour, thickness, dash, track and marker data. It owns its
  /// MarkerData and disposes it.
  /// </summary>
  public class BasicLine : IDataSettings,ICloneable,IDisposable
  {
    /// <summary>
    /// Creates a new instance of the <see cref="BasicLine"/> class.
    /// </summary>
    public BasicLine()
    {
      _basicTrack = new BasicTrack();
      _marker = new MarkerData();
    }
    ~BasicLine()
    {
      // The finalizer only marks the object disposed. The marker is released only by an explicit
      // Dispose.
      Dispose(false);
    }
    protected virtual void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          if (_marker != null)
          {
            _marker.Dispose();
            // After Dispose, Marker is null, so CopyFrom and Reset must not be called.
            _marker = null;
          }
        }
        _disposed = true;
      }
    }
    /// <summary>
    /// Gets or sets thickness of this line.
    /// </summary>
    /// <remarks>
    /// Note that the value is relative. The actual pen width should be adjusted by the rendering engine.
    /// </remarks>
    public double Thickness
    {
      get
      {
        return _thickness;
      }
      set
      {
        _thickness = value;
        // Negative thickness becomes 0. There is no upper limit.
        if (_thickness < 0.0)
        {
          _thickness = 0.0;
        }
      }
    }
    /// <summary>
    /// Gets or sets the dash style describing this line.
    /// <example>
    /// 160,180 means repeating the pattern with 160 units drawn followed 180 units to skip.
    /// </example>
    /// Solid means a straight line
    /// </summary>
    public string Dash
    {
      get
      {
        return _dash;
      }
      set
      {
        _dash = value;
      }
    }
    public double DashOffset {
      get {
        return _dashOffset;
      }
      set {
        _dashOffset = value;
      }
    }
    public SimpleColor Color {
      get {
        return _color;
      }
      set {
        _color = value;
      }
    }
    /// <summary>
    /// Gets or sets the basic line type.
    /// </summary>
    public BasicLineType BasicLineType
    {
      get
      {
        return _type;
      }
      set
      {
        _type = value;
      }
    }

    public BasicTrack BasicTrack {
      get {
        return _basicTrack;
      }
      set {
        _basicTrack = value;
      }
    }

    public MarkerData Marker {
      get {
        return _marker;
      }
      set {
        _marker = value;
      }
    }
    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name="cr">the color</param>
    public void SetData(System.Drawing.Color cr)
    {
      // Only colour, thickness and dash offset change. Dash, type, track and marker stay as they
      // are.
      _color = SimpleColor.FromDotNetColor(cr);
      _thickness = 1;
      _dashOffset = 0;
    }
    /// <summary>
    /// Calculates the actual pen thickness.
    /// </summary>
    /// <param name="thicknessFactor">the factor to consider.</param>
    /// <returns>actua value</returns>
    public double CalcActualThickness(double thicknessFactor)
    {
      // Scales the relative thickness, e.g. factor 2.5 with thickness 4 gives 10.
      return thicknessFactor * _thickness;
    }

    #region ICloneable Members
    /// <summary>
    /// Clones this instance
    /// </summary>
    public object Clone()
    {
      // A new instance has its own track and marker, which CopyFrom then fills.
      BasicLine ret = new BasicLine();
      ret.CopyFrom(this);
      return ret;
    }
    #endregion
    #region IDataSettings Members
    /// <summary>
    /// Copy data from another object.
    /// </summary>
    public void CopyFrom(IDataSettings data)
    {
      BasicLine lineData = data as BasicLine;
      if (lineData != null)
      {
        this.BasicLineType = lineData.BasicLineType;
        this.Thickness = lineData.Thickness;
        // Colour, track and marker are copied into the held instances instead of taking the
        // source's references.
        this.Color.CopyFrom(lineData.Color);
        this.Dash = lineData.Dash;
        this.DashOffset = lineData.DashOffset;
        this.BasicTrack.CopyFrom(lineData.BasicTrack);
        Marker.CopyFrom(lineData.Marker);
      }
    }
    /// <summary>
    /// Reset the data destructively.
    /// </summary>
    public void Reset()
    {
      // BasicLineType is left unchanged.
      _thickness = 1;
      _color.SetRGBColor(Constants.DefaultForegroundColor);
      _dash = "Solid";
      _dashOffset = 0;
      _basicTrack.Reset();
      _marker.Reset();
    }
    #endregion
    private double _thickness = 1;
    private SimpleColor _color = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
    private string _dash = "Solid";
    private double _dashOffset;
    private BasicLineType _type;
    private BasicTrack _basicTrack;
    private MarkerData _marker;
    #region IDisposable Members
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public void Dispose()
    {
      // Dispose(true) releases the marker, and SuppressFinalize then skips the finalizer.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    private bool _disposed;
    #endregion
  }
}
