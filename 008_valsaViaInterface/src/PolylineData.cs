using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace valsaVia.Interface {
  /// <summary>
  /// Ordered list of points. Enumeration yields them in insertion order.
  /// </summary>
  public class PolylineData : IEnumerable<PointF>
  {
    #region IEnumerable<PointF> Members

    public IEnumerator<PointF> GetEnumerator()
    {
      foreach (PointF pt in _vPoints)
      {
        yield return pt;
      }
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    #endregion

    public PolylineData()
    {
    }
    /// <summary>
    /// Constructs a polyline from an array of points.
    /// </summary>
    public PolylineData(double[,] vPoints)
    {
      // Null gives an empty polyline.
      if (vPoints == null)
        { return; }
      int i;
      // Each row is one point, with column 0 as x and column 1 as y. The array needs at least two
      // columns, and extra columns are ignored. Values are narrowed to float.
      int len = vPoints.GetLength(0);
      _vPoints.Capacity = len;
      for (i = 0; i < len; i++)
      {
        PointF pt = new PointF((float)vPoints[i, 0], (float)vPoints[i, 1]);
        _vPoints.Add(pt);
      }
    }
    /// <summary>
    /// Constructs a polyline from an array of points.
    /// </summary>
    public PolylineData(List<PointF> vPoints)
    {
      if (vPoints == null)
        { return; }
      // Points are copied, so later changes to the source list do not affect this polyline.
      foreach (PointF pt in vPoints)
      {
        _vPoints.Add(pt);
      }
    }
    /// <summary>
    /// Inserts a point in certain index. All the points with a greater index will be moved back by one slot.
    /// </summary>
    public void InsertPointAt(int index, PointF pt)
    {
      _vPoints.Insert(index, pt);
    }


    /// <summary>
    /// Adds a point to the end of the polyline.
    /// </summary>
    public void AppendPoint(PointF pt)
    {
      _vPoints.Add(pt);
    }
    /// <summary>
    /// Appends the data points from another data.
    /// </summary>
    public void AppendPoints(PolylineData data)
    {
      if (data != null)
      {
        foreach (PointF pt in data)
        {
          _vPoints.Add(pt);
        }
      }
    }
    /// <summary>
    /// Appens point from existed data.
    /// </summary>
    public void AppendPoints(PolylineData data, int nFrom, int nTo)
    {
      if (data == null)
        { return; }
      // A start outside the source, or an end before the start, adds nothing. An end past the last
      // point is cut to it: with 5 points, 3 to 10 adds points 3 and 4.
      if (nFrom < 0 || nFrom >= data.PointCount)
        { return; }
      if (nTo < nFrom)
        { return; }
      if (nTo >= data.PointCount)
      {
        nTo = data.PointCount - 1;
      }
      for (int i = nFrom; i <= nTo; i++)
      {
        _vPoints.Add(data[i]);
      }
    }
    /// <summary>
    /// Sets polyline starting point.
    /// </summary>
    public void SetStartPoint(PointF pt)
    {
      // Inserts before the current first point, so the count grows by one and no point is
      // replaced.
      _vPoints.Insert(0, pt);
    }


    public void Clear()
    {
      _vPoints.Clear();
    }

    /// <summary>
    /// Replaces the points with those of another polyline.
    /// </summary>
    public void CopyFrom(PolylineData data)
    {
      // Clears first, so a null argument leaves the polyline empty.
      _vPoints.Clear();
      if (data != null)
      {
        if (data.Points != null)
        {
          foreach (PointF pt in data.Points)
          {
            _vPoints.Add(pt);
          }
        }
      }
    }

    /// <summary>
    /// Gets a PointF type list containing all the points.
    /// </summary>
    public List<PointF> Points
    {
      get
      {
        // This is the live list, so changes made through it change the polyline.
        return _vPoints;
      }
    }

    /// <summary>
    /// number of points.
    /// </summary>
    public int PointCount
    {
      get
      {
        if (_vPoints != null)
        {
          return _vPoints.Count;
        }
        return 0;
      }
    }
    /// <summary>
    /// Gets the point by its index.
    /// </summary>
    public PointF this[int index]
    {
      get
      {
        return _vPoints[index];
      }
      set
      {
        _vPoints[index] = value;
      }
    }
    private List<PointF> _vPoints = new List<PointF>(); // A List containing all the points.
  }
}
