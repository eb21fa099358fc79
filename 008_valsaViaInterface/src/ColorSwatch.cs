/*
 * Names an RGB color and converts it to a SimpleColor or to a System.Drawing Color with full
 * opacity; no alpha is stored.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface {
  public class ColorSwatch {
    public ColorSwatch()
    {
    }
    /// <summary>
    /// A null source leaves the name empty and all channels at zero.
    /// </summary>
    public ColorSwatch(ColorSwatch data)
    {
      if(data != null) {
        _name = data.Name;
        _r = data.R;
        _g = data.G;
        _b = data.B;
      }
    }
    public ColorSwatch(string name, byte r, byte g, byte b)
    {
      _name = name;
      _r = r;
      _g = g;
      _b = b;
    }
    /// <summary>
    /// Splits a 0xRRGGBB value into channels, e.g. 0x336699 gives R 51, G 102, B 153; bits above
    /// the low 24 are dropped.
    /// </summary>
    public ColorSwatch(string name, uint hex)
    {
      _name = name;
      _r = (byte)((hex & 0xFF0000) >> 16);
      _g = (byte)((hex & 0x00FF00) >> 8);
      _b = (byte)((hex & 0x0000FF));
    }
    public void CopyFrom(ColorSwatch data)
    {
      if(data != null) {
        Name = data.Name;
        R = data.R;
        G = data.G;
        B = data.B;
      }
    }

    public void SetColor(byte r, byte g, byte b)
    {
      _r = r;
      _g = g;
      _b = b;
    }
    public void SetColor(Color cr)
    {
      _r = cr.R;
      _g = cr.G;
      _b = cr.B;
    }
    public SimpleColor GetColor()
    {
      return new SimpleColor(_r, _g, _b);
    }
    public Color GetDotNetColor()
    {
      return Color.FromArgb(_r, _g, _b);
    }

    public string Name {
      get { return _name; }
      set {
        _name = value;
      }
    }
    public byte R {
      get { return _r; }
      set {
        _r = value;
      }
    }
    public byte G {
      get { return _g; }
      set {
        _g = value;
      }
    }
    public byte B {
      get { return _b; }
      set {
        _b = value;
      }
    }

    string _name = string.Empty;
    byte _r;
    byte _g;
    byte _b;
  }
}
