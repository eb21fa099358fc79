using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using valsaVia.Utility;

using valsaVia.Interface;

namespace valsaVia.Curve
{
  public static class CosWave
  {
    #region Public Constants

    /// <summary>
    /// Low resolution segment number.
    /// </summary>
    public const int LowResolutionNum = 8;

    /// <summary>
    /// Mid resolution segment number.
    /// </summary>
    public const int MidResolutionNum = 32;

    /// <summary>
    /// High resolution segment number.
    /// </summary>
    public const int HighResolutionNum = 60;

    #endregion

    #region Private Static Fields

    /// <summary>
    /// The base seed points of the low resolution down hill.
    /// </summary>
    private static List<Point2D> _ptsLowResolutionDownHill;

    /// <summary>
    /// The base seed points of the mid resolution down hill.
    /// </summary>
    private static List<Point2D> _ptsMidResolutionDownHill;

    /// <summary>
    /// The base seed points of the high resolution down hill.
    /// </summary>
    private static List<Point2D> _ptsHighResolutionDownHill;

    /// <summary>
    /// The base seed points of the low resolution up hill.
    /// </summary>
    private static List<Point2D> _ptsLowResolutionUpHill;

    /// <summary>
    /// The base seed points of the mid resolution up hill.
    /// </summary>
    private static List<Point2D> _ptsMidResolutionUpHill;

    /// <summary>
    /// The base seed points of the high resolution up hill.
    /// </summary>
    private static List<Point2D> _ptsHighResolutionUpHill;
    
    #endregion

    #region Static Constructor

    /// <summary>
    /// Static constructor.
    /// </summary>
    static CosWave()
    {
      //Construct seed points for calculation.
      _ptsLowResolutionDownHill = new List<Point2D>();
      // Seed curves are built once and shared; callers only receive scaled copies, so the seeds
      // are never changed.
      GenerateDownHillPoints(_ptsLowResolutionDownHill, LowResolutionNum);
      _ptsMidResolutionDownHill = new List<Point2D>();
      GenerateDownHillPoints(_ptsMidResolutionDownHill, MidResolutionNum);
      _ptsHighResolutionDownHill = new List<Point2D>();
      GenerateDownHillPoints(_ptsHighResolutionDownHill, HighResolutionNum);

      _ptsLowResolutionUpHill = new List<Point2D>();
      GenerateUpHillPoints(_ptsLowResolutionUpHill, LowResolutionNum);
      _ptsMidResolutionUpHill = new List<Point2D>();
      GenerateUpHillPoints(_ptsMidResolutionUpHill, MidResolutionNum);
      _ptsHighResolutionUpHill = new List<Point2D>();
      GenerateUpHillPoints(_ptsHighResolutionUpHill, HighResolutionNum);
    }
    #endregion

    #region Public Static Methods

