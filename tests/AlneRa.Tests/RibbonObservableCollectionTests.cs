using System.Collections.Generic;
using System.Collections.Specialized;
using Autodesk.Private.Windows;
using Xunit;

namespace AlneRa.Tests
{
    public class RibbonObservableCollectionTests
    {
        [Fact]
        public void ClearRaisesResetWithTheRemovedItems()
        {
            var c = new RibbonObservableCollection<string> { "a", "b" };
            var events = new List<NotifyCollectionChangedEventArgs>();
            c.CollectionChanged += (s, e) => events.Add(e);

            c.Clear();
            c.Clear();

            Assert.Empty(c);
            Assert.Equal(2, events.Count);
            var first = Assert.IsType<RibbonNotifyCollectionChangedEventArgs>(events[0]);
            Assert.Equal(NotifyCollectionChangedAction.Reset, first.Action);
            Assert.Equal(new[] { "a", "b" }, first.RibbonRemovedItems);
            Assert.Null(((RibbonNotifyCollectionChangedEventArgs)events[1]).RibbonRemovedItems);
        }
    }
}
