/*
 * Checks how UidGenerator numbers and clears UIDs on IRibbonContentUid items, and the default
 * expand state GroupExpandStatusKeeper gives each group name.
 */
using System.Collections.ObjectModel;
using Autodesk.Private.Windows;
using Autodesk.Windows;
using Xunit;

namespace AlneRa.Tests
{
    public class MenuLogicTests
    {
        private class Content : IRibbonContentUid
        {
            public string UID { get; set; }
        }

        [Fact]
        public void GenerateUidsRenumbersDuplicatesComparedWithoutCaseAndFillsMissingOnes()
        {
            var first = new Content { UID = "Tab0001" };
            var duplicate = new Content { UID = "TAB0001" };
            var missing = new Content();
            var other = new Content { UID = "Other" };

            // "TAB0001" clashes with "Tab0001" ignoring case, so it takes the next number, 0002,
            // and the item with no UID gets 0003. The plain string is skipped, and "Other" keeps
            // its UID though it lacks the prefix.
            UidGenerator.GenerateUids(new Collection<object> { first, duplicate, "not content", missing, other }, "Tab");

            Assert.Equal("Tab0001", first.UID);
            Assert.Equal("Tab0002", duplicate.UID);
            Assert.Equal("Tab0003", missing.UID);
            Assert.Equal("Other", other.UID);
        }

        [Fact]
        public void DeleteUidClearsEveryUid()
        {
            var a = new Content { UID = "A" };
            var b = new Content { UID = "B" };

            UidGenerator.DeleteUid(new Collection<object> { a, b });

            Assert.Null(a.UID);
            Assert.Null(b.UID);
        }

        [Fact]
        public void PinnedGroupStartsExpandedOthersKeepWhatTheyWereSetTo()
        {
            var keeper = new GroupExpandStatusKeeper();

            // Only "Pinned" starts expanded; any other name that was never set reads false, and a
            // set value then overrides either default.
            Assert.True(keeper["Pinned"]);
            Assert.False(keeper["Recent"]);

            keeper["Recent"] = true;
            keeper["Pinned"] = false;

            Assert.True(keeper["Recent"]);
            Assert.False(keeper["Pinned"]);
        }
    }
}
