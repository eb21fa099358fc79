/*
 * Holds glow options: an on flag, a color, and a blur level and thickness. The setters for blur
 * level and thickness pass the value to UtilValueRange.ClampInt with bounds 0 and 100.
 */
using System;
namespace valsaVia.Interface {
  public class GlowSettings : IDataSettings,ICloneable
  {
    private bool _useGlow = false;
    private SimpleColor _color = SimpleColor.FromRGB(Constants.DefaultGlowColor);
    private int _blur = 20;
    private int _thickness = 8;
    public GlowSettings()
    {
    }
    public bool UseGlow
    {
      get
      {
        return _useGlow;
      }
      set
      {
        _useGlow = value;
      }
    }
    public SimpleColor Color
    {
      get
      {
        return _color;
      }
      set
      {
        _color = value;
      }
    }
    public int BlurLevel
    {
      get
      {
        return _blur;
      }
      set
      {
        _blur = value;
        UtilValueRange.ClampInt(ref _blur, 0, 100);
      }
    }
    public int Thickness
    {
      get
      {
        return _thickness;
      }
      set
      {
        _thickness = value;
        UtilValueRange.ClampInt(ref _thickness, 0, 100);
      }
    }

    public void CopyFrom(IDataSettings data)
    {
      GlowSettings src = data as GlowSettings;
      if (src != null)
      {
        UseGlow = src.UseGlow;
        BlurLevel = src.BlurLevel;
        Thickness = src.Thickness;
        // Copies into the existing Color object instead of taking the source's, so the two
        // settings don't share a color instance after the copy.
        Color.CopyFrom(src.Color);
      }
    }
    public void Reset()
    {
      _useGlow = false;
      // Unlike CopyFrom, this replaces the color object, so a Color reference taken earlier no
      // longer reflects this instance.
      _color = SimpleColor.FromRGB(Constants.DefaultGlowColor);
      _blur = 20;
      _thickness = 8;
    }

    #region ICloneable Members

    public object Clone()
    {
      GlowSettings data = new GlowSettings();
      data.UseGlow = this.UseGlow;
      data.BlurLevel = this.BlurLevel;
      data.Thickness = this.Thickness;
      // Fills the new instance's own color, so the clone shares no color object with this one.
      data.Color.CopyFrom(this.Color);
      return data;
    }

    #endregion
  }
}
