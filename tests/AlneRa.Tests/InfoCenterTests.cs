/*
 * Drives InfoBalloonBase through a subclass with fixed 300x120 content and checks which of
 * ClosedByTimer, ClosedByUser and BalloonItemClicked each path raises, and whether the window ends
 * hidden. It pumps the WinForms message loop so the balloon's timers can run. A second class
 * checks how LiveUpdateResultItem parses update data and forwards a click. It also checks the
 * version attributes ICXmlVersionInfo serializes and two InfoCenterUiLocalizer strings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.Internal.InfoCenter;
using Autodesk.Private.InfoCenter;
using Xunit;

namespace AlneRa.Tests
{
    public class InfoBalloonTests
    {
        /// <summary>A balloon with content of 300x120 at the screen's top left, away from the pointer.</summary>
        class TestBalloon : InfoBalloonBase
        {
            /// <summary>
            /// The fading flag chooses between the two paths the tests cover. With fading, the
            /// opacity the tests watch rises to 0.8 and falls again; without it, the balloon shows
            /// at 1.0.
            /// </summary>
            public TestBalloon(bool fading) : base(0, 0, 1, 0.8f, fading) { }

            /// <summary>
            /// ShowMe sizes the window from this value, as the Size assertion in the first fading
            /// test shows.
            /// </summary>
            protected override Size MeasureSize() { return new Size(300, 120); }

            /// <summary>
            /// Calls the protected handler directly, so the click goes through the balloon's own
            /// hit-testing with no real pointer or screen input.
            /// </summary>
            public void ClickAt(Point p) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }

            public void Hover(bool over) { if (over) OnMouseEnter(EventArgs.Empty); else OnMouseLeave(EventArgs.Empty); }

            public Point CloseMark
            {
                // Centre of the close icon's rectangle with integer halves, so a 12x12 rectangle
                // at (280, 4) gives (286, 10).
                get { Rectangle r = GetCloseIconRect(); return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }
            }
        }

        /// <summary>Runs the WinForms message loop (for the balloon's timers) until done or the time is up.</summary>
        static bool PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            // WinForms timers fire through this thread's message loop, so DoEvents must run here;
            // the 10 ms sleep keeps the wait from spinning.
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more after the loop so a condition met in the last pass still counts;
            // false means the time ran out, which one test asserts on purpose.
            return done();
        }

        [Fact]
        public void FadingBalloonShowsFadesOutAndReportsClosedByTimer()
        {
            using (TestBalloon balloon = new TestBalloon(true))
            {
                object closedBy = null;
                balloon.ClosedByTimer += (s, e) => closedBy = s;

                balloon.ShowMe();
                Assert.True(balloon.Visible);
                Assert.Equal(new Size(300, 120), balloon.Size);
                // Renders one frame only to show painting works at the measured size; the bitmap
                // itself is not inspected.
                using (Bitmap bitmap = new Bitmap(300, 120))
                {
                    balloon.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 120));
                }

                Assert.True(PumpUntil(() => closedBy != null));
                Assert.Same(balloon, closedBy);
                Assert.False(balloon.Visible);
            }
        }

        [Fact]
        public void BalloonClosedByTheUserWhileFadingOutReportsNoTimerClose()
        {
            using (TestBalloon balloon = new TestBalloon(true))
            {
                object closedByTimer = null;
                balloon.ClosedByTimer += (s, e) => closedByTimer = s;
                balloon.ShowMe();
                // Waiting for the peak and then for the first drop puts the close in the middle of
                // the fade-out.
                Assert.True(PumpUntil(() => balloon.Opacity >= 0.8));
                Assert.True(PumpUntil(() => balloon.Opacity < 0.8));

                // The pointer pauses the fade-out, the user closes the balloon, and the pointer
                // leaves the hidden window.
                balloon.Hover(true);
                balloon.ClickAt(balloon.CloseMark);
                balloon.Hover(false);

                // A false result means ClosedByTimer stayed unraised for the full 2 s after the
                // pointer left the hidden window.
                Assert.False(PumpUntil(() => closedByTimer != null, 2000));
                Assert.False(balloon.Visible);
            }
        }

        [Fact]
        public void BalloonWithoutFadingHidesAfterItsDisplayTimeAndReportsClosedByTimer()
        {
            using (TestBalloon balloon = new TestBalloon(false))
            {
                object closedBy = null;
                balloon.ClosedByTimer += (s, e) => closedBy = s;
                balloon.ShowMe();
                Assert.True(balloon.Visible);
                // Without fading the balloon is fully opaque from the moment it is shown.
                Assert.Equal(1.0, balloon.Opacity);

                Assert.True(PumpUntil(() => closedBy != null));
                Assert.Same(balloon, closedBy);
                Assert.False(balloon.Visible);
            }
        }

        [Fact]
        public void ClickOnCloseMarkClosesAndClickElsewhereReportsTheItem()
        {
            using (TestBalloon balloon = new TestBalloon(false))
            {
                int itemClicks = 0;
                object closedBy = null;
                balloon.BalloonItemClicked += (s, e) => itemClicks++;
                balloon.ClosedByUser += s => closedBy = s;
                balloon.ShowMe();

                // (100, 80) lies inside the 300x120 content but off the close icon, so it counts
                // as an item click and the balloon stays up.
                balloon.ClickAt(new Point(100, 80));
                Assert.Equal(1, itemClicks);
                Assert.True(balloon.Visible);

                balloon.ClickAt(balloon.CloseMark);
                Assert.Same(balloon, closedBy);
                Assert.False(balloon.Visible);
                // Still 1: a click on the close icon closes the balloon without also reporting an
                // item click.
                Assert.Equal(1, itemClicks);
            }
        }
    }

    public class InfoCenterTests
    {
        [Fact]
        public void ParseDataReadsPatchCountAndLatestTitle()
        {
            LiveUpdateResultItem item = new LiveUpdateResultItem();
            item.ParseData("<LIVEUPDATE><AVAILABLEPATCHES Total=\"3\"><PATCH PatchTitle=\"Update A\"/>" +
                           "<PATCH PatchTitle=\"Update B\"/></AVAILABLEPATCHES></LIVEUPDATE>");
            // Count comes from the Total attribute (3), not from the two PATCH elements, and
            // LatestUpdate is the title of the last PATCH listed.
            Assert.Equal(3, item.Count);
            Assert.Equal("Update B", item.LatestUpdate);

            // A count that is no number drops the whole result.
            item.ParseData("<AVAILABLEPATCHES Total=\"x\"><PATCH PatchTitle=\"Update C\"/>");
            // The same item is reused, so these checks also show that the earlier 3 and "Update B"
            // are not kept after the failed parse.
            Assert.Equal(0, item.Count);
            Assert.Equal(string.Empty, item.LatestUpdate);
        }

        [Fact]
        public void BalloonClickRaisesResultClicked()
        {
            LiveUpdateResultItem item = new LiveUpdateResultItem();
            object sender = null;
            item.ResultClicked += (s, e) => sender = s;

            // The sender passed in is null, yet ResultClicked reports the item itself as its
            // sender.
            item.LiveUpdateBalloonClicked(null, new BalloonFunctionClickedEventArgs());

            Assert.Same(item, sender);
        }

        [Fact]
        public void VersionInfoSerializesItsVersion()
        {
            StringWriter text = new StringWriter();
            new XmlSerializer(typeof(ICXmlVersionInfo)).Serialize(text, new ICXmlVersionInfo());

            XElement root = XElement.Parse(text.ToString());
            // A default-constructed instance writes its version as attributes on the root element,
            // major 1 and minor 0.
            Assert.Equal("1", (string)root.Attribute("MajorVer"));
            Assert.Equal("0", (string)root.Attribute("MinorVer"));
        }

        [Fact]
        public void LocalizerGetsTheResourceString()
        {
            // The expected texts are the English strings for these two keys.
            Assert.Equal("Select All", InfoCenterUiLocalizer.Get("STR_IC_MENU_SELECT_ALL"));
            Assert.Equal("Remove", InfoCenterUiLocalizer.Get("STR_IC_MENU_REMOVE"));
        }
    }
}
