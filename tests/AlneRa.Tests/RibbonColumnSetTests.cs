/*
 * Checks that RibbonItemIndex compares by its X and Y values through ==, != and Equals, and that a
 * comparison with null gives not-equal.
 */
using Autodesk.Internal.Windows;
using Xunit;

namespace AlneRa.Tests
{
    public class RibbonColumnSetTests
    {
        [Fact]
        public void ItemIndexesOfTheSameCellAreEqual()
        {
            var index = new RibbonColumnSet.RibbonItemIndex { X = 1, Y = 2 };

            Assert.True(index == new RibbonColumnSet.RibbonItemIndex { X = 1, Y = 2 });
            Assert.True(index.Equals(new RibbonColumnSet.RibbonItemIndex { X = 1, Y = 2 }));
            Assert.True(index != new RibbonColumnSet.RibbonItemIndex { X = 1, Y = 0 });
            Assert.True(index != null);
        }
    }
}
