/*
 * Holds the settings that decide what marker, if any, goes before a paragraph line.
 * BulletedListSettings describes a font symbol bullet with custom font settings and an image,
 * NumberedListSettings describes a number with prefix, appendix and starting value, and
 * TextListSettings owns one of each plus a TextListType that chooses between them. Numeric setters
 * pass values to UtilValueRange with the class constants as bounds, and CopyFrom goes through
 * those setters. Each class copies by writing into its own existing sub-objects instead of taking
 * the source's, and the static list helpers build fresh instances filled through CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace valsaVia.Interface
{
/// <summary>
/// Class for defining a symbol bullet to put before a paragraph line.
/// </summary>
public class BulletedListSettings
{
  /// <summary>
  /// Bounds handed to ClampDouble by the Spacing and VerticalPosAdjustment setters.
  /// </summary>
  public const double MinSpacing = 0.0;
  public const double MaxSpacing = 1000.0;
  public const double MinVerticalPosition = -1000.0;
  public const double MaxVerticalPosition = 1000.0;

  /// <summary>
  /// Starts as a symbol bullet with character 'l' in Wingdings at spacing 5 and size factor 100,
  /// under a new Guid; _verticalPosAdjustment is not set here and keeps its default of 0.0.
  /// </summary>
  public BulletedListSettings()
  {
    _id = Guid.NewGuid();
    _type = BulletType.Symbol;
    _font = "Wingdings";
    _symbol = 'l';
    _spacing = 5.0;
    _sizeFactor = 100.0;
    _customFontSettings = new CustomFontSettings();
    _bulletImage = new BasicImageData();
  }

  /// <summary>
  /// Copies every value through the properties, so the setters' bounds apply again, and fills the
  /// nested font settings and image in place through their own CopyFrom. The Id is copied too, so
  /// the copy carries the source's identity. A null source leaves this object unchanged.
  /// </summary>
  public void CopyFrom(BulletedListSettings data)
  {
    if (data != null) {
      BulletType = data.BulletType;
      SymbolFont = data.SymbolFont;
      SymbolChar = data.SymbolChar;
      Spacing = data.Spacing;
      VerticalPosAdjustment = data.VerticalPosAdjustment;
      SizeFactor = data.SizeFactor;
      CustomFontSettings.CopyFrom(data.CustomFontSettings);
      BulletImage.CopyFrom(data.BulletImage);
      Id = data.Id;
    }
  }

  /// <summary>
  /// Restores the constructor values, including a Symbol bullet type, but keeps the current Id; the
  /// nested objects are reset in place rather than replaced.
  /// </summary>
  public void Reset()
  {
    _type = BulletType.Symbol;
    _font = "Wingdings";
    _symbol = 'l';
    _spacing = 5.0;
    _verticalPosAdjustment = 0.0;
    _sizeFactor = 100.0;
    _customFontSettings.Reset();
    _bulletImage.Reset();
  }
  /// <summary>
  /// Writes the same values as Reset except the type becomes None, which makes HasBullet false
  /// while the symbol data stays ready for a later switch back.
  /// </summary>
  public void Clear()
  {
    _type = BulletType.None;
    _font = "Wingdings";
    _symbol = 'l';
    _spacing = 5.0;
    _verticalPosAdjustment = 0.0;
    _sizeFactor = 100.0;
    _customFontSettings.Reset();
    _bulletImage.Reset();
  }
  public Guid Id {
    get { return _id; }
    set { _id = value; }
  }

  public BulletType BulletType {
    get { return _type; }
    set { _type = value; }
  }

  public string SymbolFont {
    get { return _font; }
    set { _font = value; }
  }

  public char SymbolChar {
    get { return _symbol; }
    set { _symbol = value; }
  }

  /// <summary>
  /// One-character string built from SymbolChar, so 'l' gives "l".
  /// </summary>
  public string SymbolString {
    get { return new string(_symbol, 1); }
  }

  public bool HasBullet {
    get { return (_type != BulletType.None); }
  }

  public double Spacing {
    get { return _spacing; }
    set {
      _spacing = value;
      UtilValueRange.ClampDouble(ref _spacing, MinSpacing, MaxSpacing);
    }
  }

  public double VerticalPosAdjustment {
    get { return _verticalPosAdjustment; }
    set {
      _verticalPosAdjustment = value;
      UtilValueRange.ClampDouble(ref _verticalPosAdjustment, MinVerticalPosition, MaxVerticalPosition);
    }
  }

  public CustomFontSettings CustomFontSettings {
    get { return _customFontSettings; }
    set { _customFontSettings = value; }
  }

  public BasicImageData BulletImage {
    get { return _bulletImage; }
    set { _bulletImage = value; }
  }

  /// <summary>
  /// The setter passes the value to ClampDouble with bounds 10 and 1000.
  /// </summary>
  public double SizeFactor {
    get { return _sizeFactor; }
    set {
      _sizeFactor = value;
      UtilValueRange.ClampDouble(ref _sizeFactor, 10, 1000.0);
    }
  }

  /// <summary>
  /// Replaces the destination contents with new instances filled through CopyFrom, so no item
  /// object is shared between the lists. A null entry in the source yields a default item with its
  /// own new Guid, since CopyFrom ignores null. Nothing happens if either list is null.
  /// </summary>
  public static void CopyArray(List<BulletedListSettings> sourceItems, List<BulletedListSettings> destItems)
  {
    if(sourceItems != null && destItems != null) {
      destItems.Clear();
      destItems.Capacity = sourceItems.Count;
      foreach(BulletedListSettings sourceItem in sourceItems) {
        BulletedListSettings destItem = new BulletedListSettings();
        destItem.CopyFrom(sourceItem);
        destItems.Add(destItem);
      }
    }
  }
  /// <summary>
  /// Appends one new instance copied from sourceItem; the source object itself is not added.
  /// </summary>
  public static void AddCopyToArray(BulletedListSettings sourceItem, List<BulletedListSettings> destItems)
  {
    if(sourceItem != null && destItems != null) {
      BulletedListSettings destItem = new BulletedListSettings();
      destItem.CopyFrom(sourceItem);
      destItems.Add(destItem);
    }
  }
  /// <summary>
  /// Appends copies after the existing items, growing capacity first to the final count, e.g. 3
  /// existing plus 2 source items gives 5.
  /// </summary>
  public static void AddCopyToArray(List<BulletedListSettings> sourceItems, List<BulletedListSettings> destItems)
  {
    if(sourceItems != null && destItems != null) {
      destItems.Capacity = sourceItems.Count + destItems.Count;
      foreach(BulletedListSettings sourceItem in sourceItems) {
        BulletedListSettings destItem = new BulletedListSettings();
        destItem.CopyFrom(sourceItem);
        destItems.Add(destItem);
      }
    }
  }

  /// <summary>
  /// Starts as Guid.Empty but the constructor replaces it with a new Guid.
  /// </summary>
  private Guid _id = Guid.Empty;
  private BulletType _type;
  private string _font;               //given font name--could be a font not found
  private char _symbol;                    //symbol from font--lookup to display
                                      //if Wingdings "l" is bullet
  private double _spacing;
  private double _verticalPosAdjustment;
  private double _sizeFactor;
  private CustomFontSettings _customFontSettings;
  private BasicImageData _bulletImage;

}

/// <summary>
/// Class for defining a numbered element at the beginning of a paragraph line.
/// </summary>
  public class NumberedListSettings
  {
    /// <summary>
    /// Defaults and bounds used by Reset and by the StartingNumber, Spacing and
    /// VerticalPosAdjustment setters.
    /// </summary>
    public const string DefaultAppendix = ".";
    public const int DefaultStartingNumber = 1;
    public const int MinStartingNumber = 1;
    public const int MaxStartingNumber = 65536;
    public const double MinSpacing = 0.0;
    public const double MaxSpacing = 1000.0;
    public const double MinVerticalPosition = -1000.0;
    public const double MaxVerticalPosition = 1000.0;

    /// <summary>
    /// Only the Id and font settings are set here; prefix, appendix, starting number, spacing,
    /// vertical adjustment and size factor take their field initialisers, which match the values
    /// Reset writes.
    /// </summary>
    public NumberedListSettings()
    {
      _id = Guid.NewGuid();
      _customFontSettings = new CustomFontSettings();
    }

    /// <summary>
    /// Copies every value through the properties, including Id and StartingNumber, and fills the
    /// nested font settings in place; a null source changes nothing.
    /// </summary>
    public void CopyFrom(NumberedListSettings data)
    {
      if (data != null) {
        Id = data.Id;
        NumeralType = data.NumeralType;
        Prefix = data.Prefix;
        Appendix = data.Appendix;
        IsUpperCase = data.IsUpperCase;
        StartingNumber = data.StartingNumber;
        Spacing = data.Spacing;
        VerticalPosAdjustment = data.VerticalPosAdjustment;
        SizeFactor = data.SizeFactor;
        CustomFontSettings.CopyFrom(data.CustomFontSettings);
      }
    }

    /// <summary>
    /// Like CopyFrom but leaves StartingNumber as it is, so a numbering style can be taken over
    /// without moving where this list's count begins.
    /// </summary>
    public void CopyBaseDataFrom(NumberedListSettings data)
    {
      if (data != null) {
        Id = data.Id;
        NumeralType = data.NumeralType;
        Prefix = data.Prefix;
        Appendix = data.Appendix;
        IsUpperCase = data.IsUpperCase;
        Spacing = data.Spacing;
        VerticalPosAdjustment = data.VerticalPosAdjustment;
        SizeFactor = data.SizeFactor;
        CustomFontSettings.CopyFrom(data.CustomFontSettings);
      }
    }

    /// <summary>
    /// Restores NumeralType.Normal and DefaultAppendix along with the other defaults; the Id is
    /// kept.
    /// </summary>
    public void Reset()
    {
      _numeralType = NumeralType.Normal;
      _prefix = string.Empty;
      _appendix = DefaultAppendix;
      _isUpperCase = false;
      _startingNumber = DefaultStartingNumber;
      _customFontSettings.Reset();
      _spacing = 5.0;
      _verticalPosAdjustment = 0.0;
      _sizeFactor = 100.0;
    }

    /// <summary>
    /// Turns numbering off with NumeralType.None and also empties the appendix, whereas Reset
    /// restores DefaultAppendix.
    /// </summary>
    public void Clear()
    {
      _numeralType = NumeralType.None;
      _prefix = string.Empty;
      _appendix = string.Empty;
      _isUpperCase = false;
      _startingNumber = DefaultStartingNumber;
      _customFontSettings.Reset();
      _spacing = 5.0;
      _verticalPosAdjustment = 0.0;
      _sizeFactor = 100.0;
    }

    public Guid Id {
      get { return _id; }
      set { _id = value; }
    }

    public NumeralType NumeralType {
      get { return _numeralType; }
      set { _numeralType = value; }
    }

    public string Prefix {
      get { return _prefix; }
      set { _prefix = value; }
    }

    public string Appendix {
      get { return _appendix; }
      set { _appendix = value; }
    }

    public bool IsUpperCase {
      get { return _isUpperCase; }
      set { _isUpperCase = value; }
    }

    /// <summary>
    /// The setter passes the value to ClampInt with MinStartingNumber and MaxStartingNumber as
    /// bounds.
    /// </summary>
    public int StartingNumber {
      get { return _startingNumber; }
      set {
        _startingNumber = value;
        UtilValueRange.ClampInt(ref _startingNumber, MinStartingNumber, MaxStartingNumber);
      }
    }

    public CustomFontSettings CustomFontSettings {
      get { return _customFontSettings; }
      set { _customFontSettings = value; }
    }

    public double Spacing {
      get { return _spacing; }
      set {
        _spacing = value;
        UtilValueRange.ClampDouble(ref _spacing, MinSpacing, MaxSpacing);
      }
    }

    public double VerticalPosAdjustment {
      get { return _verticalPosAdjustment; }
      set {
        _verticalPosAdjustment = value;
        UtilValueRange.ClampDouble(ref _verticalPosAdjustment, MinVerticalPosition, MaxVerticalPosition);
      }
    }

    public double SizeFactor {
      get { return _sizeFactor; }
      set {
        _sizeFactor = value;
        UtilValueRange.ClampDouble(ref _sizeFactor, 10, 1000.0);
      }
    }

    /// <summary>
    /// Adds the list's starting number to index, using DefaultStartingNumber when data is null. For
    /// example index 2 with StartingNumber 5 gives 7, and index 0 with null data gives 1.
    /// </summary>
    public static int GetResultNumber(int index, NumberedListSettings data=null)
    {
      int startingNumber = (data == null) ? NumberedListSettings.DefaultStartingNumber : data.StartingNumber;

      return index + startingNumber;
    }

    /// <summary>
    /// Same replace-by-copy behaviour as the bullet version: each destination item is a new
    /// instance filled through CopyFrom, so it shares the source's Id but has its own font settings
    /// object.
    /// </summary>
    public static void CopyArray(List<NumberedListSettings> sourceItems, List<NumberedListSettings> destItems)
    {
      if(sourceItems != null && destItems != null) {
        destItems.Clear();
        destItems.Capacity = sourceItems.Count;
        foreach(NumberedListSettings sourceItem in sourceItems) {
          NumberedListSettings destItem = new NumberedListSettings();
          destItem.CopyFrom(sourceItem);
          destItems.Add(destItem);
        }
      }
    }
    public static void AddCopyToArray(NumberedListSettings sourceItem, List<NumberedListSettings> destItems)
    {
      if(sourceItem != null && destItems != null) {
        NumberedListSettings destItem = new NumberedListSettings();
        destItem.CopyFrom(sourceItem);
        destItems.Add(destItem);
      }
    }
    public static void AddCopyToArray(List<NumberedListSettings> sourceItems, List<NumberedListSettings> destItems)
    {
      if(sourceItems != null && destItems != null) {
        destItems.Capacity = sourceItems.Count + destItems.Count;
        foreach(NumberedListSettings sourceItem in sourceItems) {
          NumberedListSettings destItem = new NumberedListSettings();
          destItem.CopyFrom(sourceItem);
          destItems.Add(destItem);
        }
      }
    }

    private Guid _id = Guid.Empty;
    private NumeralType _numeralType;
    private string _prefix = string.Empty;
    private string _appendix = DefaultAppendix;
    private bool _isUpperCase;
    private int _startingNumber = DefaultStartingNumber;
    private CustomFontSettings _customFontSettings;
    private double _spacing = 5.0;
    private double _verticalPosAdjustment = 0.0;
    private double _sizeFactor = 100.0; //100% means a factor of 1.0
  }

/// <summary>
/// Class for selecting a bulleted or numbered text list
/// and holding the settings of both.
/// </summary>
  public class TextListSettings
  {
    /// <summary>
    /// Starts with no list selected while holding default bullet and number settings, so setting
    /// TextListType later finds both ready.
    /// </summary>
    public TextListSettings()
    {
      _type = TextListType.None;
      _bulletedList = new BulletedListSettings();
      _numberedList = new NumberedListSettings();
    }

    /// <summary>
    /// Copies the type and fills the existing bullet and number settings in place; both are copied
    /// whichever type is selected.
    /// </summary>
    public void CopyFrom(TextListSettings data)
    {
      if (data != null) {
        TextListType = data.TextListType;
        _bulletedList.CopyFrom(data.BulletedListSettings);
        _numberedList.CopyFrom(data.NumberedListSettings);
      }
    }

    /// <summary>
    /// Only turns the list off; the bullet and number settings keep their values.
    /// </summary>
    public void Reset()
    {
      _type = TextListType.None;
    }

    public TextListType TextListType {
      get { return _type; }
      set { _type = value; }
    }

    public BulletedListSettings BulletedListSettings {
      get { return _bulletedList; }
      set { _bulletedList = value; }
    }

    public NumberedListSettings NumberedListSettings {
      get { return _numberedList; }
      set { _numberedList = value; }
    }

    /// <summary>
    /// False for null data as well as for TextListType.None.
    /// </summary>
    public static bool HasTextList(TextListSettings data)
    {
      return (data != null) && (data.TextListType != TextListType.None);
    }

    private TextListType _type;
    private BulletedListSettings _bulletedList;
    private NumberedListSettings _numberedList;
  }
}
