using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Curve;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Curve
{
    /// <summary>
    /// The point lists that Render's WavyLineManager and RoundCornersManager draw, checked against
    /// values worked out by hand for a line from (0,0) to (100,0) with a wave height of 20.
    /// </summary>
    public class CurvePointsTests
    {
        private const float Tolerance = 0.01f;

        private static void AssertPoint(float x, float y, PointF pt)
        {
            Assert.True(Math.Abs(pt.X - x) < Tolerance && Math.Abs(pt.Y - y) < Tolerance,
                string.Format("expected ({0}, {1}), got ({2}, {3})", x, y, pt.X, pt.Y));
        }

        [Fact]
        public void SineWave_RidgesAlternateAtHalfTheHeightAndEndOnTheEndPoint()
        {
            // 4 ridges of 25 each; Low resolution samples each half sine with 8 segments, the
            // shared point between ridges is kept once: 9 + 3 * 8 points.
            List<PointF> pts = SineWave.GenerateCurve(new PointF(0, 0), new PointF(100, 0), false, 4, 20, ResolutionLevel.Low);

            Assert.Equal(33, pts.Count);
            AssertPoint(0, 0, pts[0]);
            AssertPoint(12.5f, -10, pts[4]);   // first ridge peaks above the line (screen y up)
            AssertPoint(25, 0, pts[8]);
            AssertPoint(37.5f, 10, pts[12]);   // second ridge below
            AssertPoint(100, 0, pts[32]);
        }

        [Fact]
        public void SineWave_IsTurnedOntoTheLineAndReachesItsEnd()
        {
            // The line points down (90 degrees): the wave is laid along x and turned about ptFrom.
            List<PointF> pts = SineWave.GenerateCurve(new PointF(10, 10), new PointF(10, 110), false, 4, 20, ResolutionLevel.High);

            Assert.Equal(1 + 4 * 60, pts.Count);
            AssertPoint(10, 10, pts[0]);
            AssertPoint(20, 22.5f, pts[30]);   // first peak: 12.5 along, 10 to the side
            AssertPoint(10, 110, pts[pts.Count - 1]);
        }

        [Fact]
        public void HalfSineWave_BulgesToOneSideOnly()
        {
            List<PointF> pts = SineWave.GenerateHalfCurve(new PointF(0, 0), new PointF(100, 0), true, 4, 20, ResolutionLevel.Low);

            AssertPoint(12.5f, 10, pts[4]);
            AssertPoint(37.5f, 10, pts[12]);
            AssertPoint(100, 0, pts[32]);
        }

        [Fact]
        public void Wave_WithNoRidgesIsTheStraightLine()
        {
            List<PointF> pts = SineWave.GenerateCurve(new PointF(0, 0), new PointF(100, 0), false, 0, 20);

            Assert.Equal(2, pts.Count);
            AssertPoint(100, 0, pts[1]);
        }

        [Fact]
        public void CosWave_HalfWavesOfAQuarterRunFromCrestToTrough()
        {
            // 3 ridges: 4 half waves of 25; the wave starts and ends off the line at half height.
            List<PointF> pts = CosWave.GenerateCurve(new PointF(0, 0), new PointF(100, 0), false, 3, 20, ResolutionLevel.Low);

            Assert.Equal(33, pts.Count);
            AssertPoint(0, -10, pts[0]);
            AssertPoint(12.5f, 0, pts[4]);
            AssertPoint(25, 10, pts[8]);
            AssertPoint(50, -10, pts[16]);
            AssertPoint(100, -10, pts[32]);
        }

        [Fact]
        public void ZigZagLine2_PeaksAtTheMiddleOfEachRidgeAndEndsOnTheLine()
        {
            List<PointF> pts = ZigZagLine.GenerateCurve2(new PointF(0, 0), new PointF(100, 0), false, 4, 20);

            Assert.Equal(6, pts.Count);
            AssertPoint(0, 0, pts[0]);
            AssertPoint(12.5f, -10, pts[1]);
            AssertPoint(37.5f, 10, pts[2]);
            AssertPoint(62.5f, -10, pts[3]);
            AssertPoint(87.5f, 10, pts[4]);
            AssertPoint(100, 0, pts[5]);
        }

        [Fact]
        public void SquareLine_FlatLeadInAndOutWithRaisedSegmentsBetween()
        {
            // 2 ridges: 5 segments of 20; segments 0, 2 and 4 lie on the line.
            List<PointF> pts = SquareLine.GenerateCurve(new PointF(0, 0), new PointF(100, 0), false, 2, 20);

            Assert.Equal(10, pts.Count);
            AssertPoint(0, 0, pts[0]);
            AssertPoint(20, 0, pts[1]);
            AssertPoint(20, -10, pts[2]);
            AssertPoint(40, -10, pts[3]);
            AssertPoint(40, 0, pts[4]);
            AssertPoint(100, 0, pts[9]);
        }

        [Fact]
        public void RoundCorner_ArcOfTheRadiusJoinsBothLegsAtTheirTangentPoints()
        {
            // A right-angle turn at (20,0) with radius 10: centre (10,10), tangent points (10,0)
            // and (20,10). The arc is 15.7 long: 16 steps at high, 5 at mid, 3 at low resolution.
            RoundCornerLines lines = new RoundCornerLines();
            lines.UpdatePoints(new List<PointF> { new PointF(0, 0), new PointF(20, 0), new PointF(20, 20) }, 10);

            List<PointF> high = lines.HighResolutionPoints;
            Assert.Equal(1 + 17 + 1, high.Count);
            AssertPoint(0, 0, high[0]);
            AssertPoint(10, 0, high[1]);
            AssertPoint(17.071f, 2.929f, high[9]);
            AssertPoint(20, 10, high[17]);
            AssertPoint(20, 20, high[18]);
            for (int i = 1; i <= 17; i++)
            {
                double r = Math.Sqrt((high[i].X - 10) * (high[i].X - 10) + (high[i].Y - 10) * (high[i].Y - 10));
                Assert.True(Math.Abs(r - 10) < Tolerance);
            }
            Assert.Equal(1 + 6 + 1, lines.MidResolutionPoints.Count);
            Assert.Equal(1 + 4 + 1, lines.LowResolutionPoints.Count);
        }

        [Fact]
        public void RoundCorner_TurningTheOtherWayCurvesToTheOtherSide()
        {
            // Same corner turned upwards: centre (10,-10), the arc still runs from the first leg.
            RoundCornerLines lines = new RoundCornerLines();
            lines.UpdatePoints(new List<PointF> { new PointF(0, 0), new PointF(20, 0), new PointF(20, -20) }, 10);

            List<PointF> high = lines.HighResolutionPoints;
            AssertPoint(10, 0, high[1]);
            AssertPoint(17.071f, -2.929f, high[9]);
            AssertPoint(20, -10, high[17]);
        }

        [Fact]
        public void RoundCorner_StraightThroughPointLeavesTheNextCornerRounded()
        {
            // (10,0) lies on the straight run, so only the turn at (20,0) is rounded with radius 5:
            // the arc runs from (15,0) to (20,5).
            RoundCornerLines lines = new RoundCornerLines();
            lines.UpdatePoints(new List<PointF> { new PointF(0, 0), new PointF(10, 0), new PointF(20, 0), new PointF(20, 20) }, 5);

            List<PointF> high = lines.HighResolutionPoints;
            AssertPoint(0, 0, high[0]);
            AssertPoint(10, 0, high[1]);
            AssertPoint(15, 0, high[2]);
            AssertPoint(20, 5, high[high.Count - 2]);
            AssertPoint(20, 20, high[high.Count - 1]);
        }

        [Fact]
        public void RoundCorner_ShortLegsShrinkTheRadius()
        {
            // Legs of 5 cannot hold a radius of 10: the arc shrinks to radius 5, centre (15,5).
            RoundCornerLines lines = new RoundCornerLines();
            lines.UpdatePoints(new List<PointF> { new PointF(15, 0), new PointF(20, 0), new PointF(20, 5) }, 10);

            List<PointF> high = lines.HighResolutionPoints;
            AssertPoint(15, 0, high[1]);
            AssertPoint(20, 5, high[high.Count - 2]);
        }
    }
}
