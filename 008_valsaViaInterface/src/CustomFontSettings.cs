/*
 * Holds the font name, style and color used when UseCustomSettings is on; with no constructor, the
 * field initialisers give the starting values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
/// <summary>
/// Class for defining custom font settings used in bulleted list
/// and other data.
/// </summary>
  public class CustomFontSettings : IDataSettings, ICloneable
  {
    public bool UseCustomSettings {
      get { return _useCustomSettings; }
      set { _useCustomSettings = value; }
    }

    public SimpleColor Color {
      get { return _cr; }
      set { _cr = value; }
    }

    public FontStyle FontStyle {
      get { return _style; }
      set { _style = value; }
    }

    public string FontName {
      get { return _fontName; }
      set { _fontName = value;}
    }

    /// <summary>
    /// Accepts any IDataSettings but acts only on a CustomFontSettings; the color is copied into
    /// this object's own SimpleColor instead of taking the source's instance.
    /// </summary>
    public void CopyFrom(IDataSettings data)
    {
      CustomFontSettings cfs = data as CustomFontSettings;
      if (cfs != null) {
        UseCustomSettings = cfs.UseCustomSettings;
        FontName = cfs.FontName;
        FontStyle = cfs.FontStyle;
        Color.CopyFrom(cfs.Color);
      }
    }

    /// <summary>
    /// Returns to the initialiser values, with the color set to Constants.DefaultForegroundColor.
    /// </summary>
    public void Reset()
    {
      UseCustomSettings = false;
      FontName = string.Empty;
      FontStyle = FontStyle.Regular;
      Color.SetColor(Constants.DefaultForegroundColor);
    }

    public object Clone()
    {
      CustomFontSettings clone = new CustomFontSettings();
      clone.CopyFrom(this);
      return clone;
    }

    private bool _useCustomSettings; //use custom or get from text tags
    private string _fontName = string.Empty;
    private SimpleColor _cr = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
    private FontStyle _style = FontStyle.Regular;
  }
}
