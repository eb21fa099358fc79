/*
 * Keeps an ordered list of BasicLine pens, where index 0 is the top line and the last index is the
 * bottom line. The add, remove and move methods check their index and return a bool instead of
 * throwing. The indexer passes bad indexes on to List<T>, which throws
 * ArgumentOutOfRangeException. CopyFrom builds new BasicLine objects, so a copy or clone shares no
 * pens with its source.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
namespace valsaVia.Interface {
  public class LineStyle : IDataSettings, ICloneable, IEnumerable<BasicLine>
  {
    public LineStyle()
    {
    _items = new List<BasicLine>();
    }
    /// <summary>
    /// number of <see cref="BasicLine"/> items.
    /// </summary>
    public int ItemCount
    {
      get
      {
        return _items.Count;
      }
    }

    /// <summary>
    /// Gets whether or not the line style has data.
    /// </summary>
    public bool HasData
    {
      get
      {
        return _items.Count > 0;
      }
    }

    public BasicLine this[int index]
    {
      get
      {
        return _items[index];
      }
      set
      {
        _items[index] = value;
      }
    }
    public BasicLine TopLine
    {
      get
      {
        if (ItemCount >= 1)
        {
          return _items[0];
        }
        // Null here means the style has no lines.
        return null;
      }
      set
      {
        // On an empty list the setter appends, so the value becomes both the top and the bottom
        // line.
        if (ItemCount > 0)
        {
          _items[0] = value;
        }
        else
        {
          _items.Add(value);
        }
      }
    }

    public BasicLine BottomLine
    {
      get
      {
        int count = ItemCount;
        if (count >= 1)
        {
          return _items[count - 1];
        }
        return null;
      }
      set
      {
        int count = ItemCount;
        if (count > 0)
        {
          _items[count - 1] = value;
        }
        else
        {
          _items.Add(value);
        }
      }
    }

    public bool AddItem(BasicLine item)
    {
      bool ret = false;
      // Null items are refused here, although the indexer and the Top and Bottom setters can still
      // store null.
      if (item != null)
      {
        _items.Add(item);
        ret = true;
      }
      return ret;
    }

    public bool AddItemAt(BasicLine item, int index)
    {
      bool ret = false;
      // The index may equal ItemCount, which appends; with 2 items, indexes 0 to 2 are accepted.
      if (item != null && index >= 0 && index <= ItemCount)
      {
        _items.Insert(index, item);
        ret = true;
      }
      return ret;
    }

    public bool RemoveAt(int index)
    {
      bool ret = false;
      if (IsIndexValid(index))
      {
        _items.RemoveAt(index);
        ret = true;
      }
      return ret;

    }
    public bool MoveUpItem(int index)
    {
      bool ret = false;
      // Swaps with the previous entry: with items A, B, C, index 2 gives A, C, B. Index 0 has
      // nothing above it and returns false.
      if (index > 0 && index < ItemCount)
      {
        BasicLine tmp = _items[index];
        _items[index] = _items[index - 1];
        _items[index - 1] = tmp;
        ret = true;
      }
      return ret;
    }

    public bool MoveDownItem(int index)
    {
      bool ret = false;
      // The last item has no successor, so the upper bound is ItemCount - 1.
      if (index >= 0 && index < ItemCount - 1)
      {
        BasicLine tmp = _items[index];
        _items[index] = _items[index + 1];
        _items[index + 1] = tmp;
        ret = true;
      }
      return ret;
    }
    public void Clear()
    {
      _items.Clear();
    }
    public BasicLine GetBasicLine(int index)
    {
      BasicLine basicLine = null;
      if (IsIndexValid(index))
      {
        basicLine = _items[index];
      }
      return basicLine;
    }
    private bool IsIndexValid(int index)
    {
      return index >= 0 && index < ItemCount;
    }
    #region IDataSettings Members

    public void CopyFrom(IDataSettings data)
    {
      LineStyle lineStyleData = data as LineStyle;
      // The self check matters because Clear would empty the source before it is enumerated.
      if (lineStyleData != null && (object)lineStyleData != (object)this)
      {
        Clear();
        foreach (BasicLine item in lineStyleData)
        {
          BasicLine basicLine = null;
          // Null entries in the source stay null, so positions match.
          if (item != null)
          {
            basicLine = new BasicLine();
            basicLine.CopyFrom(item);
          }
          _items.Add(basicLine);
        }
      }
    }

    public void Reset()
    {
      Clear();
    }

    #endregion
    /// <summary>
    /// Construct a basic stype for User, which can only contain one pen.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
    public static LineStyle ConstructDefaultStyle()
    {
      // The one pen carries BasicLine's constructor defaults: thickness 1 and a Solid dash.
      LineStyle ret = new LineStyle();
      BasicLine pen = new BasicLine();
      ret.AddItem(pen);
      return ret;
    }

    #region ICloneable Members

    public object Clone()
    {
      LineStyle data = new LineStyle();
      data.CopyFrom(this);
      return data;
    }

    #endregion
    #region IEnumerable<BasicLine> Members

    public IEnumerator<BasicLine> GetEnumerator()
    {
      // Iterates the live list, so adding or removing items during enumeration makes List<T>
      // throw.
      foreach (BasicLine line in _items)
      {
        yield return line;
      }
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion
    private List<BasicLine> _items;
  }
}