    /// <summary>
    /// Calculation the point alignments for a curve defined by unperfectly flip cos wave shape from (x0, y0) to (x1, y1). wavelength is number
    /// times a half wave lengths. It is set only to a half for now.
    /// </summary>
    /// <param name="ptFrom"></param>
    /// <param name="ptTo"></param>
    /// <param name="flipped"></param>
    /// <param name="ridges"></param>
    /// <param name="waveHeight"></param>
    /// <param name="resolutionLevel"></param>
    /// <returns></returns>
    public static List<PointF> GenerateCurve(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight, ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
    {
      List<PointF> pointsAll = new List<PointF>();

      double distOrig = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
      // A zero-length segment, no ridges or no height falls back to a two-point straight line.
      if (distOrig <= 0.0 || ridges <= 0 || waveHeight <= 0.0)
      {
        return ConstructStraightLine(ptFrom, ptTo);
      }
      // Each ridge adds a half wave, so 3 ridges make 2 wavelengths over the distance.
      double wavelength = (ridges + 1)/ 2.0;
      // E.g. distance 100 with 3 ridges gives waveWidth 50 and each half-wave curve 25 wide.
      double waveWidth = distOrig / wavelength;
      double waveWidthByCurve = waveWidth / 2.0;
      // Tiny widths or heights also fall back to a straight line.
      if (waveWidth <= 1e-06 || waveHeight <= 1e-06)
      {
        return ConstructStraightLine(ptFrom, ptTo);
      }

      List<Point2D> ptsWaveUpHill = GetWaveUpHillPoints(waveWidth, waveHeight, resolutionLevel);
      List<Point2D> ptsWaveDownHill = GetWaveDownHillPoints(waveWidth, waveHeight, resolutionLevel);

      double xOrg = ptFrom.X;
      double yOrg = ptFrom.Y;
      bool isDownHill = flipped;

      // The first curve starts at ptFrom, laid out along +X before the rotation below.
      List<Point2D> ptsWave = isDownHill ? ptsWaveUpHill : ptsWaveDownHill;
      AddWave(pointsAll, ptsWave, xOrg, yOrg);

      isDownHill = !isDownHill;
      for (int index = 0; index < ridges; index++)
      {
        // Each following curve starts where the previous one ended, one curve width further along.
        xOrg = ptFrom.X + (index + 1) * waveWidthByCurve;
        ptsWave = isDownHill ? ptsWaveUpHill : ptsWaveDownHill;
        // The first point of each later curve is dropped since it repeats the previous curve's
        // last point.
        AddWave(pointsAll, ptsWave, xOrg, yOrg, false);
        // Curves alternate so consecutive halves join into a continuous wave.
        isDownHill = !isDownHill;
      }

      //rotate to align ptFrom and ptTo
      double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
      // The wave is built horizontally from ptFrom and then rotated about ptFrom to point toward
      // ptTo.
      RotatePoints(pointsAll, ptFrom, angle);

      return pointsAll;
    }
    #endregion

    #region Private Static Methods

    /// <summary>
    /// Generate points for a cosine down hill line with unit wave length and the unit wave height (sinusoidal
    /// with total amplitute -2.0 to 2.0). The down hill direction and up hill direction are shown to be as follows:
    /// _______        ________
    ///        \      /
    ///         \    /   down hill
    ///          \  /
    ///           \/   up hill
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="totalSegments"></param>
    private static void GenerateDownHillPoints(List<Point2D> pts, int totalSegments)
    {
      if (pts == null || totalSegments <= 0)
      {
        return;
      }
      pts.Clear();
      // End points are set exactly rather than computed so joined curves meet without cosine
      // rounding error.
      pts.Add(new Point2D(0.0, 1.0));
      for (int index = 1; index < totalSegments; index++)
      {
        double xRatio = (double)index / (double)totalSegments;
        // Half a cosine period from 1 down to -1 over x in 0..1.
        double y = Math.Cos(xRatio * Math.PI);
        pts.Add(new Point2D(xRatio, y));
      }
      pts.Add(new Point2D(1.0, -1.0));
    }

    /// <summary>
    /// Generate points for a cosine up hill line with unit wave length and the unit wave height (sinusoidal
    /// with total amplitute -2.0 to 2.0). The down hill direction and up hill direction are shown to be as follows:
    /// _______        ________
    ///        \      /
    ///         \    /   down hill
    ///          \  /
    ///           \/   up hill
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="totalSegments"></param>
    private static void GenerateUpHillPoints(List<Point2D> pts, int totalSegments)
    {
      if (pts == null || totalSegments <= 0)
      {
        return;
      }
      pts.Clear();
      pts.Add(new Point2D(0.0, -1.0));
      for (int index = 1; index < totalSegments; index++)
      {
        double xRatio = (double)index / (double)totalSegments;
        // Cosine shifted by pi, rising from -1 to 1 over x in 0..1.
        double y = Math.Cos(xRatio * Math.PI + Math.PI);
        pts.Add(new Point2D(xRatio, y));
      }
      pts.Add(new Point2D(1.0, 1.0));
    }

    /// <summary>
    /// Generate the current up hill points specified by waveWidth (wave length) and waveHeight (half wave height).
    /// </summary>
    /// <param name="waveWidth"></param>
    /// <param name="waveHeight"></param>
    /// <returns></returns>
    private static List<Point2D> GetWaveUpHillPoints(double waveWidth, double waveHeight, ResolutionLevel resolution)
    {
      return ScaleWaveBasePoints(GetWaveUpHillBasePoints(resolution), waveWidth, waveHeight);
    }

    /// <summary>
    /// Generate the current down hill points specified by waveWidth (wave length) and waveHeight (half wave height).
    /// </summary>
    /// <param name="waveWidth"></param>
    /// <param name="waveHeight"></param>
    /// <param name="resolution"></param>
    /// <returns></returns>
    private static List<Point2D> GetWaveDownHillPoints(double waveWidth, double waveHeight, ResolutionLevel resolution)
    {
      return ScaleWaveBasePoints(GetWaveDownHillBasePoints(resolution), waveWidth, waveHeight);
    }

    /// <summary>
    /// Generate the current points based on base points with the specified scale given by waveWidth (wave length) and waveHeight (half wave height).
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="waveWidth"></param>
    /// <param name="waveHeight"></param>
    /// <returns></returns>
    private static List<Point2D> ScaleWaveBasePoints(List<Point2D> pts, double waveWidth, double waveHeight)
    {
      List<Point2D> ptsScaled = new List<Point2D>();
      if (pts == null)
      {
        return ptsScaled;
      }
      // Base points span x 0..1 and y -1..1, so this gives a curve half the wave width wide and
      // the wave height tall in total.
      double factorX = waveWidth / 2.0;
      double factorY = waveHeight / 2.0;
      // Capacity set up front because the point count is known.
      ptsScaled.Capacity = pts.Count;
      foreach (Point2D ptIn in pts)
      {
        double x = ptIn.X * factorX;
        double y = ptIn.Y * factorY;
        ptsScaled.Add(new Point2D(x, y));
      }
      return ptsScaled;
    }

    /// <summary>
    /// Return the base points for a down hill cosine wave.
    /// </summary>
    /// <param name="resolutionLevel"></param>
    /// <returns></returns>
    private static List<Point2D> GetWaveDownHillBasePoints(ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
    {
      List<Point2D> pts;
      switch (resolutionLevel)
      {
        case ResolutionLevel.Low:
          pts = _ptsLowResolutionDownHill;
          break;
        case ResolutionLevel.High:
          pts = _ptsHighResolutionDownHill;
          break;
        default:
          pts = _ptsMidResolutionDownHill;
          break;
      }
      return pts;
    }

    /// <summary>
    /// Return the base points for an up hill cosine wave.
    /// </summary>
    /// <param name="resolutionLevel"></param>
    /// <returns></returns>
    private static List<Point2D> GetWaveUpHillBasePoints(ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
    {
      List<Point2D> pts;
      switch (resolutionLevel)
      {
        case ResolutionLevel.Low:
          pts = _ptsLowResolutionUpHill;
          break;
        case ResolutionLevel.High:
          pts = _ptsHighResolutionUpHill;
          break;
        default:
          pts = _ptsMidResolutionUpHill;
          break;
      }
      return pts;
    }

    /// <summary>
    /// Generate the points for the cosine wave curve.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="ptsWave"></param>
    /// <param name="xOrg"></param>
    /// <param name="yOrg"></param>
    private static void AddWave(List<PointF> pts, List<Point2D> ptsWave, double xOrg, double yOrg, bool includeFirstPoint = true)
    {
      double x, y;
      // Tracks the first element of this wave, separate from the caller's includeFirstPoint
      // choice.
      bool includeFirstPt = true;
      foreach (Point2D ptIn in ptsWave)
      {
        if (includeFirstPt)
        {
          includeFirstPt = false;
          if (!includeFirstPoint)
          {
            continue;
          }
        }
        x = ptIn.X + xOrg;
        // Y is negated, so the seed's up and down are inverted in the output.
        y = -ptIn.Y + yOrg;
        pts.Add(new PointF((float)x, (float)y));
      }
    }

    /// <summary>
    /// Rotate the points from -X direction to the specified angle.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="ptOrg"></param>
    /// <param name="angle"></param>
    private static void RotatePoints(List<PointF> pts, PointF ptOrg, double angle)
    {
      SimpleTransformer simpleTrans = new SimpleTransformer(angle, ptOrg.X, ptOrg.Y);
      simpleTrans.TransformPoints(pts);
    }

    /// <summary>
    /// Generate the points of a straight line.
    /// </summary>
    /// <param name="ptFrom"></param>
    /// <param name="ptTo"></param>
    private static List<PointF> ConstructStraightLine(PointF ptFrom, PointF ptTo)
    {
      return new List<PointF>() { ptFrom, ptTo };
    }
    #endregion
  }
}
