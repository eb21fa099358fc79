/*
 * Builds sine-shaped polylines between two points. The static constructor precomputes a unit
 * half-sine hump above the axis at each of three sample counts, plus its mirror below the axis.
 * Each request picks one pair, scales copies so that one hump spans one ridge length, and appends
 * the humps end to end along a horizontal run from ptFrom, with shared joint points. GenerateCurve
 * alternates the hump side on each ridge, while GenerateHalfCurve keeps every hump on one side.
 * The finished list then goes to SimpleTransformer with ptFrom and the angle of ptFrom→ptTo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Curve
{
    public static class SineWave
    {
        #region field

        //Resolution = 8
        public const int LowResolutionNum = 8;

        //Resolution = 32
        public const int MidResolutionNum = 32;

        //Resolution = 60
        public const int HighResolutionNum = 60;

        /// <summary>
        /// Cached unit humps, filled once by the static constructor and only read afterwards;
        /// callers work on scaled copies, never on these lists.
        /// </summary>
        static List<Point2D> _ptsLowResolutionUpside = null;

        static List<Point2D> _ptsMidResolutionUpside = null;

        static List<Point2D> _ptsHighResolutionUpside = null;

        /// <summary>
        /// Mirrors of the upside caches: the same x values with y running from 0 down to -1 and
        /// back.
        /// </summary>
        static List<Point2D> _ptsLowResolutionDownside = null;

        static List<Point2D> _ptsMidResolutionDownside = null;

        static List<Point2D> _ptsHighResolutionDownside = null;

        #endregion

        #region constructor

        /// <summary>
        /// Runs before first use, so each cache already holds resolution + 1 points when a curve is
        /// requested; the low-resolution lists, for example, hold 9.
        /// </summary>
        static SineWave()
        {
            _ptsLowResolutionUpside = new List<Point2D>();
            GenerateUpsidePoints(_ptsLowResolutionUpside, LowResolutionNum);

            _ptsMidResolutionUpside = new List<Point2D>();
            GenerateUpsidePoints(_ptsMidResolutionUpside, MidResolutionNum);

            _ptsHighResolutionUpside = new List<Point2D>();
            GenerateUpsidePoints(_ptsHighResolutionUpside, HighResolutionNum);


            _ptsLowResolutionDownside = new List<Point2D>();
            GenerateDownsidePoints(_ptsLowResolutionDownside, LowResolutionNum);

            _ptsMidResolutionDownside = new List<Point2D>();
            GenerateDownsidePoints(_ptsMidResolutionDownside, MidResolutionNum);

            _ptsHighResolutionDownside = new List<Point2D>();
            GenerateDownsidePoints(_ptsHighResolutionDownside, HighResolutionNum);
        }

        #endregion

        #region public function

        public static List<PointF> GenerateCurve(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight, ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
        {
            List<PointF> pts = new List<PointF>();

            double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            // Zero distance, no ridges or a non-positive height cannot be split into humps, so
            // only the two end points come back.
            if (dist <= 0 || ridges <= 0 || waveHeight <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            // Each ridge takes an equal share of the distance, and a scaled hump is waveWidth / 2
            // wide, so one hump spans exactly one ridge: dist 100 with 4 ridges gives lengthRidge
            // 25 and waveWidth 50.
            double lengthRidge = dist / ridges;
            double waveWidth = lengthRidge * 2;
            // Catches humps too narrow to draw when a very short line is split into many ridges.
            if (waveWidth <= 1e-06 || waveHeight <= 1e-06)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            List<Point2D> ptsWaveUpsideBase = GetWaveUpsidePoints(waveWidth, waveHeight, resolutionLevel);
            List<Point2D> ptsWaveDownsideBase = GetWaveDownsidePoints(waveWidth, waveHeight, resolutionLevel);
            double x = ptFrom.X;
            double y = ptFrom.Y;

            // A true flag selects the upside list; flipped starts on the other side.
            bool bForwardDownside = !flipped;
            for (int i = 0; i < ridges; i++)
            {
                // Only the first hump keeps its start point, because each later start equals the
                // previous hump's end; Mid (32) with 4 ridges gives 4 * 32 + 1 = 129 points.
                bool bFirstFlag = (i == 0);

                // x is computed from ptFrom.X on each pass rather than accumulated, and y never
                // changes, so every hump sits on one horizontal base line before rotation.
                x = ptFrom.X + i * lengthRidge;

                //Update XY
                List<Point2D> ptsWave = (bForwardDownside ? ptsWaveUpsideBase : ptsWaveDownsideBase);
                AddWave(pts, ptsWave, x, y, bFirstFlag);
                // Toggling after each hump makes neighbouring ridges bulge to opposite sides, so
                // two ridges form one full sine period.
                bForwardDownside = !bForwardDownside;
            }//for i

            //Rotate
            double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
            // The list is rotated in place about ptFrom, and that same list is returned.
            RotatePoints(pts, ptFrom, angle);

            return pts;
        }

        /// <summary>
        /// Same layout as GenerateCurve, but the side flag is never toggled, so every ridge uses
        /// the same hump and the result is a row of arches.
        /// </summary>
        public static List<PointF> GenerateHalfCurve(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight, ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
        {
            List<PointF> pts = new List<PointF>();

            double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            if (dist <= 0 || ridges <= 0 || waveHeight <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            double lengthRidge = dist / ridges;
            double waveWidth = lengthRidge * 2;
            if (waveWidth <= 1e-06 || waveHeight <= 1e-06)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            List<Point2D> ptsWaveUpsideBase = GetWaveUpsidePoints(waveWidth, waveHeight, resolutionLevel);
            List<Point2D> ptsWaveDownsideBase = GetWaveDownsidePoints(waveWidth, waveHeight, resolutionLevel);
            double x = ptFrom.X;
            double y = ptFrom.Y;

            bool bForwardDownside = !flipped;
            for (int i = 0; i < ridges; i++)
            {
                bool bFirstFlag = (i == 0);

                x = ptFrom.X + i * lengthRidge;

                //Update XY
                List<Point2D> ptsWave = (bForwardDownside ? ptsWaveUpsideBase : ptsWaveDownsideBase);

                AddWave(pts, ptsWave, x, y, bFirstFlag);
            }//for i

            //Rotate
            double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
            RotatePoints(pts, ptFrom, angle);

            return pts;
        }

        #endregion

        #region private function

        /// <summary>
        /// Fills pts with totalSegments + 1 samples of sin(t·π) for t from 0 to 1, a hump from
        /// (0,0) through (0.5,1) to (1,0); with 8 segments t steps by 0.125. A null list or a
        /// non-positive count leaves pts untouched.
        /// </summary>
        static void GenerateUpsidePoints(List<Point2D> pts, int totalSegments)
        {
            if (pts == null || totalSegments <= 0)
            {
                return;
            }

            pts.Clear();
            pts.Add(new Point2D(0, 0));

            double dbTemp, dbSin;
            for (int i = 1; i < totalSegments; ++i)
            {
                dbTemp = (double)i / totalSegments;
                dbSin = Math.Sin(dbTemp * Math.PI);

                //Add point
                pts.Add(new Point2D(dbTemp, dbSin));
            }//for i


            // The end point is added exactly because Math.Sin(Math.PI) is not exactly zero in
            // floating point, and this keeps every hump ending on the axis.
            pts.Add(new Point2D(1, 0));
        }

        static void GenerateDownsidePoints(List<Point2D> pts, int totalSegments)
        {
            if (pts == null || totalSegments <= 0)
            {
                return;
            }

            pts.Clear();
            pts.Add(new Point2D(0, 0));

            double dbTemp, dbSin;
            for (int i = 1; i < totalSegments; ++i)
            {
                dbTemp = (double)i / totalSegments;
                // Adding π negates the sine, so this hump is the upside one mirrored below the
                // axis: t = 0.5 gives -1.
                dbSin = Math.Sin(dbTemp * Math.PI + Math.PI);

                //Add point
                pts.Add(new Point2D(dbTemp, dbSin));
            }//for i


            pts.Add(new Point2D(1, 0));
        }

        static List<Point2D> GetWaveUpsidePoints(double waveWidth, double waveHeight, ResolutionLevel resolution)
        {
            List<Point2D> pts = GetWaveUpsideBasePoints(resolution);
            return ScaleWaveBasePoints(pts, waveWidth, waveHeight);
        }

        static List<Point2D> GetWaveDownsidePoints(double waveWidth, double waveHeight, ResolutionLevel resolution)
        {
            List<Point2D> pts = GetWaveDownsideBasePoints(resolution);
            return ScaleWaveBasePoints(pts, waveWidth, waveHeight);
        }

        /// <summary>
        /// Returns a new list, so the cached base points stay unscaled. x is multiplied by
        /// waveWidth / 2 and y by waveHeight / 2, so opposite humps together span waveHeight from
        /// crest to trough; waveWidth 50 and height 10 turn (0.5, 1) into (12.5, 5).
        /// </summary>
        static List<Point2D> ScaleWaveBasePoints(List<Point2D> pts, double waveWidth, double waveHeight)
        {
            List<Point2D> newPts = new List<Point2D>();
            if (pts == null)
            {
                return newPts;
            }

            double sx = waveWidth / 2;
            double sy = waveHeight / 2;
            newPts.Capacity = pts.Count;

            double newX, newY;
            foreach (Point2D pt in pts)
            {
                newX = pt.X * sx;
                newY = pt.Y * sy;
                newPts.Add(new Point2D(newX, newY));
            }//foreach

            return newPts;
        }

        static List<Point2D> GetWaveUpsideBasePoints(ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
        {
            List<Point2D> pts;
            switch (resolutionLevel)
            {
                case ResolutionLevel.Low:
                    pts = _ptsLowResolutionUpside;
                    break;
                case ResolutionLevel.High:
                    pts = _ptsHighResolutionUpside;
                    break;
                // Any value other than Low or High, including an undefined enum value, uses the
                // mid-resolution cache.
                case ResolutionLevel.Mid:
                default:
                    pts = _ptsMidResolutionUpside;
                    break;
            }

            return pts;
        }

        static List<Point2D> GetWaveDownsideBasePoints(ResolutionLevel resolutionLevel = ResolutionLevel.Mid)
        {
            List<Point2D> pts;
            switch (resolutionLevel)
            {
                case ResolutionLevel.Low:
                    pts = _ptsLowResolutionDownside;
                    break;
                case ResolutionLevel.High:
                    pts = _ptsHighResolutionDownside;
                    break;
                case ResolutionLevel.Mid:
                default:
                    pts = _ptsMidResolutionDownside;
                    break;
            }

            return pts;
        }

        /// <summary>
        /// Offsets each hump point by (xOrg, yOrg) and appends it; when includeFirstPoint is false,
        /// the hump's first point is dropped to avoid a duplicate at the joint.
        /// </summary>
        static void AddWave(List<PointF> pts, List<Point2D> ptsWave, double xOrg, double yOrg, bool includeFirstPoint = true)
        {
            double dx, dy;
            bool bFirstPoint = true;
            foreach (Point2D pt in ptsWave)
            {
                if (bFirstPoint)
                {
                    bFirstPoint = false;
                    if (!includeFirstPoint)
                    {
                        continue;
                    }
                }//if

                dx = (pt.X + xOrg);
                // Y is negated, so the positive upside values land at smaller y than the base
                // line, which is above it in a y-down drawing space.
                dy = (-pt.Y + yOrg);
                pts.Add(new PointF((float)dx, (float)dy));
            }//foreach
        }

        static void RotatePoints(List<PointF> pts, PointF ptOrg, double angle)
        {
            SimpleTransformer tf = new SimpleTransformer(angle, ptOrg.X, ptOrg.Y);
            tf.TransformPoints(pts);
        }

        static List<PointF> ConstructStraightLine(PointF ptFrom, PointF ptTo)
        {
            List<PointF> pts = new List<PointF>() { ptFrom, ptTo };
            return pts;
        }

        #endregion

    }
}
