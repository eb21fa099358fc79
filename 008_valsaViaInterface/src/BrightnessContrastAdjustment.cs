/*
 * Holds brightness and contrast adjustments. Setting either through its property passes it to
 * ValidateValue, which keeps it in -100 to 100.
 */
namespace valsaVia.Interface {
  public class BrightnessContrastAdjustment
  {
    public BrightnessContrastAdjustment()
    {
    }
    public int Brightness
    {
      get
      {
        return _brightness;
      }
      set
      {
        _brightness = value;
        // The clamp runs after the store, so 150 reads back as 100 and -250 as -100.
        ValidateValue(ref _brightness);
      }
    }

    public int Contrast
    {
      get
      {
        return _contrast;
      }
      set
      {
        _contrast = value;
        ValidateValue(ref _contrast);
      }
    }

    /// <summary>
    /// Gets a value indicating whether any value differs from 0.
    /// </summary>
    public bool HasValue
    {
      get
      {
        return _brightness != 0 || _contrast != 0;
      }
    }

    /// <summary>
    /// Writes both fields directly to zero, so HasValue becomes false.
    /// </summary>
    public void Init()
    {
      _brightness = 0;
      _contrast = 0;
    }

    /// <summary>
    /// Goes through the setters, so the values are clamped again; a null source leaves this
    /// instance unchanged.
    /// </summary>
    public void CopyFrom(BrightnessContrastAdjustment data)
    {
      if (data != null)
      {
        this.Brightness = data.Brightness;
        this.Contrast = data.Contrast;
      }
    }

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

    private int _brightness;
    private int _contrast;
  }
}
