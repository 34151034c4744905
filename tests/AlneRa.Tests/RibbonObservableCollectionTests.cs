/*
 * Checks how RibbonObservableCollection reports changes. Clear gives a Reset carrying the removed
 * items, and nested pauses fold the changes made meanwhile into one Reset. The file also checks
 * FindByType's search from a start index.
 */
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
            // RibbonRemovedItems keeps the cleared items in their order, which plain Reset
            // arguments do not carry.
            Assert.Equal(new[] { "a", "b" }, first.RibbonRemovedItems);
            // The second Clear, on an already empty collection, still raises Reset but with null
            // instead of an empty list.
            Assert.Null(((RibbonNotifyCollectionChangedEventArgs)events[1]).RibbonRemovedItems);
        }

        [Fact]
        public void NestedPausesGiveOneResetWhenTheLastEnds()
        {
            var c = new RibbonObservableCollection<string> { "a" };
            var events = new List<NotifyCollectionChangedEventArgs>();
            c.CollectionChanged += (s, e) => events.Add(e);

            c.PauseCollectionChanged();
            c.PauseCollectionChanged();
            c.Add("b");
            c.Remove("a");
            // Pauses nest by count: this unpause only ends the inner pause, so nothing is raised
            // yet.
            c.UnpauseCollectionChanged(true);
            Assert.Empty(events);

            c.UnpauseCollectionChanged(true);
            Assert.Equal(new[] { "b" }, c);
            // The Add and Remove made while paused come out as one Reset, not as two separate
            // changes.
            Assert.Equal(NotifyCollectionChangedAction.Reset, Assert.Single(events).Action);

            c.Add("c");
            Assert.Equal(NotifyCollectionChangedAction.Add, events[1].Action);
        }

        [Fact]
        public void UnpauseRaisesNothingWithoutChangesOrWhenNotAsked()
        {
            var c = new RibbonObservableCollection<string>();
            var events = new List<NotifyCollectionChangedEventArgs>();
            c.CollectionChanged += (s, e) => events.Add(e);

            c.PauseCollectionChanged();
            c.UnpauseCollectionChanged(true);
            c.PauseCollectionChanged();
            c.Add("a");
            // Passing false drops the change held back while paused, so the later pause and
            // unpause with true have nothing to raise; an unpause with no change between raises
            // nothing either.
            c.UnpauseCollectionChanged(false);
            c.PauseCollectionChanged();
            c.UnpauseCollectionChanged(true);

            Assert.Empty(events);
        }

        [Fact]
        public void ForceUpdateRaisesResetHeldBackWhilePaused()
        {
            var c = new RibbonObservableCollection<string> { "a" };
            var events = new List<NotifyCollectionChangedEventArgs>();
            c.CollectionChanged += (s, e) => events.Add(e);

            c.ForceUpdate();
            c.PauseCollectionChanged();
            // Unpaused, ForceUpdate raises Reset at once; paused, its Reset is held until the
            // unpause with true.
            c.ForceUpdate();
            Assert.Single(events);
            c.UnpauseCollectionChanged(true);

            Assert.Equal(2, events.Count);
            Assert.All(events, e => Assert.Equal(NotifyCollectionChangedAction.Reset, e.Action));
        }

        [Fact]
        public void FindByTypeSearchesFromTheStartIndex()
        {
            var c = new RibbonObservableCollection<object> { "a", 1, "b" };

            Assert.Equal(0, c.FindByType<string>());
            // The search starts at the given index inclusive and gives -1 when no item from there
            // on matches, including a start equal to Count.
            Assert.Equal(2, c.FindByType<string>(1));
            Assert.Equal(-1, c.FindByType<int>(2));
            Assert.Equal(-1, c.FindByType<string>(3));
        }
    }
}
