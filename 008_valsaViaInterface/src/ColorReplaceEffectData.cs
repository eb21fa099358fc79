/*
 * Keeps an ordered list of color pairs, each mapping an original color to a new one, together with
 * a color matching tolerance. ColorReplacementSettings owns the list and deep-copies items through
 * the ColorReplacementItem copy constructor, while Items hands out the live list itself. Equals
 * compares two settings by tolerance, item count and the colors at each index in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface {
public class ColorReplacementSettings
{
  public const int DefaultTolerance = 10;
  public const int MinTolerance = 0;
  public const int MaxTolerance = 50;

  public ColorReplacementSettings()
  {
   _items = new List<ColorReplacementItem>();
  }

  public ColorReplacementSettings(ColorReplacementSettings data)
  {
    _items = new List<ColorReplacementItem>();
    CopyFrom(data);
  }

  /// <summary>
  /// Takes the tolerance through its bounding setter, then empties this list and adds a new item
  /// per source item, so the two lists share no item objects; a null source leaves everything
  /// unchanged.
  /// </summary>
  public void CopyFrom(ColorReplacementSettings data)
  {
    if (data == null)
      return;

    ColorMatchingTolerance = data.ColorMatchingTolerance;

    _items.Clear();
    foreach (ColorReplacementItem item in data.Items) {
      ColorReplacementItem newItem = new ColorReplacementItem(item);
      _items.Add(newItem);
    }
  }

  /// <summary>
  /// Restores DefaultTolerance and empties the list, whereas ClearAll empties the list but keeps
  /// the tolerance.
  /// </summary>
  public void Reset()
  {
    _colorMatchingTolerance = DefaultTolerance;
    _items.Clear();
  }

  public void ClearAll()
  {
    _items.Clear();
  }
  /// <summary>
  /// Stores the given item itself, not a copy, so later changes to it show in this list; null is
  /// refused with false.
  /// </summary>
  public bool Add(ColorReplacementItem item)
  {
    bool success = false;
    if (item != null) {
      _items.Add(item);
      success = true;
    }
    return success;
  }
  /// <summary>
  /// Copies both colors into a new item and returns true in every case.
  /// </summary>
  public bool Add(SimpleColor originalColor, SimpleColor newColor)
  {
    ColorReplacementItem item = new ColorReplacementItem();
    item.OriginalColor.CopyFrom(originalColor);
    item.NewColor.CopyFrom(newColor);
    _items.Add(item);
    return true;
  }

  /// <summary>
  /// Returns false without change when index is outside 0 to Count - 1.
  /// </summary>
  public bool DeleteItem(int index)
  {
    bool success = false;
    if (IsIndexValid(index)) {
      _items.RemoveAt(index);
      success = true;
    }
    return success;
  }

  public List<ColorReplacementItem> Items {
    get { return _items; }
  }

  public int ColorMatchingTolerance {
    get { return _colorMatchingTolerance; }
    set {
      _colorMatchingTolerance = value;
      UtilValueRange.ClampInt(ref _colorMatchingTolerance, MinTolerance, MaxTolerance);
    }
  }

  public bool HasData {
    get { return _items.Count > 0; }
  }

  public int Count {
    get { return _items.Count; }
  }

  private bool IsIndexValid(int index)
  {
    return (index >= 0) && (index < Count);
  }
  /// <summary>
  /// Null equals only null, and the same instance is equal at once. Otherwise items are matched by
  /// position, so the same pairs in a different order compare unequal.
  /// </summary>
  public static bool Equals(ColorReplacementSettings obj1, ColorReplacementSettings obj2)
  {
    if (obj1 == null) {
      return (obj2 == null);
    }
    else if (obj2 == null) {
      return (obj1 == null);
    }
    else if (object.ReferenceEquals(obj1, obj2)) {
      return true;
    }

    if(obj1.ColorMatchingTolerance != obj2.ColorMatchingTolerance)
      return false;

    if(obj1.Count != obj2.Count)
      return false;

    for(int k = 0; k < obj1.Count; k++) {
      SimpleColor color1 = obj1.Items[k].OriginalColor;
      SimpleColor color2 = obj2.Items[k].OriginalColor;
      if(color1 == null && color2 != null || color1 != null && color2 == null || !color1.Equals(color2))
        return false;

      SimpleColor newColor1 = obj1.Items[k].NewColor;
      SimpleColor newColor2 = obj2.Items[k].NewColor;
      if(newColor1 == null && newColor2 != null || color1 != null && newColor2 == null || !newColor1.Equals(newColor2))
        return false;
    }

    return true;
  }

  private int _colorMatchingTolerance = DefaultTolerance;
  List<ColorReplacementItem> _items;
}

/// <summary>
/// Both constructors create the two colors, so the copy constructor and CopyFrom write into
/// existing SimpleColor objects.
/// </summary>
public class ColorReplacementItem
{
  public ColorReplacementItem()
  {
    OriginalColor = new SimpleColor();
    NewColor = new SimpleColor();
  }
  public ColorReplacementItem(ColorReplacementItem item)
  {
    OriginalColor = new SimpleColor();
    NewColor = new SimpleColor();
    if (item != null) {
      OriginalColor.CopyFrom(item.OriginalColor);
      NewColor.CopyFrom(item.NewColor);
    }
  }

  public SimpleColor OriginalColor { set; get; }
  public SimpleColor NewColor { set; get; }

  public void CopyFrom(ColorReplacementItem data)
  {
    if(data != null) {
      OriginalColor.CopyFrom(data.OriginalColor);
      NewColor.CopyFrom(data.NewColor);
    }
  }

  /// <summary>
  /// Ready-made pair that replaces black with white.
  /// </summary>
  public static ColorReplacementItem ConstructDefaultReplacement()
  {
    ColorReplacementItem item = new ColorReplacementItem();
    item.OriginalColor.SetBaseColor(Color.Black);
    item.NewColor.SetBaseColor(Color.White);
    return item;
  }
}
} //end namespace
