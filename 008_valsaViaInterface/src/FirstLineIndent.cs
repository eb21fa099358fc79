/*
 * Settings objects for paragraph and baseline layout: first-line indentation, an irregular
 * baseline, line and paragraph spacing, and a wavy baseline. Each copies values through its
 * property setters, so the setters' floors and bounds also apply to copied data, and the
 * IDataSettings types build Clone on CopyFrom into a fresh instance. The setters replace a
 * negative indent, height, offset or paragraph spacing with zero, while the line spacing factor is
 * handed to ClampDouble.
 */
using System;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
/// <summary>
/// Class for defining first line indentation for all
/// paragraphs.
/// </summary>
  public class FirstLineIndent
  {
    /// <summary>
    /// Starts with zero indent and IncludeFirstParagraph true, the same values Reset writes.
    /// </summary>
    public FirstLineIndent()
    {
    }

    public void Reset()
    {
      _indent = 0.0;
      _includeFirstParagraph = true;
    }

    public void CopyFrom(FirstLineIndent data)
    {
      if (data != null) {
        Indent = data.Indent;
        IncludeFirstParagraph = data.IncludeFirstParagraph;
      }
    }

    /// <summary>
    /// Negative values become 0.0, so an indent of -5 is stored as 0 and HasIndentation is then
    /// false.
    /// </summary>
    public double Indent {
      get { return _indent; }
      set {
        _indent = value;
        if (_indent < 0.0)
          _indent = 0.0;
      }
    }

    public bool IncludeFirstParagraph {
      get { return _includeFirstParagraph; }
      set { _includeFirstParagraph = value; }
    }

    public bool HasIndentation {
      get { return _indent > 0.0; }
    }

    /// <summary>
    /// Null-tolerant form of HasIndentation for callers holding a possibly missing object.
    /// </summary>
    public static bool HasIndent(FirstLineIndent data)
    {
      return (data != null) && (data.Indent > 0.0);
    }

    private double _indent;
    private bool _includeFirstParagraph = true;
  }

/// <summary>
/// Class for defining an irregular baseline beneath text.
/// </summary>
  public class IrregularLineSettings : IDataSettings, ICloneable
  {
    public const double DefaultIrregularLineHeight = 0.0;

    /// <summary>
    /// Sets the values Reset restores: AutoHeight on, height DefaultIrregularLineHeight, no flips
    /// and zero offsets.
    /// </summary>
    public IrregularLineSettings()
    {
      AutoHeight = true;
      _height = DefaultIrregularLineHeight;
      _verticalFlip = false;
      _horizontalFlip = false;
      _offsetAtStartPoint = 0.0;
      _offsetAtEndPoint = 0.0;
    }

    /// <summary>
    /// Acts only when data is an IrregularLineSettings; other types and null leave this object
    /// unchanged.
    /// </summary>
    public void CopyFrom(IDataSettings data)
    {
      IrregularLineSettings settings = data as IrregularLineSettings;
      if (settings != null) {
        AutoHeight = settings.AutoHeight;
        Height = settings.Height;
        VerticalFlip = settings.VerticalFlip;
        HorizontalFlip = settings.HorizontalFlip;
        OffsetAtStartPoint = settings.OffsetAtStartPoint;
        OffsetAtEndPoint = settings.OffsetAtEndPoint;
      }
    }

    public void Reset()
    {
      _height = DefaultIrregularLineHeight;
      _verticalFlip = false;
      _horizontalFlip = false;
      _offsetAtStartPoint = 0.0;
      _offsetAtEndPoint = 0.0;
      AutoHeight = true;
    }

    public object Clone()
    {
      IrregularLineSettings settings = new IrregularLineSettings();
      settings.CopyFrom(this);
      return settings;
    }

    public bool AutoHeight {
      get { return _autoHeight; }
      set { _autoHeight = value; }
    }

    /// <summary>
    /// Negative heights become 0.0, and with the default also 0.0, a stored height is never below
    /// zero.
    /// </summary>
    public double Height {
      get { return _height; }
      set {
        _height = value;
        if (_height < 0.0)
          _height = 0.0;
      }
    }

    public bool VerticalFlip {
      get { return _verticalFlip; }
      set { _verticalFlip = value; }
    }

    public bool HorizontalFlip {
      get { return _horizontalFlip; }
      set { _horizontalFlip = value; }
    }

    /// <summary>
    /// Offsets at both ends are floored at 0.0 by their setters.
    /// </summary>
    public double OffsetAtStartPoint {
      get { return _offsetAtStartPoint; }
      set {
        _offsetAtStartPoint = value;
        if (_offsetAtStartPoint < 0.0)
          _offsetAtStartPoint = 0.0;
      }
    }

    public double OffsetAtEndPoint {
      get { return _offsetAtEndPoint; }
      set {
        _offsetAtEndPoint = value;
        if (_offsetAtEndPoint < 0.0)
          _offsetAtEndPoint = 0.0;
      }
    }
    private bool _autoHeight = true;
    private double _height;
    private bool _verticalFlip;
    private bool _horizontalFlip;
    private double _offsetAtStartPoint;
    private double _offsetAtEndPoint;
  }

