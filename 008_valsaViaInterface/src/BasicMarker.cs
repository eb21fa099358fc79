/*
 * Holds the spacing and offset of one marker, and the Spacing setter keeps spacing at or above
 * MinMarkerSpacing. Clone, CopyFrom and ApplyFactor all copy through the property setters, so that
 * clamp applies to every copy and to every scaled result.
 */
using System.Diagnostics.CodeAnalysis;
namespace valsaVia.Interface {
  public class BasicMarker : IDataSettings, System.ICloneable
  {
    public const double MinMarkerSpacing = 1;
    public const double MinMarkerHeight = 0;
    public const double MinMarkerWidth = 0;
    public BasicMarker()
    {
    }
    public double Spacing
    {
      get
      {
        return _spacing;
      }
      set
      {
        _spacing = value;
        // Clamps low values up, so 0.4 becomes 1; Offset has no such bound.
        if (_spacing < MinMarkerSpacing)
        {
          _spacing = MinMarkerSpacing;
        }
      }
    }
    public double Offset {
      get {
        return _offset;
      }
      set {
        _offset = value;
      }
    }

    #region ICloneable Members

    public object Clone()
    {
      BasicMarker data = new BasicMarker();
      data.CopyFrom(this);
      return data;
    }

    #endregion

    public void CopyFrom(IDataSettings data)
    {
      BasicMarker basicMarker = data as BasicMarker;
      if (basicMarker != null)
      {
        this.Spacing = basicMarker.Spacing;
        this.Offset = basicMarker.Offset;
      }
    }
    public void Reset()
    {
      Spacing = 20;
      Offset = 5;
    }


    /// <summary>
    /// Returns a scaled copy and leaves data unchanged; a null data yields the scaled defaults.
    /// With factor 0.02, offset 5 becomes 0.1 and spacing 20 becomes 0.4, which the setter raises
    /// to 1.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
    public static BasicMarker ApplyFactor(BasicMarker data, double factor)
    {
      BasicMarker newData = new BasicMarker();
      newData.CopyFrom(data);
      newData.Offset = newData.Offset * factor;
      newData.Spacing = newData.Spacing * factor;
      return newData;
    }

    private double _offset = 5;
    private double _spacing = 20;
  }
}
