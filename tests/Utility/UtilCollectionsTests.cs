using System.Collections.Generic;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// Moving a tool or category item later in its list must put it at the asked index.
    /// </summary>
    public class UtilCollectionsTests
    {
        [Fact]
        public void MovingForwardLandsAtTheTargetIndex()
        {
            List<string> items = new List<string> { "a", "b", "c", "d" };
            Assert.True(UtilCollections.MoveItem(items, 0, 2));
            Assert.Equal(new[] { "b", "c", "a", "d" }, items);
        }
    }
}