/// <summary>
/// Class for defining line spacing.
/// </summary>
  public class LineSpacing
  {
    /// <summary>
    /// Defaults and bounds; the factor bounds are passed to ClampDouble by the LineSpacingFactor
    /// setter.
    /// </summary>
    public const double DefaultLineSpacing = 1.0;
    public const double MinLineSpacingFactor = 0.1;
    public const double MaxLineSpacingFactor = 1000.0;
    public const double DefaultParagraphSpacing = 0.0;
    public const double MinParagraphSpacing = 0.0;
    public const double DefaultAddParagraphSpacing = 8.0;

    public LineSpacing()
    {
    }

    public void CopyFrom(LineSpacing data)
    {
      if (data != null) {
        UseStandardLineSpacing = data.UseStandardLineSpacing;
        LineSpacingFactor = data.LineSpacingFactor;
        BeforeParagraphSpacing = data.BeforeParagraphSpacing;
        AfterParagraphSpacing = data.AfterParagraphSpacing;
      }
    }

    /// <summary>
    /// Runs through the setters, giving standard spacing with factor 1.0 and no space before or
    /// after paragraphs.
    /// </summary>
    public void Reset()
    {
      UseStandardLineSpacing = true;
      LineSpacingFactor = 1.0;
      BeforeParagraphSpacing = 0.0;
      AfterParagraphSpacing = 0.0;
    }

    public bool UseStandardLineSpacing {
      get { return _standardLineSpacing; }
      set { _standardLineSpacing = value; }
    }

    public double LineSpacingFactor {
      get { return _lineSpacingFactor; }
      set {
        _lineSpacingFactor = value;
        UtilValueRange.ClampDouble(ref _lineSpacingFactor, MinLineSpacingFactor, MaxLineSpacingFactor);
      }
    }

    public double BeforeParagraphSpacing {
      get { return _spacingBeforeParagraph; }
      set {
        _spacingBeforeParagraph = value;
        if (_spacingBeforeParagraph < 0.0)
          _spacingBeforeParagraph = 0.0;
      }
    }

    public double AfterParagraphSpacing {
      get { return _spacingAfterParagraph; }
      set {
        _spacingAfterParagraph = value;
        if (_spacingAfterParagraph < 0.0)
          _spacingAfterParagraph = 0.0;
      }
    }

    /// <summary>
    /// True for null, or when standard spacing is on and neither paragraph spacing is above zero.
    /// LineSpacingFactor takes no part, so a factor of 2.0 still counts as default while
    /// UseStandardLineSpacing is true.
    /// </summary>
    public static bool UseDefaultSetting(LineSpacing data)
    {
      return (data == null) || (data.UseStandardLineSpacing && (data.BeforeParagraphSpacing <= 0.0) && (data.AfterParagraphSpacing <= 0.0));
    }

    private double _spacingBeforeParagraph;
    private double _spacingAfterParagraph;

    private bool _standardLineSpacing = true;
    private double _lineSpacingFactor = LineSpacing.DefaultLineSpacing;
  }

