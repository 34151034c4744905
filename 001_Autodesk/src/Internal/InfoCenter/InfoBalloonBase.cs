using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Autodesk.Windows;
using Autodesk.InfoCenter;
using Autodesk.Private.InfoCenter;

namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// Class used by InfoBalloon and InfoBalloonEx to properly
    /// show, fade and close the balloon windows. This class
    /// will draw the background, the frame and the close icon
    ///  for the balloon window.
    /// </summary>
    [InternalUseOnly]
    class InfoBalloonBase : Form
    {
        #region Class Variables
        /// <summary>
        /// Fade tick interval in milliseconds. It is also the number of steps in one fade (see
        /// InitFadeTimers).
        /// </summary>
        static int INT_FADE_TIME = 25;
        /// <summary>
        /// The outline arcs use the full radius, while the window region uses the radius minus 2,
        /// so the clip sits just inside the painted curve.
        /// </summary>
        static int INT_BALLOON_CORNER_RADIUS = 5;
        /// <summary>
        /// Default display time in milliseconds. The constructors that take a duration take seconds
        /// and multiply by 1000.
        /// </summary>
        static int INT_DISPLAY_DURATION = 1000;
        static float INT_OPACITY = 0.8f;
        internal static int MaxWidth = 300;

        bool mEnableFading;
        int mDisplayDuration;
        float mOpacity;

        System.Windows.Forms.Timer mFadeTimer;
        System.Windows.Forms.Timer mDisplayTimer;

        bool mFadingOut;
        /// <summary>
        /// Current opacity as tracked by the fade logic. The mouse handlers set it to 1, so a
        /// fade-out that resumes starts from fully opaque.
        /// </summary>
        float mCurrOpacity;
        /// <summary>
        /// Opacity change per fade tick. It is the same for fading in and out.
        /// </summary>
        float mFadeStepSize;
        #endregion

        #region Windows flags for SetWindowPos
        const int HWND_TOPMOST = -1;
        const int HWND_TOP = 0;
        const int SWP_NOSIZE = 0x0001;
        const int SWP_NOMOVE = 0x0002;
        const int SWP_NOACTIVATE = 0x0010;
        const int SWP_SHOWWINDOW = 0x0040;

        /// <summary>
        /// Win32 method for setting windows z-order
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);
        #endregion

        #region Dimension Semanitics
        /// <summary>
        /// Balloon Diagram
        /// 
        ///  _'_'_'_'_'_'_'_'_'_'_'_'_'
        /// |     | Body   |            |
        /// |     |        |   Tab      |
        /// |     |---------------------
        /// |  mMarginBottom            |
        /// |---------------------------|
        /// |     media rect            |
        /// |------------               |
        /// |  caption   |              |
        /// |            |              |
        /// |  shortName |              |
        /// |            |              |
        /// |  helpUrl   |              |
        /// |            |              |
        /// |---------------------------|
        /// |                    X      |
        /// |____________________________|
        /// </summary>

        private int mMarginTop = 6;                //Margin of the top of the rect
        private int mMarginInner = 1;              //Margin of the text inside the rect
        private int mMarginBottom = 8;             //Margin at the bottom of the rect
        private int mCloseIconSize = 8;            //Dimensions of the close icon are CloseIconSize by CloseIconSize pixels
        /// <summary>
        /// The tab sits above the body at the top edge. Its height is also where the body starts,
        /// both in the painted outline and in the window region.
        /// </summary>
        private Rectangle mTabRect = new Rectangle(50, 0, 16, 16); //Configuration for the tab above the balloon body 
        #endregion

        #region Colors
        private Color mOutlineColor = Color.FromArgb(119, 119, 119);       //Outline color of the window
        private Color mCloseColor = Color.Black;                           //Color of the close mark 
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public InfoBalloonBase()
            : base()
        {
            mDisplayDuration = INT_DISPLAY_DURATION;
            mOpacity = INT_OPACITY;
            mEnableFading = true;
            InitializeComponent();
            InitDisplayTimer();
            InitFadeTimers();
        }

        /// <summary>
        /// Constructor that allows you to set custom duration, opacity and fading for displaying the window
        /// </summary>
        /// <param name="displayDuration">The duration in seconds to display the rect for</param>
        /// <param name="opacity">The opacity of the rect</param>
        /// <param name="enableFading">Whether the window fades in and out</param>
        public InfoBalloonBase(int displayDuration, float opacity, bool enableFading)
            : base()
        {
            // Seconds become milliseconds for the timer interval. A value of zero or less gives an
            // interval that Windows Forms timers reject.
            mDisplayDuration = displayDuration * 1000;
            mOpacity = opacity;
            mEnableFading = enableFading;
            InitializeComponent();
            InitDisplayTimer();
            InitFadeTimers();
        }

        /// <summary>
        /// Constructor that allows you to set the location and the duration and opacity for the dispaly window
        /// </summary>
        /// <param name="xPos">The x coordinate of the upper left hand corner of the rect</param>
        /// <param name="yPos">The y coordinate of the upper left hand corner of the rect</param>
        /// <param name="displayDuration">The duration in seconds to display the rect for</param>
        /// <param name="opacity">The opacity of the rect</param>
        /// <param name="enableFading">Whether the window fades in and out</param>
        public InfoBalloonBase(int xPos, int yPos, int displayDuration, float opacity, bool enableFading)
            : base()
        {
            mDisplayDuration = displayDuration * 1000;
            mOpacity = opacity;
            mEnableFading = enableFading;
            // This Location is kept because InitializeComponent sets StartPosition to Manual.
            this.Location = new Point(xPos, yPos);
            InitializeComponent();
            InitDisplayTimer();
            InitFadeTimers();
        }
        #endregion

        #region InfoBalloonBase Initializations
        /// <summary>
        /// This method is called when a new object of InfoBalloonBase() type is created.
        ///  This method intialize the component run time and add the event handler 
        /// </summary>
        private void InitializeComponent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitializeComponent));
                return;
            }
            // 
            // InfoBalloon
            // 
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.Name = "InfoBalloonBase";
            this.ShowInTaskbar = false;
            this.ShowIcon = false;

            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.None;

            if (mEnableFading == true)
            {
                this.Opacity = 0.0;
            }

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.Disposed += new EventHandler(OnDisposed);
            this.Region = GetClientRegion();
        }

        /// <summary>
        /// Stop the timers when the form is closed.  
        /// </summary>
        /// <param name="sender">source form</param>
        /// <param name="e">event arguments</param>
        private void OnDisposed(object sender, EventArgs e)
        {
            if (mDisplayTimer != null)
            {
                mDisplayTimer.Stop();
            }
            if (mFadeTimer != null)
            {
                mFadeTimer.Stop();
            }
        }

        /// <summary>
        /// Measures the size of the window based on the contents
        ///  to be overloaded by child classes.
        /// </summary>
        /// <returns>The size of the window</returns>
        protected virtual Size MeasureSize()
        {
            // With this default size the balloon has no visible area. Derived classes supply the
            // real size.
            return new Size(0, 0);
        }

        /// <summary>
        /// Automatically resizes the window and calculates the
        ///  window region.
        /// </summary>
        protected void AutoResizeWindow()
        {
            // The region depends on Width and Height, so it must be rebuilt after the size
            // changes, never before.
            this.Size = MeasureSize();
            this.Region = GetClientRegion();
            this.Invalidate();
        }

        /// <summary>
        /// Inits the window display timer
        /// </summary>
        private void InitDisplayTimer()
        {
            mDisplayTimer = new System.Windows.Forms.Timer();
            mDisplayTimer.Interval = mDisplayDuration;
            mDisplayTimer.Tick += new EventHandler(DisplayTimer_Tick);
        }

        /// <summary>
        /// Inits the window fade timers
        /// </summary>
        private void InitFadeTimers()
        {
            mFadeTimer = new System.Windows.Forms.Timer();
            mFadeTimer.Interval = INT_FADE_TIME;
            mFadeTimer.Tick += new EventHandler(FadeTimer_Tick);
            // The step is mOpacity divided by the tick count, so a full fade takes about
            // INT_FADE_TIME ticks. For example, 0.8 / 25 = 0.032 per tick, or about 25 ticks of 25
            // ms each, nominally 625 ms.
            mFadeStepSize = mOpacity / INT_FADE_TIME;
        }
        #endregion

        #region Timer start and stop
        /// <summary>
        /// Handles the Tick event of the mDisplayTimer object.
        ///  This indicates the user has not clicked close so we
        ///  want to display the balloon then start fading out.
        ///  If fading is not enabled we just keep the balloon on the screen.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The arguments</param>
        private void DisplayTimer_Tick(object sender, EventArgs e)
        {
            // Ticks can still be delivered after the timer has been disabled, for example by the
            // mouse handlers, so those ticks are ignored.
            if (mDisplayTimer.Enabled == false)
                return;

            if (mEnableFading == true)
            {
                // The first tick after display ends the display phase and begins the fade-out from
                // the target opacity. While already fading out, a tick only restarts the fade
                // timer.
                if (mFadingOut == false)
                {
                    mDisplayTimer.Stop();
                    mCurrOpacity = mOpacity;
                    mFadingOut = true;
                }

                mFadeTimer.Start();
            }
            else
            {
                // we need to see if hte mouse is still over the form
                //    if it is not, then we need to close the window
                if (!ClientRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                {
                    // Without fading, the display timer keeps running, so the balloon stays up and
                    // this check repeats each interval until the mouse is off it.
                    CloseNow();

                    if (this.ClosedByTimer != null)
                        this.ClosedByTimer(this, null);
                }
            }
        }

        /// <summary>
        /// Method for handling mFadeTimer Tick.
        ///  This will continuously fade the window out.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The arguments</param>
        private void FadeTimer_Tick(object sender, EventArgs e)
        {
            if (mFadeTimer.Enabled == false)
                return;

            if (mFadingOut == true)
                FadeOut();
            else
                FadeIn();
        }

        /// <summary>
        /// Handles the fading out effect where we update
        ///  the opacity which will make the window appear
        ///  to fade out because we are using the WS_EX_LAYERED
        /// </summary>
        private void FadeOut()
        {
            // The fade-out is paused, without losing progress, while the mouse is over the client
            // area.
            if (ClientRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                return;
            
            mCurrOpacity -= mFadeStepSize;

            if (mCurrOpacity <= 0.0f)
            {
                // The window is hidden before ClosedByTimer is raised. The event is raised with
                // null arguments, so handlers must not use e.
                CloseNow();

                if (this.ClosedByTimer != null)
                    this.ClosedByTimer(this, null);
            }
            else
            {
                this.Opacity = mCurrOpacity;
            }
        }

        /// <summary>
        /// Handles the fading in effect where we update
        ///  the window from fully transparent to fully
        ///  visible.
        /// </summary>
        private void FadeIn()
        {
            mCurrOpacity += mFadeStepSize;

            // Opacity is clamped to the target. The display timer takes over only after the
            // fade-in finishes, so the display time does not include the fade.
            if (mCurrOpacity >= mOpacity)
            {
                mFadeTimer.Stop();
                mDisplayTimer.Start();
                mCurrOpacity = mOpacity;
            }

            this.Opacity = mCurrOpacity;
        }
        #endregion

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// This makes the balloon show without taking focus from the application window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        #region Pubic Interface Members
        /// <summary>
        /// Use only this function to show the InfoBalloonBase 
        ///  window.  This will show the window and start the
        ///  display and fade process.
        /// </summary>
        public void ShowMe()
        {
            // Showing must happen on the thread that owns the form, so calls from other threads
            // are marshalled there.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(ShowMe));
                return;
            }

            // The size and region are finalized before the window is first shown, so it never
            // appears at the default size.
            AutoResizeWindow();

            // A balloon hidden while shown, by the user or a close, fades in again from
            // transparent.
            if (mEnableFading == true)
                this.Opacity = mCurrOpacity = 0;

            // The host application window is passed as owner, so the balloon stays with it in
            // z-order.
            Show(HostApplicationWindow.Window);

            if (mEnableFading == true)
            {
                // This resets any fade-out left over from an earlier showing, so the fade runs in
                // the fade-in direction.
                mFadingOut = false;
                mFadeTimer.Start();
            }
            else
            {
                mDisplayTimer.Start();
            }
        }

        private static void SetVisibleNoActivate(System.Windows.Forms.Control control, bool visible)
        {
            if (visible)
            {
                // SetWindowPos will show the control, but not activate it
                SetWindowPos(control.Handle, new IntPtr(HWND_TOPMOST), 0, 0, 0, 0, SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
            }
            // explicitly set the control visibility to true/false
            control.Visible = visible;
        } 

        #endregion

        #region Paint Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // The order matters because each layer paints over the previous one: the background,
            // then the tab icon, then the outline over the edges, then the close mark on top.
            PaintBackground(g);
            PaintTab(g);
            PaintOutline(g);
            PaintCloseIcon(g);
        } 
        #endregion

        #region Infocenter Text Editing Handling Methods
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hovering forces full opacity, even when the configured opacity is lower.
            this.Opacity = mCurrOpacity = 1;

            if (mFadingOut == true)
            {
                // Both timers are paused only during a fade-out. During fade-in or display the
                // timers keep running.
                mDisplayTimer.Enabled = false;
                mFadeTimer.Enabled = false;
            }

            Rectangle closeIconRectExpanded = GetCloseIconRect();
            // The hover area extends 11 px beyond each side of the 8 px close mark, about 30 px
            // square.
            closeIconRectExpanded.Inflate(11, 11);

            // The color check makes the invalidate happen only when the hover state changes, not
            // on every mouse move.
            if (
                closeIconRectExpanded.Contains(e.X, e.Y) &&
                mCloseColor.Equals(Color.Black)
                )
            {
                mCloseColor = Color.FromArgb(119, 119, 119);
                this.Invalidate(closeIconRectExpanded);
            }

            // The close mark returns to black once the pointer leaves the widened area.
            if (
                (!closeIconRectExpanded.Contains(e.X, e.Y)) &&
                (!mCloseColor.Equals(Color.Black))
                )
            {
                mCloseColor = Color.Black;
                this.Invalidate(closeIconRectExpanded);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Opacity = mCurrOpacity = 1;

            if (mFadingOut == true)
            {
                mDisplayTimer.Enabled = false;
                mFadeTimer.Enabled = false;
                this.Invalidate(); // a simple repaint
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (mFadingOut == true)
            {
                // The timers resume only if a fade-out was paused. The display timer's tick then
                // just restarts the fade timer, because mFadingOut is still set.
                mDisplayTimer.Enabled = true;
                mFadeTimer.Enabled = true;
            }

            mCloseColor = Color.Black;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            Rectangle closeIconRectExpanded = GetCloseIconRect();
            // The click area is 5 px beyond each side of the close mark, smaller than the 11 px
            // hover area.
            closeIconRectExpanded.Inflate(5, 5);

            if ((closeIconRectExpanded.Contains(e.X, e.Y)))
            {
                CloseNow();

                if (this.ClosedByUser != null)
                    this.ClosedByUser(this);
            }
            else
            {
                // raise the event to the consumer
                if (this.mBalloonItemClicked != null)
                    mBalloonItemClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handles the balloon close event
        /// </summary>
        /// <param name="sender">the sender of the object</param>
        /// <param name="e">event args</param>
        internal void CloseBalloon(object sender, EventArgs e)
        {
            CloseNow();
        }

        /// <summary>
        /// Closes the balloon
        /// </summary>
        internal void CloseNow()
        {
            // The window is only hidden, not closed or disposed, so the same instance can be shown
            // again with ShowMe. A fade-out ends with it, so neither a later mouse leave nor a fade
            // tick continues it.
            mDisplayTimer.Stop();
            mFadeTimer.Stop();
            mFadingOut = false;
            this.Visible = false;
        }
        #endregion

        #region Painting the Balloon
        /// <summary>
        /// Paint the background of the window
        /// </summary>
        /// <param name="g">graphics device</param>
        protected void PaintBackground(Graphics g)
        {
            if (g == null)
                return;

            Region rct = GetClientRegion();
 
            // The gradient spans the whole window, tab included, vertically from white to light
            // gray.
            LinearGradientBrush gb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height),
                                                                 Color.White, Color.FromArgb(224, 224, 227),
                                                                 LinearGradientMode.Vertical);

            gb.SetSigmaBellShape(1.0f);

            // The three stops hold white for the top quarter, then blend to gray at the bottom.
            // They replace the sigma bell shape set above.
            ColorBlend blend = new ColorBlend(3);
            blend.Colors = new Color[3];
            blend.Positions = new float[3];
            blend.Colors[0] = Color.White;
            blend.Positions[0] = 0.0f;
            blend.Colors[1] = Color.White;
            blend.Positions[1] = 0.25f;
            blend.Colors[2] = Color.FromArgb(224, 224, 227);
            blend.Positions[2] = 1.0f;
            gb.InterpolationColors = blend;

            // Without a region, the whole client rectangle is filled.
            if (rct != null)
                g.FillRegion(gb, rct);
            else
                g.FillRectangle(gb, ClientRectangle);

            gb.Dispose();
            if (rct != null)
                rct.Dispose();
        }

        /// <summary>
        /// Paint the outline of the window.  This paints the
        ///  rounded rect along with the tab/arrow above it.
        ///  The cals are kind of messy but they have been tested
        ///  and the output is good.
        /// </summary>
        /// <param name="g">graphics device</param>
        private void PaintOutline(Graphics g)
        {
            if (g == null)
                return;

            Pen outlinePen = new Pen(mOutlineColor, 1.0f);
            int tabHeight = mTabRect.Height;
            int diameter = 2 * INT_BALLOON_CORNER_RADIUS;

            // draw the main body
            GraphicsPath path = new GraphicsPath();

            // The body's top edge is drawn only on the sides of the tab that have room for it.
            // Where the tab is flush with an edge, that corner is skipped.
            if (mTabRect.Right != this.Width)
            {
                path.AddLine(new Point((mTabRect.Right + INT_BALLOON_CORNER_RADIUS), mTabRect.Bottom),
                             new Point(this.Width - (INT_BALLOON_CORNER_RADIUS), mTabRect.Bottom));
                path.AddArc(new Rectangle(this.Width - diameter - 1, tabHeight, diameter, diameter), 270.0f, 90.0f);
            }

            // The right and bottom edges use Width - 1 and Height - 2 so the 1 px pen stays inside
            // the clipped region.
            path.AddArc(new Rectangle(this.Width - 1 - diameter, this.Height - 2 - diameter, diameter, diameter), 0.0f, 90.0f);
            path.AddArc(new Rectangle(0, this.Height - 2 - diameter, diameter, diameter), 90.0f, 90.0f);
            path.AddLine(
                    new Point(0, this.Height - 2),
                    new Point(0, tabHeight + (INT_BALLOON_CORNER_RADIUS))
                );

            if (mTabRect.Left != 0)
            {
                path.AddArc(new Rectangle(0, tabHeight, diameter, diameter), 180.0f, 90.0f);
                path.AddLine(new Point(INT_BALLOON_CORNER_RADIUS, tabHeight),
                             new Point(mTabRect.Left - (INT_BALLOON_CORNER_RADIUS), tabHeight));
            }
            g.DrawPath(outlinePen, path);

            // draw the right side of the tab
            GraphicsPath rightPath = new GraphicsPath();
            rightPath.AddLine(new Point(mTabRect.Left, mTabRect.Bottom - INT_BALLOON_CORNER_RADIUS),
                                new Point(mTabRect.Left, mTabRect.Top + INT_BALLOON_CORNER_RADIUS));
            rightPath.AddArc(new Rectangle(mTabRect.Left, mTabRect.Top, diameter, diameter), 180.0f, 90.0f);
            rightPath.AddLine(new Point(mTabRect.Left + INT_BALLOON_CORNER_RADIUS, mTabRect.Top),
                                  new Point(mTabRect.Right - INT_BALLOON_CORNER_RADIUS, mTabRect.Top));
            // This arc is drawn 3 px larger and offset by 3, so the tab's top-right corner does
            // not mirror the top-left one.
            rightPath.AddArc(new Rectangle(mTabRect.Right - diameter + 3, mTabRect.Top + 3, diameter + 3, diameter + 3), 270.0f, 90.0f);
            rightPath.AddLine(new Point(mTabRect.Right - 1, mTabRect.Top + INT_BALLOON_CORNER_RADIUS),
                              new Point(mTabRect.Right - 1, mTabRect.Bottom - INT_BALLOON_CORNER_RADIUS));
            g.DrawPath(outlinePen, rightPath);

            // draw the bottom left curve
            GraphicsPath bottomLeftPath = new GraphicsPath();

            // When the tab touches the left edge, a straight vertical segment replaces the joining
            // curve.
            if (mTabRect.Left == 0)
            {
                bottomLeftPath.AddLine(new Point(0, tabHeight + diameter), new Point(0, tabHeight - diameter));
            }
            else
            {
                bottomLeftPath.AddArc(new Rectangle(mTabRect.Left - diameter - 1, mTabRect.Bottom - diameter, diameter, diameter),
                                          0.0f, 90.0f);
            }

            g.DrawPath(outlinePen, bottomLeftPath);

            // draw the bottom right curve
            GraphicsPath bottomRightPath = new GraphicsPath();

            if (mTabRect.Right == this.Width)
            {
                bottomRightPath.AddLine(new Point(this.Width - 1, tabHeight + diameter), new Point(this.Width - 1, tabHeight - diameter));
            }
            else
            {
                bottomRightPath.AddArc(new Rectangle(mTabRect.Right, mTabRect.Bottom - diameter, diameter, diameter),
                                           90.0f, 90.0f);
            }

            g.DrawPath(outlinePen, bottomRightPath);

            outlinePen.Dispose();
            path.Dispose();
            rightPath.Dispose();
            bottomLeftPath.Dispose();
            bottomRightPath.Dispose();
        }

        /// <summary>
        /// Paint the arrow of the balloon.
        /// </summary>
        /// <param name="g">graphics device</param>
        private void PaintTab(Graphics g)
        {
            Icon CommunicationsCenter =
            LocalResources.GetObject("CommCntr") as Icon;

            if (g == null || CommunicationsCenter == null)
                return;

            // The icon is centered in the tab. For a 16x16 tab and 16x16 icon the offset is 0.
            int iconPosX = mTabRect.Left + (mTabRect.Width - CommunicationsCenter.Width) / 2;
            int iconPosY = mTabRect.Top + (mTabRect.Height - CommunicationsCenter.Height) / 2;

            g.DrawIcon(CommunicationsCenter, iconPosX, iconPosY);
            CommunicationsCenter.Dispose();
        }

        /// <summary>
        /// Paints the close icon for the balloon
        /// </summary>
        /// <param name="g">graphics device</param>
        private void PaintCloseIcon(Graphics g)
        {
            Pen penCloseColor = new Pen(mCloseColor, 2.0f);
            Rectangle closeIconRect = GetCloseIconRect();

            g.DrawLine(penCloseColor, new Point(closeIconRect.Left, closeIconRect.Top), new Point(closeIconRect.Right, closeIconRect.Bottom));
            g.DrawLine(penCloseColor, new Point(closeIconRect.Right, closeIconRect.Top), new Point(closeIconRect.Left, closeIconRect.Bottom));
            penCloseColor.Dispose();
        }
        #endregion

        #region Support Functions
        /// <summary>
        /// This will create a round rect region
        ///  that is big enough to encompass the
        ///  painted window when the window has a
        ///  border style of none.
        /// </summary>
        /// <returns>the region</returns>
        private Region GetClientRegion()
        {

            // The body starts below the tab and is one pixel wider than the window, so the right
            // edge is not clipped.
            Rectangle body = new Rectangle(0, this.TabRect.Height,
                                           this.Width + 1,
                                           this.Height - this.TabRect.Height);

            Region returnRegion = RegionWorker.GetRoundedRectRgn(body,
                                    INT_BALLOON_CORNER_RADIUS - 2);
            if (returnRegion == null)
                return null;

            // The tab region extends down to half the window height, so it overlaps the body and
            // leaves no gap between them.
            Region topAreaReg = RegionWorker.GetRoundedRectRgn(
                new Rectangle(this.TabRect.Location.X, this.TabRect.Location.Y,
                this.TabRect.Width + 1, this.Height / 2),
                INT_BALLOON_CORNER_RADIUS - 2);

            returnRegion.Union(topAreaReg);
            topAreaReg.Dispose();

            if (this.TabRect.Location.X != 0)
            {
                // width = 3 * radius = 15. This gives a 15x15 square at the inner corner where the
                // tab meets the body.
                int width = INT_BALLOON_CORNER_RADIUS * 2 +
                                     INT_BALLOON_CORNER_RADIUS;
                // A rounded 31x31 rectangle ending at the tab corner is removed from that square.
                // What is left is a concave fillet joining the tab to the body's top edge.
                Rectangle bgTopLeftPart = new Rectangle(
                    this.TabRect.Left - 2 * width,
                    this.TabRect.Height - 2 * width,
                    width * 2 + 1, width * 2 + 1);

                Region bgTopLeft = RegionWorker.GetRoundedRectRgn(
                    bgTopLeftPart, INT_BALLOON_CORNER_RADIUS - 2);

                Rectangle tab_ConnectTopLeftPart = new Rectangle(
                    this.TabRect.Left - width,
                    this.TabRect.Height - width,
                    width, width);

                Region tab_ConnectTopLeft = new Region(tab_ConnectTopLeftPart);
                tab_ConnectTopLeft.Exclude(bgTopLeft);
                returnRegion.Union(tab_ConnectTopLeft);
                bgTopLeft.Dispose();
                tab_ConnectTopLeft.Dispose();
            }

            // The same fillet is built on the right, but only when the tab does not reach the
            // right edge.
            if ((this.TabRect.Location.X +
                  this.TabRect.Width) != this.Width)
            {
                int width = INT_BALLOON_CORNER_RADIUS * 2 +
                                     INT_BALLOON_CORNER_RADIUS;
                Rectangle bgTopRightPart = new Rectangle(
                    this.TabRect.Right,
                    this.TabRect.Height - 2 * width,
                    width * 2, width * 2 + 1);

                Region bgTopRight = RegionWorker.GetRoundedRectRgn(
                    bgTopRightPart, INT_BALLOON_CORNER_RADIUS - 2);

                Rectangle tab_ConnectTopRightPart = new Rectangle(
                    this.TabRect.Right,
                    this.TabRect.Height - width,
                    width, width);

                Region tab_ConnectTopRight = new Region(tab_ConnectTopRightPart);
                tab_ConnectTopRight.Exclude(bgTopRight);
                returnRegion.Union(tab_ConnectTopRight);
                bgTopRight.Dispose();
                tab_ConnectTopRight.Dispose();
            }
            return returnRegion;
        }

        /// <summary>
        /// Helper function to get the rect
        ///  that the close icon should reside in
        /// </summary>
        /// <returns>The close icon rect</returns>
        protected Rectangle GetCloseIconRect()
        {
            // The close mark sits 13 px from the right edge, just below the tab. For example, with
            // Width 300: x = 300 - 1 - 8 - 4 = 287, y = 16 + 1 + 2 = 19, and the size is 8x8.
            return new Rectangle(this.Width - MarginInner - CloseIconSize - 4,
                                 TabRect.Height + MarginInner + 2,
                                 CloseIconSize, CloseIconSize);
        }

        /// <summary>
        /// Resizes the window to its contents and places the tab
        ///  relative to the toolbar it belongs to.
        /// </summary>
        /// <param name="toolbarWidth">width of the toolbar</param>
        /// <param name="tabStart">start of the tab within the toolbar</param>
        /// <param name="tabWidth">width of the tab</param>
        /// <param name="tabHeight">height of the tab</param>
        public void ReSetAttribute(int toolbarWidth, int tabStart, int tabWidth, int tabHeight)
        {
            Size size = MeasureSize();
            this.Width = size.Width;
            this.Height = size.Height;
            // The tab is placed so that its distance from the balloon's right edge matches its
            // distance from the toolbar's right edge. For example, with toolbar 400, tabStart 350
            // and Width 300, the left edge is 250.
            mTabRect = new Rectangle(this.Width - (toolbarWidth - tabStart), 0, tabWidth, tabHeight);
            // The region depends on both the new size and the new tab, so it is rebuilt last.
            this.Region = GetClientRegion();
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets the top margin of the infoballoon rect
        /// </summary>
        protected int MarginTop
        {
            get { return mMarginTop; }
        }

        /// <summary>
        /// Gets the margin inside of
        /// the metrics rect.
        /// </summary>
        protected int MarginInner
        {
            get { return mMarginInner; }
        }

        /// <summary>
        /// Gets the bottom margin of the metrics rect
        /// </summary>
        protected int MarginBottom
        {
            get { return mMarginBottom; }
        }

        /// <summary>
        /// Gets the close icon size
        ///  Close icons are square.
        /// </summary>
        protected int CloseIconSize
        {
            get { return mCloseIconSize; }
        }

        /// <summary>
        /// Gets if fading is enabled for this balloon control.
        /// </summary>
        internal bool IsFadingEnabled
        {
            get { return mEnableFading; }
        }

        /// <summary>
        /// Gets the display duration for the balloons in seconds
        /// </summary>
        public int DisplayDuration
        {
            // The value is converted back to whole seconds by integer division.
            get { return mDisplayDuration / 1000; }
        }

        /// <summary>
        /// Gets the tab rect size
        /// </summary>
        protected Rectangle TabRect
        {
            get { return mTabRect; }
        }
      #endregion

        #region Event Handlers, Delegates, Class Members and Properties
        /// <summary>
        /// This event is used to trigger closing of the balloon window.
        /// 
        /// ClosedByUser To be fired when the user closes the window by hitting the close X.
        /// ClosedByTimer To be fired when window closes normally by fading out.
        /// 
        /// Memory Management Note:
        ///  The InfoBalloon class registers with these events then
        ///  unregisters appropriately when opening and closing
        ///  the window to prevent the class from lingering in memory.
        /// </summary>
        public BalloonClickedCloseEventHandler ClosedByUser;
        /// <summary>
        /// This is raised only by FadeOut, with null arguments.
        /// </summary>
        public EventHandler ClosedByTimer;

        private EventHandler<EventArgs> mBalloonItemClicked;

        /// <summary>
        /// This event is used to pass control back to the client when
        ///  the balloon is clicked.  
        /// </summary>
        public event EventHandler<EventArgs> BalloonItemClicked
        {
            // The Synchronized accessors lock the instance, so adds and removes from different
            // threads do not lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mBalloonItemClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mBalloonItemClicked -= value;
            }
        }
        #endregion
    }
}
