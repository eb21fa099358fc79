/*
 * Holds hue, saturation and lightness shifts. The Hue setter keeps hue in -180 to 180, and the
 * other two setters keep their values in -100 to 100.
 */
namespace valsaVia.Interface {
  public class HueSaturationAdjustment
  {
    public HueSaturationAdjustment()
    {
    }
    public int Hue
    {
      get
      {
        return _hue;
      }
      set
      {
        _hue = value;
        // For example, 200 becomes 180 and -190 becomes -180.
        if (_hue < -180)
        {
          _hue = -180;
        }
        if (_hue > 180)
        {
          _hue = 180;
        }
      }
    }
    public int Saturation
    {
      get
      {
        return _saturation;
      }
      set
      {
        _saturation = value;
        ValidateValue(ref _saturation);
      }
    }
    public int Lightness
    {
      get
      {
        return _lightness;
      }
      set
      {
        _lightness = value;
        ValidateValue(ref _lightness);
      }
    }
    /// <summary>
    /// Gets a value indicating whether any value differs from 0.
    /// </summary>
    public bool HasValue
    {
      get
      {
        return _hue != 0 || _saturation != 0 || _lightness != 0;
      }
    }

    /// <summary>
    /// Sets the fields directly to zero, so HasValue becomes false.
    /// </summary>
    public void Init()
    {
      _hue = 0;
      _saturation = 0;
      _lightness = 0;
    }
    /// <summary>
    /// Uses the setters, so the values are clamped again on copy; a null source leaves this
    /// instance unchanged.
    /// </summary>
    public void CopyFrom(HueSaturationAdjustment data)
    {
      if (data != null)
      {
        this.Hue = data.Hue;
        this.Saturation = data.Saturation;
        this.Lightness = data.Lightness;
      }
    }

    /// <summary>
    /// Clamps in place through the ref parameter; Hue uses its own wider range instead.
    /// </summary>
    private void ValidateValue(ref int value)
    {
      if (value < -100)
      {
        value = -100;
      }
      if (value > 100)
      {
        value = 100;
      }
    }

    private int _hue;
    private int _saturation;
    private int _lightness;
  }
}
