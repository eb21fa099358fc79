using System;
using System.Collections.Generic;

using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Curve
{
  /// <summary>
  /// Class to generate points for lines with rounded corners.
  /// </summary>
  public class RoundCornerLines
  {
    #region Private Constants

    /// <summary>
    /// The allowable minimum steps in rendering an arc for high resolution.
    /// </summary>
    private const int MinStepsHighResolution = 10;

    /// <summary>
    /// The allowable minimum steps in rendering an arc for mid resolution.
    /// </summary>
    private const int MinStepsMidResolution = 5;
    
    /// <summary>
    /// The allowable minimum steps in rendering an arc for low resolution.
    /// </summary>
    private const int MinStepsLowResolution = 3;

    #endregion

    #region Private Fields

    /// <summary>
    /// The on-line generated points of high resolution for the paths.
    /// </summary>
    private List<PointF> _ptsHighResolution;

    /// <summary>
    /// The on-line generated points of mid resolution for the paths.
    /// </summary>
    private List<PointF> _ptsMidResolution;

    /// <summary>
    /// The on-line generated points of low resolution for the paths.
    /// </summary>
    private List<PointF> _ptsLowResolution;
    #endregion

    #region Public Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    public RoundCornerLines()
    {
      _ptsHighResolution = new List<PointF>();
      _ptsMidResolution = new List<PointF>();
      _ptsLowResolution = new List<PointF>();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Update the points for a path.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="roundCornerRadius"></param>
    /// <param name="closed">True to be a closed path; false not to be.</param>
    public void UpdatePoints(List<PointF> pts, double roundCornerRadius, bool closed = false)
    {
      // The three resolution lists are owned by this instance and handed out by reference, so
      // callers see them refilled by each update.
      UpdatePoints(pts, roundCornerRadius, _ptsHighResolution, _ptsMidResolution, _ptsLowResolution, closed);
    }

    #region For High resolution

    /// <summary>
    /// The data points for interpolation generated for high resolution.
    /// </summary>
    public List<PointF> HighResolutionPoints
    {
      get { return _ptsHighResolution; }
    }

    #endregion

    #endregion

    #region Public Properties

    #region For Mid resolution

    /// <summary>
    /// The data points for interpolation generated for mid resolution.
    /// </summary>
    public List<PointF> MidResolutionPoints
    {
      get { return _ptsMidResolution; }
    }

    #endregion

    #region For Low resolution

    /// <summary>
    /// The data points for interpolation generated for low resolution.
    /// </summary>
    public List<PointF> LowResolutionPoints
    {
      get { return _ptsLowResolution; }
    }

    #endregion

    #endregion

    #region Private Methods

    /// <summary>
    /// Update the points for a path.
    /// </summary>
    /// <param name="pts">For a closed path, the first three points must be of the same because we do apply interpolating round corner 
    /// between last and the first point.</param>
    /// <param name="roundCornerRadius"></param>
    /// <param name="ptsDestHighResolution">The pointer for high resolution.</param>
    /// <param name="ptsDestMidResolution">The pointer for mid resolution.</param>
    /// <param name="ptsDestLowResolution">The pointer for low resolution.</param>
    /// <param name="closed">True to be a closed path; false not to be.</param>
    private void UpdatePoints(List<PointF> pts, double roundCornerRadius,
      List<PointF> ptsDestHighResolution, List<PointF> ptsDestMidResolution, List<PointF> ptsDestLowResolution, bool closed = false)
    {
      // Null, two or fewer points, or a non-positive radius leave no corner to round; the input is
      // copied as is into all three lists, which are cleared first.
      if (pts == null || pts.Count <= 2 || roundCornerRadius <= 0.0)
      {
        AddPointsTo(pts, ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution);
        return;
      }
      PointF ptStartCorner, ptEndCorner;
      AddPointsTo(null, ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution);

      PointF firstPt = pts[0];
      PointF lastPt = pts[0];
      int index;
      int count = pts.Count;
      for (index = 1; index < count - 1; index++)
      {
        bool isFirstPoint = closed && index == 1;
        if (!isFirstPoint)
        {
          // In a closed path the first corner's leading point is skipped, because the closing
          // corner at pts[0] starts the path instead.
          AddPointTo(lastPt, ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution);
        }
        // Each corner is built from the previous arc's end point, not the raw vertex, so
        // consecutive arcs join by straight runs without backtracking.
        GenerateRoundCornerPoints(lastPt, pts[index], pts[index + 1], roundCornerRadius,
          ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution, out ptStartCorner, out ptEndCorner);
        if (isFirstPoint)
        {
          // The start of the first arc is kept so the final corner at pts[0] can end exactly where
          // the path began.
          firstPt = ptStartCorner;
        }
        // When no corner is made (collinear or coincident points) the out value stays at the middle
        // point, so the next corner starts there.
        lastPt = ptEndCorner;
      }
      // The rounding path clears the lists before appending, so repeated updates replace earlier
      // output.
      if (closed)
      {
        //Generate the round corner between the last point pts[count -1] and the first point pts[0]
        GenerateRoundCornerPoints(lastPt, pts[count - 1], pts[0], roundCornerRadius,
          ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution, out ptStartCorner, out ptEndCorner);
        lastPt = ptEndCorner;

        // This closing corner rounds pts[0] between the last arc and the first arc's start, so the
        // path ends on its first generated point.
        GenerateRoundCornerPoints(lastPt, pts[0], firstPt, roundCornerRadius,
          ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution, out ptStartCorner, out ptEndCorner);
      }
      else
      {
        // An open path ends exactly on its last input point, unrounded.
        PointF end = pts[count - 1];
        AddPointTo(end, ptsDestHighResolution, ptsDestMidResolution, ptsDestLowResolution);
      }
    }

    /// <summary>
    /// Generate round corner points for 3 points.
    /// </summary>
    /// <param name="ptStart"></param>
    /// <param name="ptMid"></param>
    /// <param name="ptEnd"></param>
    /// <param name="preferredRadius"></param>
    /// <param name="ptsDestHighResolution">The pointer for high resolution.</param>
    /// <param name="ptsDestMidResolution">The pointer for mid resolution.</param>
    /// <param name="ptsDestLowResolution">The pointer for low resolution.</param>
    /// <param name="ptStartCorner"></param>
    /// <param name="ptEndCorner"></param>
    /// <returns></returns>
    private bool GenerateRoundCornerPoints(PointF ptStart, PointF ptMid, PointF ptEnd, double preferredRadius,
      List<PointF> ptsDestHighResolution, List<PointF> ptsDestMidResolution, List<PointF> ptsDestLowResolution,
      out PointF ptStartCorner, out PointF ptEndCorner)
    {
      // Defaults keep the caller's chain moving when the corner is degenerate and no points are
      // added.
      bool success = false;
      ptStartCorner = ptStart;
      ptEndCorner = ptMid;
      // Null means the two lines are straight through or fold back on themselves; nothing is added
      // to any list then.
      RoundCornerData data = UtilRoundCorner.CalcRoundCorderFor2Line(ptMid, ptStart, ptEnd, preferredRadius);
      if (data != null)
      {
        // Only the high resolution arc supplies the corner end points, so all levels share the
        // straight runs derived from it.
        AddRoundCornerPointsTo(data, ResolutionLevel.High, ptsDestHighResolution, out ptStartCorner, out ptEndCorner);
        AddRoundCornerPointsTo(data, ResolutionLevel.Mid, ptsDestMidResolution);
        AddRoundCornerPointsTo(data, ResolutionLevel.Low, ptsDestLowResolution);
        success = true;
      }
      return success;
    }

    /// <summary>
    /// Add points to generate the curve represented by the rounded data.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="resolution"></param>
    /// <param name="ptsDest"></param>
    /// <param name="ptStartCorner"></param>
    /// <param name="ptEndCorner"></param>
    private void AddRoundCornerPointsTo(RoundCornerData data, ResolutionLevel resolution, List<PointF> ptsDest, out PointF ptStartCorner, out PointF ptEndCorner)
    {
      // Arc points run counter to the path when Reverse is set, so they are flipped before
      // appending to keep path order.
      int steps = DetermineInterpolationSteps(data.Radius, data.SweepAngle, resolution);
      List<PointF> pts = CirclePointsCalculator.GeneratePoints(
        data.Center.X, data.Center.Y, data.Radius, data.StartAngle, data.SweepAngle, steps);
      if (data.Reverse)
      {
        pts.Reverse();
      }
      ptsDest.AddRange(pts);
      // GeneratePoints with endpoints on always yields at least one point, so the fallback below
      // needs sweep or radius oddities to be reached.
      if (pts.Count > 0)
      {
        ptStartCorner = pts[0];
        ptEndCorner = pts[pts.Count - 1];
      }
      else
      {
        //Perhaps, the radius is too small.
        double angle = data.Reverse ? data.StartAngle + data.SweepAngle : data.StartAngle;
        double x = 0.0, y = 0.0;
        UtilGraphic.CalculatePointFrom(data.Center.X, data.Center.Y, data.Radius, angle, out x, out y);
        ptStartCorner = new PointF((float)x, (float)y);

        angle = data.Reverse ? data.StartAngle : data.StartAngle + data.SweepAngle;
        UtilGraphic.CalculatePointFrom(data.Center.X, data.Center.Y, data.Radius, angle, out x, out y);
        ptEndCorner = new PointF((float)x, (float)y);
      }
    }

    /// <summary>
    /// Add points to generate the curve represented by the rounded data.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="resolution"></param>
    /// <param name="ptsDest"></param>
    private void AddRoundCornerPointsTo(RoundCornerData data, ResolutionLevel resolution, List<PointF> ptsDest)
    {
      // Same arc as the high resolution version, only with fewer steps and no end points reported
      // back.
      int steps = DetermineInterpolationSteps(data.Radius, data.SweepAngle, resolution);
      List<PointF> pts = CirclePointsCalculator.GeneratePoints(
        data.Center.X, data.Center.Y, data.Radius, data.StartAngle, data.SweepAngle, steps);
      if (data.Reverse)
      {
        pts.Reverse();
      }
      ptsDest.AddRange(pts);
    }

    /// <summary>
    /// Determine the steps to distribute points on an arc.
    /// </summary>
    /// <param name="radius"></param>
    /// <param name="sweepAngle"></param>
    /// <param name="resolution"></param>
    /// <returns></returns>
    private int DetermineInterpolationSteps(double radius, double sweepAngle, ResolutionLevel resolution)
    {
      int steps;
      // This is the arc length: radius 10 and sweep 90 gives about 15.7.
      double circumference = Math.PI * 2.0 * radius * sweepAngle / 360.0;

      switch (resolution)
      {
        case ResolutionLevel.High:
          // High resolution uses about one step per unit of arc length, e.g. 15.7 gives 16, at
          // least 10.
          steps = (int)(circumference + 0.5); //No rounding down effect.
          if (steps < MinStepsHighResolution)
          {
            steps = MinStepsHighResolution;
          }
          break;
        case ResolutionLevel.Mid:
          // Mid resolution uses a step per 3 units, e.g. 15.7 gives 5, at least 5.
          steps = (int)(circumference / 3.0 + 0.5); //No rounding down effect.
          if (steps < MinStepsMidResolution)
          {
            steps = MinStepsMidResolution;
          }
          break;
        default:
          // Low and any other level use a step per 6 units, e.g. 15.7 gives 3, at least 3.
          steps = (int)(circumference / 6.0 + 0.5); //No rounding down effect.
          if (steps < MinStepsLowResolution)
          {
            steps = MinStepsLowResolution;
          }
          break;
      }
      return steps;
    }

    /// <summary>
    /// Add points to the destination list.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="ptsHighResolution"></param>
    /// <param name="ptsMidResolution"></param>
    /// <param name="ptsLowResolution"></param>
    private void AddPointsTo(List<PointF> pts, List<PointF> ptsHighResolution, List<PointF> ptsMidResolution, List<PointF> ptsLowResolution)
    {
      // Cleared first so a rejected input replaces, rather than extends, earlier output.
      ptsHighResolution.Clear();
      ptsMidResolution.Clear();
      ptsLowResolution.Clear();
      if (pts != null)
      {
        ptsHighResolution.AddRange(pts);
        ptsMidResolution.AddRange(pts);
        ptsLowResolution.AddRange(pts);
      }
    }

    /// <summary>
    /// Add the point to the destination list.
    /// </summary>
    /// <param name="pt"></param>
    /// <param name="ptsHighResolution"></param>
    /// <param name="ptsMidResolution"></param>
    /// <param name="ptsLowResolution"></param>
    /// <remarks>
    /// This method can be deprecated for performance. It exists to only improve code readability.
    /// </remarks>
    private void AddPointTo(PointF pt, List<PointF> ptsHighResolution, List<PointF> ptsMidResolution, List<PointF> ptsLowResolution)
    {
      ptsHighResolution.Add(pt);
      ptsMidResolution.Add(pt);
      ptsLowResolution.Add(pt);
    }
    #endregion Private Methods
  }
}
