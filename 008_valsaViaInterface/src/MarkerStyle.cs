/*
 * Keeps an ordered list of BasicMarker entries with the same checked add, insert, remove and move
 * operations as a line style. The checked methods return false on bad indexes, while the indexer
 * throws as List<T> does. CopyFrom builds new BasicMarker objects, so Clone yields a style with no
 * shared markers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace valsaVia.Interface {
  public class MarkerStyle:IDataSettings, ICloneable, IEnumerable<BasicMarker>
  {
    public MarkerStyle()
    {
    _vItems = new List<BasicMarker>();
    }
    public bool AddItem(BasicMarker item)
    {
      bool ret = false;
      // Only null is refused, so the same marker object may be added more than once.
      if (item != null)
      {
        _vItems.Add(item);
        ret = true;
      }
      return ret;
    }
    public bool AddItemAt(BasicMarker item, int index)
    {
      bool ret = false;
      // Accepts indexes 0 to ItemCount, and the upper end appends.
      if (item != null && index >= 0 && index <= ItemCount)
      {
        _vItems.Insert(index, item);
        ret = true;
      }
      return ret;
    }
    public bool RemoveAt(int index)
    {
      bool ret = false;
      if (IsIndexValid(index))
      {
        _vItems.RemoveAt(index);
        ret = true;
      }
      return ret;

    }
    public bool MoveUpItem(int index)
    {
      bool ret = false;
      // Swaps with the previous entry; index 0, or any index past the end, returns false.
      if (index > 0 && index < ItemCount)
      {
        BasicMarker tmp = _vItems[index];
        _vItems[index] = _vItems[index - 1];
        _vItems[index - 1] = tmp;
        ret = true;
      }
      return ret;
    }

    public bool MoveDownItem(int index)
    {
      bool ret = false;
      // Swaps with the next entry; the last index has no successor and returns false.
      if (index >= 0 && index < ItemCount - 1)
      {
        BasicMarker tmp = _vItems[index];
        _vItems[index] = _vItems[index + 1];
        _vItems[index + 1] = tmp;
        ret = true;
      }
      return ret;
    }
    public void Clear()
    {
      _vItems.Clear();
    }
    /// <summary>
    /// Returns null instead of throwing on an out-of-range index.
    /// </summary>
    public BasicMarker GetItem(int index)
    {
      BasicMarker basicMarker = null;
      if (IsIndexValid(index))
      {
        basicMarker = _vItems[index];
      }
      return basicMarker;
    }
    /// <summary>
    /// Gets the number of items in this marker.
    /// </summary>
    public int ItemCount
    {
      get
      {
        return _vItems.Count;
      }
    }

    public BasicMarker this[int index]
    {
      get
      {
        return _vItems[index];
      }
      set
      {
        _vItems[index] = value;
      }
    }

    private bool IsIndexValid(int index)
    {
      return index >= 0 && index < ItemCount;
    }

    #region IDataSettings Members

    public void CopyFrom(IDataSettings data)
    {
      // Clearing comes before the type check, so a null or non-MarkerStyle argument leaves this
      // style empty.
      this.Clear();
      MarkerStyle markerStyle = data as MarkerStyle;
      if (markerStyle != null)
      {
        foreach (BasicMarker item in markerStyle)
        {
          BasicMarker basicMarker = null;
          if (item != null)
          {
            basicMarker = new BasicMarker();
            // Each copy goes through the Spacing setter, so spacing stays at or above
            // MinMarkerSpacing.
            basicMarker.CopyFrom(item);
          }
          _vItems.Add(basicMarker);
        }
      }
    }

    public void Reset()
    {
      Clear();
    }

    #endregion

    #region ICloneable Members

    public object Clone()
    {
      MarkerStyle data = new MarkerStyle();
      data.CopyFrom(this);
      return data;
    }

    #endregion
    #region IEnumerable<BasicMarker> Members

    public IEnumerator<BasicMarker> GetEnumerator()
    {
      foreach (BasicMarker marker in _vItems)
      {
        yield return marker;
      }
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion
    private List<BasicMarker> _vItems;
  }
}