/// <summary>
/// Class for defining a wavy baseline beneath text.
/// </summary>
  public class WavyLineSettings : IDataSettings, ICloneable
  {
    public const double DefaultWaveHeight = 20.0;
    public const int DefaultRidgeNumbers = 5;

    /// <summary>
    /// Starts with the wavy line off, a smooth cosine pattern, DefaultRidgeNumbers ridges and
    /// DefaultWaveHeight; the offsets keep their default of 0.0.
    /// </summary>
    public WavyLineSettings()
    {
      UseWavyLine = false;
      WavePattern = WavePatternType.CosineSmooth;
      Ridges = WavyLineSettings.DefaultRidgeNumbers;
      Height = DefaultWaveHeight;
      VerticalFlip = false;
    }

    /// <summary>
    /// Uses a direct cast, so a different IDataSettings type throws InvalidCastException, while
    /// null passes the cast and is ignored.
    /// </summary>
    public void CopyFrom(IDataSettings data)
    {
      WavyLineSettings settings = (WavyLineSettings)data;
      if (settings != null) {
        UseWavyLine = settings.UseWavyLine;
        WavePattern = settings.WavePattern;
        Ridges = settings.Ridges;
        Height = settings.Height;
        VerticalFlip = settings.VerticalFlip;
        OffsetAtStartPoint = settings.OffsetAtStartPoint;
        OffsetAtEndPoint = settings.OffsetAtEndPoint;
      }
    }

    public void Reset()
    {
      UseWavyLine = false;
      WavePattern = WavePatternType.CosineSmooth;
      Ridges = WavyLineSettings.DefaultRidgeNumbers;
      Height = DefaultWaveHeight;
      VerticalFlip = false;
      OffsetAtStartPoint = 0.0;
      OffsetAtEndPoint = 0.0;
    }

    public object Clone()
    {
      WavyLineSettings settings = new WavyLineSettings();
      settings.CopyFrom(this);
      return settings;
    }

    public bool UseWavyLine {
      get { return _useWavyLine; }
      set { _useWavyLine = value; }
    }

    /// <summary>
    /// Stored as given with no bound, unlike Height and the offsets.
    /// </summary>
    public int Ridges {
      get { return _ridges; }
      set { _ridges = value; }
    }

    public double Height {
      get { return _height; }
      set {
        _height = value;
        if (_height < 0.0)
          _height = 0.0;
      }
    }

    public WavePatternType WavePattern {
      get { return _wavePattern; }
      set { _wavePattern = value; }
    }

    public bool VerticalFlip {
      get { return _verticalFlip; }
      set { _verticalFlip = value; }
    }

    public double OffsetAtStartPoint {
      get { return _offsetAtStartPoint; }
      set {
        _offsetAtStartPoint = value;
        if (_offsetAtStartPoint < 0.0)
          _offsetAtStartPoint = 0.0;
      }
    }

    public double OffsetAtEndPoint {
      get { return _offsetAtEndPoint; }
      set {
        _offsetAtEndPoint = value;
        if (_offsetAtEndPoint < 0.0)
          _offsetAtEndPoint = 0.0;
      }
    }
    private bool _useWavyLine;
    private WavePatternType _wavePattern;
    private bool _verticalFlip;
    private double _offsetAtStartPoint;
    private double _offsetAtEndPoint;
    private int _ridges = DefaultRidgeNumbers;
    private double _height = DefaultWaveHeight;
  }
}
