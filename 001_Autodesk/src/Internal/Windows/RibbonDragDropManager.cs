/*
 * Runs the ribbon's visual customization mode. Each ribbon control that enters the mode gets its
 * own overlay, which is added to an adorner layer and kept in a dictionary keyed by control until
 * Destroy removes it. The overlay's static events are subscribed when the dictionary is first
 * created and unsubscribed when its last overlay is removed, and the manager re-raises them as its
 * own instance events. While any overlay exists, raw key messages reported by the host application
 * are turned into WPF key events and raised on every overlay. Initialize turns key tips off and
 * Destroy turns them back on.
 */
using Autodesk.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Provides a drag/drop UI interface that allows a user to customize the ribbon visually.
    /// </summary>
    public class RibbonDragDropManager : DependencyObject
    {
        /// <summary>
        /// Window message identifiers that the key handler compares against the host's reported
        /// message.
        /// </summary>
        private const int WM_KEYDOWN = 256;
        private const int WM_KEYUP = 257;
        private const int WM_SYSKEYDOWN = 260;
        private const int WM_SYSKEYUP = 261;
        private const int WM_SYSCHAR = 262;

        /// <summary>
        /// Raised whenever the drag/drop "mode" changes or button tooltips are re-definned
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<RibbonDragDropActiveChangedEventArgs> DragDropActiveChanged;
        /// <summary>
        /// Raised whenever the drag/drop preview size changes
        /// </summary>
        [InternalUseOnly]
        public event EventHandler DragDropPreviewPanelSizeChange;
        /// <summary>
        /// Raised whenever the panel slideout open state changes if
        /// DragAndDropSlideOutLimitVisibility == HiddenOnDragNDropMode
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<RibbonDragDropSlideoutOpenedEventArgs> DragDropPanelSlideoutOpened;
        /// <summary>
        /// Raised by FireFloatingPanelFrameCreatedEvent, with the new frame as sender and empty
        /// arguments.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler FloatingPanelFrameCreated;
        /// <summary>
        /// Re-raised from the overlay's static DragStarted event, keeping the overlay's sender.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler DragDropDragStarted;
        /// <summary>
        /// Re-raised from the overlay's static DragEnded event, keeping the overlay's sender.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler DragDropDragEnded;
        /// <summary>
        /// One overlay per ribbon control taking part in the mode. It is null outside a session and
        /// created lazily by Initialize; its count decides DragAndDropActive.
        /// </summary>
        private Dictionary<RibbonControl, RibbonDragDropOverlay> overlays;
        internal RibbonDragDropManager()
        {
            // Does nothing unless at least one overlay exists. For each overlay it builds a WPF
            // key event from the host's message, so that event is raised once per overlay.
            ComponentManager.HostApplicationKeyPressed += (sender, e) =>
            {
                if (DragAndDropActive)
                {
                    if (overlays != null)
                    {
                        foreach (var overlay in overlays.Values)
                        {
                            // The new HwndSource fallback is reached only when there is no active
                            // WPF input source and none wraps the window, so a KeyEventArgs can
                            // still be given a non-null source; it is disposed once the key has
                            // been raised.
                            HwndSource ownSource = null;
                            var source = Keyboard.PrimaryDevice.ActiveSource ?? HwndSource.FromHwnd(e.Parameters.hwnd) ?? (ownSource = new HwndSource(0, 0, 0, 0, 0, String.Empty, e.Parameters.hwnd));
                            if (source != null)
                            {
                                var key = Key.None;
                                // Only wParam values 16, 17, 18 and 27 are translated. Any other
                                // value leaves Key.None, so no key event is raised for it.
                                switch (e.Parameters.wParam.ToInt32())
                                {
                                    case 16:
                                        key = Key.LeftShift;
                                        break;
                                    case 17:
                                        key = Key.LeftCtrl;
                                        break;
                                    case 18:
                                        key = Key.LeftAlt;
                                        break;
                                    case 27:
                                        key = Key.Escape;
                                        break;
                                }
                                if (key != Key.None)
                                {
                                    // Plain and system messages are treated alike. For example,
                                    // WM_SYSKEYDOWN with wParam 18 raises KeyDown for Key.LeftAlt
                                    // with timestamp 0 and sets IsSuccess.
                                    switch (e.Parameters.message)
                                    {
                                        case WM_SYSKEYUP:
                                        case WM_KEYUP:
                                            overlay.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, key) { RoutedEvent = Keyboard.KeyUpEvent });
                                            e.IsSuccess = true;
                                            break;
                                        case WM_KEYDOWN:
                                        case WM_SYSKEYDOWN:
                                            overlay.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, key) { RoutedEvent = Keyboard.KeyDownEvent });
                                            e.IsSuccess = true;
                                            break;
                                    }
                                }
                                // This check is independent of the mapping. An unmapped WM_KEYDOWN
                                // such as wParam 65 still sets IsSuccess, while an unmapped
                                // WM_SYSKEYDOWN and every WM_SYSCHAR leave it unchanged.
                                if (e.Parameters.message != WM_SYSKEYDOWN && e.Parameters.message != WM_SYSKEYUP && e.Parameters.message != WM_SYSCHAR)
                                {
                                    e.IsSuccess = true;
                                }
                            }
                            ownSource?.Dispose();
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The The tooltip definitions dependency property
        /// </summary>
        internal static readonly DependencyProperty DragAndDropButtonTooltipsProperty =
            DependencyProperty.Register("DragAndDropButtonTooltips", typeof(DragAndDropButtonTooltipDefinitions), typeof(RibbonDragDropManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// The Edit Button Tooltip definition
        /// </summary>
        /// <seealso cref="System.Windows.DependencyProperty"/>
        [DefaultValue(null)]
        [PublicApi]
        public DragAndDropButtonTooltipDefinitions DragAndDropButtonTooltips
        {
            // Reads null when nothing is set, which is also the registered default.
            get { return this.GetValue(DragAndDropButtonTooltipsProperty) as DragAndDropButtonTooltipDefinitions; }
            set { this.SetValue(DragAndDropButtonTooltipsProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="System.Windows.DependencyProperty"/> for the DragAndDropEnabled property.
        /// </summary>
        internal static readonly DependencyProperty DragAndDropEnabledProperty =
            DependencyProperty.Register("DragAndDropEnabled", typeof(bool), typeof(RibbonDragDropManager), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange, null));

        /// <summary>
        /// Gets or sets a value indicating whether this DragAndDrop mode functionality is enabled.
        /// </summary>
        [DefaultValue(false)]
        [PublicApi]
        public bool DragAndDropEnabled
        {
            get
            {
                return (bool)this.GetValue(DragAndDropEnabledProperty);
            }
            set
            {
                // Enabling also switches on the global RibbonItem_EnableParentProperty flag.
                // Disabling leaves that flag as it is.
                if (value)
                { 
                    RibbonGlobalSettings.RibbonItem_EnableParentProperty = true;
                }
                this.SetValue(DragAndDropEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether DragAndDropMode is currently active
        /// </summary>
        [PublicApi]
        public bool DragAndDropActive
        {
            get
            {
                // A null dictionary and an empty one both read as inactive.
                return overlays != null && overlays.Count > 0;
            }
            set
            {
                // Without a dictionary the setter does nothing, so assigning true cannot start the
                // mode; only Initialize creates overlays.
                if (overlays != null)
                {
                    // Iterates over a copy of the keys, so the dictionary can change while each
                    // control's flag is set without breaking the enumeration.
                    foreach (var control in overlays.Keys.ToList())
                    {
                        control.DragAndDropActive = value;
                    }
                    // Assigning false also drops every overlay reference and calls the overlay's
                    // static Free, after which the getter reads false.
                    if (!value)
                    {
                        overlays = null;
                        RibbonDragDropOverlay.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Adds an overlay for one ribbon control and does nothing when no adorner layer is given.
        /// Because the overlay events are static, they are subscribed only when the dictionary is
        /// created, so the handlers are attached once per session rather than once per control.
        /// </summary>
        internal void Initialize(RibbonControl ribbonControl, AdornerLayer adornerLayer, DockPanel adornedElement)
        {
            if (adornerLayer != null)
            {
                ComponentManager.Settings.KeyTipManager.KeyTipsDisabled = true;
                if (overlays == null)
                {
                    //Initialize
                    overlays = new Dictionary<RibbonControl, RibbonDragDropOverlay>();
                    RibbonDragDropOverlay.PreviewPanelSizeChange += RibbonDragDropOverlay_PreviewPanelSizeChange;
                    RibbonDragDropOverlay.SlideoutOpened += RibbonDragDropOverlay_SlideoutOpened;
                    RibbonDragDropOverlay.DragStarted += RibbonDragDropOverlay_DragStarted;
                    RibbonDragDropOverlay.DragEnded += RibbonDragDropOverlay_DragEnded;
                }
                var newOverlay = new RibbonDragDropOverlay(ribbonControl, adornedElement);
                // Dictionary.Add throws if the same control is initialized twice without an
                // intervening Destroy.
                overlays.Add(ribbonControl, newOverlay);
                adornerLayer?.Add(newOverlay);
                // Here the ribbon control is the sender and the arguments are null, so handlers
                // must allow a null argument object.
                if (this.DragDropActiveChanged != null)
                {
                    this.DragDropActiveChanged.Invoke(ribbonControl, null);
                }
            }
        }

        private void RibbonDragDropOverlay_DragEnded(object sender, EventArgs e)
        {
            DragDropDragEnded?.Invoke(sender, e);
        }

        private void RibbonDragDropOverlay_DragStarted(object sender, EventArgs e)
        {
            DragDropDragStarted?.Invoke(sender, e);
        }

        void RibbonDragDropOverlay_SlideoutOpened(object sender, RibbonDragDropSlideoutOpenedEventArgs e)
        {
            DragDropPanelSlideoutOpened?.Invoke(sender, e);
        }

        /// <summary>
        /// Notifications whose sender is null are not passed on.
        /// </summary>
        private void RibbonDragDropOverlay_PreviewPanelSizeChange(object sender, EventArgs e)
        {
            if (sender != null)
            {
                DragDropPreviewPanelSizeChange?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Removes the control's overlay from the adorner layer and the dictionary. When that
        /// empties the dictionary, the session is ended and the static overlay handlers are
        /// detached, which allows the next Initialize to subscribe them again.
        /// </summary>
        internal void Destroy(RibbonControl ribbonControl, AdornerLayer adornerLayer)
        {
            if (overlays != null && overlays.ContainsKey(ribbonControl))
            {
                adornerLayer?.Remove(overlays[ribbonControl]);
                overlays.Remove(ribbonControl);
                if (overlays.Count == 0)
                {
                    // The dictionary is empty at this point, so the setter's loop does nothing; it
                    // only nulls the dictionary and calls Free.
                    DragAndDropActive = false;
                    RibbonDragDropOverlay.PreviewPanelSizeChange -= RibbonDragDropOverlay_PreviewPanelSizeChange;
                    RibbonDragDropOverlay.SlideoutOpened -= RibbonDragDropOverlay_SlideoutOpened;
                    RibbonDragDropOverlay.DragStarted -= RibbonDragDropOverlay_DragStarted;
                    RibbonDragDropOverlay.DragEnded -= RibbonDragDropOverlay_DragEnded;
                }
            }
            // Key tips are re-enabled on every call, even when the control had no overlay.
            ComponentManager.Settings.KeyTipManager.KeyTipsDisabled = false;
        }

        internal void FireFloatingPanelFrameCreatedEvent(RibbonPanelFrame frame)
        {
            FloatingPanelFrameCreated?.Invoke(frame, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the notification in Initialize, this passes the manager as sender and carries the
        /// new state.
        /// </summary>
        internal void FireDragDropActiveChangedEvent(bool value)
        {
            this.DragDropActiveChanged?.Invoke(this, new RibbonDragDropActiveChangedEventArgs(value));
        }

        /// <summary>
        /// Holds the tooltips for the customization buttons; DragAndDropButtonTooltips stores it.
        /// Any of its tooltips may be left null.
        /// </summary>
        public class DragAndDropButtonTooltipDefinitions
        {
            /// <summary>
            /// The Customize button tooltip
            /// </summary>
            public RibbonToolTip CustomizeButtonTooltip { get; set; }

            /// <summary>
            /// The Customize button tooltip that is shown when the button is disabled
            /// </summary>
            public RibbonToolTip CustomizeButtonDisabledTooltip { get; set; }

            /// <summary>
            /// The Sava Customizations button tooltip
            /// </summary>
            public RibbonToolTip SaveButtonTooltip { get; set; }

            /// <summary>
            /// The Cancel Customizations button tooltip
            /// </summary>
            public RibbonToolTip CancelButtonTooltip { get; set; }
        }
    }

    /// <summary>
    /// Provides data for the RibbonDragDropManager.DragDropPanelSlideoutOpened event.
    /// </summary>
    public class RibbonDragDropSlideoutOpenedEventArgs : EventArgs
    {
        public enum RibbonDragDropSlideoutOpenState
        {
            AlreadyOpened,
            Opened,
            Closed
        }

        /// <summary>
        /// Gets the <see cref="RibbonDragDropSlideoutOpenedEventArgs.RibbonDragDropSlideoutOpenState"/> of Slideout.
        /// </summary>
        public RibbonDragDropSlideoutOpenState State { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonDragDropSlideoutOpenedEventArgs"/> class with the
        /// specified open state.
        /// </summary>
        /// <param name="openState">The state of the Slideout Open</param>
        internal RibbonDragDropSlideoutOpenedEventArgs(RibbonDragDropSlideoutOpenState openState)
        {
            State = openState;
        }
    }

    /// <summary>
    /// Arguments for DragDropActiveChanged when it is raised through
    /// FireDragDropActiveChangedEvent; the notification from Initialize passes null instead.
    /// </summary>
    public class RibbonDragDropActiveChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the value passed to FireDragDropActiveChangedEvent.
        /// </summary>
        public bool State { get; internal set; }

        internal RibbonDragDropActiveChangedEventArgs(bool endState)
        {
            State = endState;
        }
    }
}
