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

            arrow.FlipShape(FlipResult.Vertical);
            Assert.Equal(ArrowDirection.Right, arrow.Direction);

            arrow.FlipShape(FlipResult.Horizontal);
            Assert.Equal(ArrowDirection.Left, arrow.Direction);
        }
    }
}
