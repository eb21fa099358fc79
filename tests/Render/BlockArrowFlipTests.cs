using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Render
{
    /// <summary>
    /// Edit > Flip Shapes on a block arrow: Horizontally turns a right arrow left, Vertically
    /// leaves it pointing right.
    /// </summary>
    public class BlockArrowFlipTests
    {
        [Fact]
        public void HorizontalFlipTurnsARightArrowLeftAndVerticalFlipKeepsIt()
        {
            ShapeBlockArrow arrow = new ShapeBlockArrow(ArrowDirection.Right);
            arrow.SetData(50, 40, 150, 120);

            // The vertical flip comes first and leaves a right arrow pointing right, so the
            // horizontal flip below starts from Right and must give Left.
            arrow.FlipShape(FlipResult.Vertical);
            Assert.Equal(ArrowDirection.Right, arrow.Direction);

            arrow.FlipShape(FlipResult.Horizontal);
            Assert.Equal(ArrowDirection.Left, arrow.Direction);
        }

        [Fact]
        public void VerticalFlipOfAnUpFlatArrow2MirrorsItsOutline()
        {
            ShapeFlatArrow2 arrow = new ShapeFlatArrow2(ArrowDirection.Up);
            arrow.SetData(0, 0, 100, 200);
            List<PointF> up = new List<PointF>(arrow.OutlinePoints);

            arrow.FlipShape(FlipResult.Vertical);

            Assert.Equal(ArrowDirection.Down, arrow.Direction);
            for (int i = 0; i < up.Count; i++)
            {
                Assert.Equal(up[i].X, arrow.OutlinePoints[i].X, 0.01);
                // Mirroring in the 200-high box maps y to 200 - y, e.g. a point at y = 0 moves to
                // y = 200. The points keep their order, so index i is compared with index i.
                Assert.Equal(200 - up[i].Y, arrow.OutlinePoints[i].Y, 0.01);
            }
        }
    }
}
