/*
 * Turns a ribbon, a ribbon panel or a slide-out popup into an edit surface where items are
 * dragged, resized or deleted, tabs switch and slide-outs open by click or, during a drag, by
 * hovering. One process-wide low-level mouse hook feeds all input. Its callback finds the
 * registered overlay whose stored screen rectangle holds the cursor and calls that overlay's move
 * and button handlers, which hit-test the adorned element. A ribbon-level overlay also creates
 * child overlays for slide-outs and floating panels. Drag state is static and shared by every
 * overlay, and RibbonDragDropRules performs the previews, drops, resizes and deletes.
 */
using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;
using Autodesk.Windows;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Adorner whose child is one outer canvas holding two stacked canvases, both sized to the
    /// adorned element through bindings. The first is a highlight layer and the second a hover
    /// layer that holds the RibbonDragDropControlOverlay. The class itself creates further
    /// instances for the slide-out popups and floating panels found by a ribbon-level overlay, and
    /// one set of static fields carries a drag across all of them.
    /// </summary>
    internal class RibbonDragDropOverlay : FrameworkElementAdorner
    {
        /// <summary>
        /// Raised when a slideout is opened or closed
        /// </summary>
        public static event EventHandler<RibbonDragDropSlideoutOpenedEventArgs> SlideoutOpened;

        /// <summary>
        /// Raised when we start displaying a drag preview
        /// </summary>
        public static event EventHandler DragStarted;


        /// <summary>
        /// Raised when we stop displaying a drag preview
        /// </summary>
        public static event EventHandler DragEnded;

        /// <summary>
        /// Raised when we update a panel's size
        /// </summary>
        public static event EventHandler PreviewPanelSizeChange;

        /// <summary>
        /// Debug-only helper: the Conditional attribute removes every call to it from builds
        /// without the DEBUG symbol. With left Ctrl and left Alt held, it finds the item under the
        /// click and walks up to the top element whose data context is a RibbonPanel. It then opens
        /// a 400 by 300 window titled with that panel's UID, and returns quietly when no panel is
        /// found.
        /// </summary>
        [Conditional("DEBUG")]
        private void Debug_ShowPanelStructure(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.PrimaryDevice.IsKeyDown(Key.LeftCtrl) && Keyboard.PrimaryDevice.IsKeyDown(Key.LeftAlt))
            {
                FrameworkElement itemElem = GetElementUnderMouse(e.GetPosition(sender as IInputElement));
                FrameworkElement fePanel = itemElem != null ? itemElem.FindTopVisualParentByDataContextType<RibbonPanel>() : null;
                RibbonPanel panelData = fePanel?.DataContext as RibbonPanel;
                if (panelData == null)
                {
                    return;
                }
                Window w = new Window();
                w.Title = string.Format("Debug Window for Panel {0}", panelData.UID);
                w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                w.WindowStyle = WindowStyle.SingleBorderWindow;
                w.Width = 400;
                w.Height = 300;
                TextBlock tb = new TextBlock() { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch };
                w.Content = tb;
                w.Show();
            }
        }

        /// <summary>
        /// Debug-only listing of a RibbonItem collection into a TextBlock, one line per item,
        /// indented by tabCount tab characters. Containers (items that are IRibbonItemSource) show
        /// only their type in parentheses; other items show their text followed by their type.
        /// Items whose text is null or empty are drawn red on black and the rest dark blue on
        /// white, so unlabelled items stand out.
        /// </summary>
        [Conditional("DEBUG")]
        private void Debug_RecurseRibbonItemCollection(IRibbonItemSource src, TextBlock tb, int tabCount)
        {
            foreach (RibbonItem item in src.Items)
            {
                // Line breaks (CR LF, a lone CR or a lone LF) are removed so each item stays on
                // one line; a two-line label "Save" and "All" reads "SaveAll".
                string t = string.IsNullOrEmpty(item.Text) ? "" : Regex.Replace(item.Text, @"\r\n?|\n", "");
                if (item is IRibbonItemSource)
                {
                    tb.Inlines.Add(new Run(string.Format("{0}({1})\n", new string('\t', tabCount), item.GetType()))
                    {
                        Foreground = string.IsNullOrEmpty(t) ? Brushes.Red : Brushes.DarkBlue,
                        Background = string.IsNullOrEmpty(t) ? Brushes.Black : Brushes.White
                    });
                }
                else
                {
                    tb.Inlines.Add(new Run(string.Format("{0}{1}", new string('\t', tabCount), t)));
                    tb.Inlines.Add(new Run(string.Format("({0})\n", item.GetType()))
                    {
                        Foreground = string.IsNullOrEmpty(t) ? Brushes.Red : Brushes.DarkBlue,
                        Background = string.IsNullOrEmpty(t) ? Brushes.Black : Brushes.White
                    });
                }
            }
        }

        /// <summary>
        /// Debug-only toggle: with left Ctrl, Alt and Shift all held, the shared theme's
        /// placeholder background flips between Transparent and Green. Any starting brush other
        /// than Transparent is replaced by Transparent.
        /// </summary>
        [Conditional("DEBUG")]
        private void Debug_ShowRibbonPlaceholder()
        {
            if (Keyboard.PrimaryDevice.IsKeyDown(Key.LeftCtrl) && Keyboard.PrimaryDevice.IsKeyDown(Key.LeftAlt) && Keyboard.PrimaryDevice.IsKeyDown(Key.LeftShift))
            {
                if (CurrentTheme.RibbonPlaceholderBackground == Brushes.Transparent)
                {
                    CurrentTheme.RibbonPlaceholderBackground = Brushes.Green;
                }
                else
                {
                    CurrentTheme.RibbonPlaceholderBackground = Brushes.Transparent;
                }
            }
        }

        /// <summary>
        /// Stores all ribbon control screen positions for mouse hooking
        /// </summary>
        private static OrderedDictionary<RibbonDragDropOverlay, Rect> ScreenLocations = null;

        /// <summary>
        /// Press position in the coordinates of the overlay that received the press, shared by all
        /// overlays. The move handler measures drag distance from it, and button-up and StartDrag
        /// hit-test at it rather than at the current cursor; StopDrag resets it to (0,0).
        /// </summary>
        private static Point DragOrigin;
        /// <summary>
        /// Theme dictionary loaded once by the first constructor and kept until Free clears it.
        /// </summary>
        private static RibbonDragDropThemeDictionary Themes;
        /// <summary>
        /// Child overlays this instance created for slide-out popups and floating panels, keyed by
        /// the adorner layer they sit in so a layer receives at most one; DestroyAdditionalOverlays
        /// removes them all.
        /// </summary>
        private Dictionary<AdornerLayer, RibbonDragDropOverlay> AdditionalOverlays;
        /// <summary>
        /// Resize styles recorded before edit mode replaced them, only for panels whose style was
        /// not None; UninitOverlay restores from it and then drops it.
        /// </summary>
        private Dictionary<RibbonPanel, RibbonResizeStyles> OriginalRibbonPanelResizeStyles;
        private FrameworkElement ParentControl;
        /// <summary>
        /// Tab or menu button that last got a synthesized MouseEnter, so the move handler can send
        /// it the matching MouseLeave.
        /// </summary>
        private FrameworkElement prevMouseHoverButton;
        /// <summary>
        /// Theme shared by every overlay; each constructor reselects it from
        /// ComponentManager.CurrentTheme.
        /// </summary>
        private static RibbonDragDropTheme currentTheme;

        /// <summary>
        /// Reused buffer filled by the hit-test callbacks; GetElementUnderMouse clears it before
        /// each test and reads only its first entry.
        /// </summary>
        private List<DependencyObject> HitResultsList = new List<DependencyObject>();

        /// <summary>
        /// Element whose hover timer is running, so repeated moves over the same element do not
        /// restart the 500 ms wait.
        /// </summary>
        private FrameworkElement prevHoverElement;
        
        /// <summary>
        /// Pending tab-switch or slide-out-open timer; null when nothing is waiting.
        /// </summary>
        private DispatcherTimer hoverTimer;

        /// <summary>
        /// Single low-level mouse hook for the whole process, installed by the first overlay to
        /// load and removed when a ribbon-level overlay unloads or Free runs.
        /// </summary>
        private static Autodesk.Private.Windows.MouseProcHook mouseHook;

        /// <summary>
        /// True from StartDrag until StopDrag; static so the overlay now under the cursor knows a
        /// drag begun over another overlay is still running.
        /// </summary>
        private static bool IsDragDropping = false;
        /// <summary>
        /// Hover adorner currently drawn (a RibbonDragDropControlOverlay whose Tag is the element
        /// it wraps), or null.
        /// </summary>
        private static FrameworkElement HoverControl = null;

        /// <summary>
        /// Scale from NativeMethods.GetDpiScale, recomputed on load and on display changes; 1.0
        /// until the first overlay loads.
        /// </summary>
        private static float SystemDpiScale = 1.0F;
        /// <summary>
        /// Physical to logical screen height ratio from GetPerMonitorDpiScale; hook points and
        /// stored rectangles are both multiplied by it so they compare in one space.
        /// </summary>
        private static float PerMonitorDpiScale = 1.0F;

        /// <summary>
        /// Slide-outs forced open for the current drag; StopDrag clears their KeepOpen flag and
        /// drops the list.
        /// </summary>
        private static List<RibbonSlideOutPanelPopup> SlideoutsToClose = null;
        /// <summary>
        /// Set while the cursor is on a hover adorner's resize grip; the move and button handlers
        /// then step aside so the grip alone handles the gesture.
        /// </summary>
        private static bool IsMouseOverItemResize = false;
        /// <summary>
        /// Left button state as seen by the hook-driven handlers: a move with it set and enough
        /// travel starts a drag, and a move with it clear ends one.
        /// </summary>
        private static bool IsMouseLeftButtonDown = false;

        /// <summary>
        /// rc becomes ParentControl and decides what InitOverlay does (whole ribbon, single panel
        /// or slide-out), while adornedElement is what the canvases cover and what hit tests run
        /// against. The constructor only builds visuals and wires events; the real setup waits for
        /// Loaded.
        /// </summary>
        public RibbonDragDropOverlay(FrameworkElement rc, UIElement adornedElement) : base(adornedElement)
        {
            if (Themes == null)
            {
                Themes = RibbonUtil.GetGenericResourceStrict("RibbonDragDropThemeDictionary") as RibbonDragDropThemeDictionary;
            }

            // The shared theme follows the host's color theme, Dark and Light by name and anything
            // else Default. It is re-evaluated for each new overlay, and the change applies to all
            // overlays because the field is static.
            if (ComponentManager.CurrentTheme == Autodesk.Internal.Windows.ThemeColorType.Dark)
            {
                currentTheme = Themes["RibbonDragDropTheme_Dark"];
            }
            else if (ComponentManager.CurrentTheme == Autodesk.Internal.Windows.ThemeColorType.Light)
            {
                currentTheme = Themes["RibbonDragDropTheme_Light"];
            }
            else
            {
                currentTheme = Themes["RibbonDragDropTheme_Default"];
            }

            ParentControl = rc;


            // The outer canvas takes the overlay background and is hit-test visible, so clicks
            // over the adorned element reach the overlay instead of the controls beneath; its Tag
            // points back to this instance.
            Canvas outer = CreateOverlay(adornedElement, currentTheme.RibbonOverlayBackground);
            outer.IsHitTestVisible = true;
            outer.Tag = this;

            // Child order matters: the highlight canvas is added first (index 0,
            // ContainerHighlightOverlay) and the hover canvas second (index 1, DragDropOverlay),
            // and those properties look them up by index. The highlight canvas stays hit-test
            // invisible so its rectangles never catch the pointer.
            Canvas hgltOverlay = CreateOverlay(outer, null);
            Canvas overlay = CreateOverlay(outer, null);
            overlay.IsHitTestVisible = true;
            outer.Children.Add(hgltOverlay);
            outer.Children.Add(overlay);
            Child = outer;

            // NB: explicitly set this as default adorner display position to ensure it redraws
            // when rolled-over by parent window's panel.  
            ChildPosition = AdornerPosition.Default;

            // Setup and teardown follow Loaded and Unloaded, so an overlay that leaves and
            // re-enters the tree is initialized again; a size change re-registers its screen
            // rectangle.
            Loaded += RibbonDragDropOverlay_Loaded;
            Unloaded += RibbonDragDropOverlay_Unloaded;
            SizeChanged += RibbonDragDropOverlay_SizeChanged;
            // Leaving the overlay drops the hover adorner and any drop placeholder a preview put
            // into a target container.
            MouseLeave += (object sender, MouseEventArgs args) =>
            {
                ClearTransients();
            };
            MouseRightButtonDown += RibbonDragDropOverlay_MouseRightButtonDown;
            KeyDown += RibbonDragDropOverlay_KeyDown;
            
        }

        /// <summary>
        /// Display changes can alter both scales used to map hook coordinates, so both are
        /// recomputed.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs args)
        {
            CalculateDpiScale();
        }

        private void CalculateDpiScale()
        {
            SystemDpiScale = (float)NativeMethods.GetDpiScale();
            PerMonitorDpiScale = GetPerMonitorDpiScale();
        }

        /// <summary>
        /// Create an adorner-sized overlay canvas on the given adorned element
        /// </summary>
        /// <param name="parent">Parent UI element over which to overlay</param>
        /// <param name="layerColor">Color to use as background for overlay</param>
        private Canvas CreateOverlay(UIElement parent, Brush layerColor)
        {
            // The canvas follows the parent's ActualWidth and ActualHeight through bindings, so it
            // resizes with the adorned element with no further code.
            Canvas overlay = new Canvas();
            overlay.Background = layerColor;
            overlay.Opacity = 1.0;

            // Hit testing starts off; the constructor turns it back on for the outer and hover
            // canvases only.
            overlay.IsHitTestVisible = false;

            // set overlay width and height = adorned element dimensions
            Binding w = new Binding("ActualWidth");
            w.Source = parent;
            overlay.SetBinding(Canvas.WidthProperty, w);
            Binding h = new Binding("ActualHeight");
            h.Source = parent;
            overlay.SetBinding(Canvas.HeightProperty, h);

            return overlay;
        }


        /// <summary>
        /// Adds a child overlay inside a panel's slide-out popup, whose content sits in its own
        /// adorner layer that the ribbon overlay does not cover. No overlay is added when the
        /// popup's child is not an AdornerDecorator, but the opened and closed handlers are still
        /// attached.
        /// </summary>
        private void CreateSlideoutOverlay(RibbonPanelControl rpc)
        {
            if (AdditionalOverlays == null)
            {
                AdditionalOverlays = new Dictionary<AdornerLayer, RibbonDragDropOverlay>();
            }
            if (SlideoutsToClose == null)
            {
                SlideoutsToClose = new List<RibbonSlideOutPanelPopup>();
            }

            AdornerDecorator decorator = rpc.PanelPopup.Child as AdornerDecorator;
            AdornerLayer curAdornerLayer = decorator?.AdornerLayer;
            // Keying by adorner layer means repeated calls for the same popup, such as from
            // ReinitOverlay or floating-panel scans, add no second overlay.
            if (curAdornerLayer != null && !AdditionalOverlays.ContainsKey(curAdornerLayer))
            {
                var slideoutOverlay = new RibbonDragDropOverlay(rpc.PanelPopup, decorator.Child);
                curAdornerLayer.Add(slideoutOverlay);
                AdditionalOverlays.Add(curAdornerLayer, slideoutOverlay);
            }

            // HACK: Opened event for slideouts is not raised in certain circumstances, try re-raising it
            if (rpc.PanelPopup.IsOpen)
            {
                // The null event argument marks the call as synthetic, which PanelSlideout_Opened
                // reports as AlreadyOpened rather than Opened.
                PanelSlideout_Opened(rpc.PanelPopup, null);
            }

            // A pair left by an earlier call is taken off first, so a popup holds one pair;
            // DestroyAdditionalOverlays takes it off again for the popups that got an overlay.
            rpc.PanelPopup.Opened -= PanelSlideout_Opened;
            rpc.PanelPopup.Closed -= PanelSlideout_Closed;
            rpc.PanelPopup.Opened += PanelSlideout_Opened;
            rpc.PanelPopup.Closed += PanelSlideout_Closed;
        }

        /// <summary>
        /// Tears down every child overlay: detaches the floating-frame drag handler from panel
        /// overlays and the popup handlers from slide-out overlays, removes each overlay from its
        /// adorner layer, then empties the map.
        /// </summary>
        private void DestroyAdditionalOverlays()
        {
            if (AdditionalOverlays != null)
            {
                foreach (KeyValuePair<AdornerLayer, RibbonDragDropOverlay> overlay in AdditionalOverlays)
                {
                    if (overlay.Value.ParentControl is RibbonPanelControl)
                    {
                        FloatingFrame frame = (overlay.Value.ParentControl as RibbonPanelControl).FindVisualParent<FloatingFrame>();
                        if (frame != null)
                        {
                            frame.DraggingStateChanged -= FloatingPanel_DraggingStateChanged;
                        }
                    }
                    if (overlay.Value.ParentControl is Popup)
                    {
                        (overlay.Value.ParentControl as Popup).Opened -= PanelSlideout_Opened;
                        (overlay.Value.ParentControl as Popup).Closed -= PanelSlideout_Closed;
                    }
                    overlay.Key.Remove(overlay.Value);
                }
                AdditionalOverlays.Clear();
            }
        }

        /// <summary>
        /// Adds a child overlay over each panel control in every floating panel frame of the
        /// ribbon, plus slide-out overlays for those panels, and listens to each frame's dragging
        /// state. ParentControl must be a RibbonControl here; InitOverlay and the frame-created
        /// event call it only from a ribbon-level overlay.
        /// </summary>
        private void CreateFloatingPanelOverlays()
        {
            foreach (RibbonPanelFrame floatingPanelFrame in (ParentControl as RibbonControl).FloatingPanelFrames)
            {
                // The frame is laid out first so its panel controls and their AdornerDecorators
                // exist in the visual tree before the search.
                floatingPanelFrame.UpdateLayout();
                var panels = floatingPanelFrame.FindAllVisualChildren<RibbonPanelControl>();
                foreach (var panel in panels)
                {
                    if (AdditionalOverlays == null)
                    {
                        AdditionalOverlays = new Dictionary<AdornerLayer, RibbonDragDropOverlay>();
                    }

                    AdornerDecorator decorator = panel.FindVisualChild<AdornerDecorator>();
                    AdornerLayer curAdornerLayer = decorator?.AdornerLayer;
                    if (curAdornerLayer != null && !AdditionalOverlays.ContainsKey(curAdornerLayer))
                    {
                        var rddOverlay = new RibbonDragDropOverlay(panel, decorator.Child);
                        curAdornerLayer.Add(rddOverlay);
                        AdditionalOverlays.Add(curAdornerLayer, rddOverlay);
                    }

                    // Called for every panel, even one already covered, because
                    // CreateSlideoutOverlay itself skips layers it already has.
                    CreateSlideoutOverlay(panel);
                }
                // A handler left on a frame seen before is taken off first, so each frame holds one.
                floatingPanelFrame.DraggingStateChanged -= FloatingPanel_DraggingStateChanged;
                floatingPanelFrame.DraggingStateChanged += FloatingPanel_DraggingStateChanged;
            }
        }

        /// <summary>
        /// While a floating frame moves, overlays registered at its old screen position must not
        /// react, so at PreDragging this overlay and every child overlay are hidden. At NotDragging
        /// the ribbon is laid out, this overlay shown again and reinitialized, which destroys the
        /// hidden child overlays and builds new ones at the frame's new place.
        /// </summary>
        private void FloatingPanel_DraggingStateChanged(object sender, FloatingFrame.DraggingStateChangedEventArgs e)
        {
            switch (e.State)
            {
                case FloatingFrame.DraggingStateChangedEventArgs.NotDragging:
                    (ParentControl as RibbonControl)?.UpdateLayout();
                    Visibility = Visibility.Visible;
                    // Dispatcher.Invoke runs the reinit synchronously when already on the
                    // dispatcher thread and marshals it there otherwise.
                    Dispatcher.Invoke(() =>
                    {
                        ReinitOverlay();
                    });
                    break;
                case FloatingFrame.DraggingStateChangedEventArgs.PreDragging:
                    foreach (RibbonDragDropOverlay overlay in AdditionalOverlays.Values)
                    {
                        overlay.Visibility = Visibility.Hidden;
                    }
                    this.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Makes the popup's child visible, reports the open to SlideoutOpened listeners, and
        /// refreshes every registered rectangle so the hook sees the popup's overlay where the
        /// popup now stands.
        /// </summary>
        private void PanelSlideout_Opened(object sender, EventArgs e)
        {
            RibbonSlideOutPanelPopup sop = sender as RibbonSlideOutPanelPopup;
            // * HACK FOR SLIDEOUTS THAT HAVE LEGACY UI THAT WAS FULLY CONSTRUCTED VIA A CUSTOM ICON UI (ie AFTER INIT template) -- may cause flicker on legacy UI
            sop.Child.Visibility = Visibility.Visible;
            SlideoutOpened?.Invoke(sop, new RibbonDragDropSlideoutOpenedEventArgs(e == null ? RibbonDragDropSlideoutOpenedEventArgs.RibbonDragDropSlideoutOpenState.AlreadyOpened : RibbonDragDropSlideoutOpenedEventArgs.RibbonDragDropSlideoutOpenState.Opened));
            UpdateScreenLocation();
        }

        /// <summary>
        /// Reports the close with the popup as sender; the popup's overlay keeps its rectangle
        /// until it is uninitialized.
        /// </summary>
        private void PanelSlideout_Closed(object sender, EventArgs e)
        {
            SlideoutOpened?.Invoke(sender, new RibbonDragDropSlideoutOpenedEventArgs(RibbonDragDropSlideoutOpenedEventArgs.RibbonDragDropSlideoutOpenState.Closed));
        }

        /// <summary>
        /// Ribbon-level setup: optionally records and replaces panel resize styles, highlights each
        /// visible, hit-testable panel control, gives it a slide-out overlay and a size-change
        /// relay, then covers floating panels and listens for new ones. A panel or slide-out
        /// overlay only highlights its own adorned element. In every case the rectangle is
        /// registered only when the overlay already has a size; a zero-sized one registers later
        /// through SizeChanged.
        /// </summary>
        private void InitOverlay(bool updateResizeStyle)
        {
            if (ParentControl is RibbonControl)
            {
                var ctlr = ParentControl as RibbonControl;

                // set ribbon resize values to defaults
                if (updateResizeStyle)
                {
                    if (OriginalRibbonPanelResizeStyles == null)
                    {
                        OriginalRibbonPanelResizeStyles = new Dictionary<RibbonPanel, RibbonResizeStyles>();
                    }
                    // Every panel on every tab switches to the fixed NeverHideText and
                    // NeverChangeImageSize style, with DragDropTouched cleared and items
                    // refreshed. A panel with style S is recorded as S; a panel already at None is
                    // not recorded and UninitOverlay returns it to None. Adding a panel already
                    // recorded throws, which is why reinits pass false.
                    ctlr.Tabs.SelectMany(t => t.Panels).Select(i => i).ToList().ForEach(panel =>
                    {
                        if (panel.ResizeStyle != RibbonResizeStyles.None)
                        {
                            OriginalRibbonPanelResizeStyles.Add(panel, panel.ResizeStyle);
                        }
                        panel.ResizeStyle = RibbonResizeStyles.NeverHideText | RibbonResizeStyles.NeverChangeImageSize;
                        panel.DragDropTouched = false;
                        panel.Items.ForceUpdate();
                    });
                }

                // Only panel controls visible and hit-testable right now get a highlight and
                // slide-out overlay; panels not visible now are picked up by a later reinit such
                // as ChangeTab's.
                ctlr.ApplyOnVisualChildren((FrameworkElement elem) =>
                {
                    if (elem.IsHitTestVisible && elem.IsVisible && elem is RibbonPanelControl)
                    {
                        HighlightContainerElement(elem);
                        CreateSlideoutOverlay(elem as RibbonPanelControl);
                        elem.SizeChanged += RibbonPanelControl_SizeChanged;
                    }
                });

                // UninitOverlay removes this handler first thing, so each init and uninit pair
                // leaves at most one subscription.
                ComponentManager.RibbonDragDropManager.FloatingPanelFrameCreated += RibbonDragDropManager_FloatingPanelFrameCreated;
                CreateFloatingPanelOverlays();
            }
            else if (ParentControl is RibbonPanelControl || ParentControl is RibbonSlideOutPanelPopup)
            {
                // only highlight the panel itself (though the panel-containing control may not have h/w yet)
                HighlightContainerElement(AdornedElement as FrameworkElement);
            }
            if (ActualWidth > 0 && ActualHeight > 0)
            {
                UpdateScreenLocation(new Size(ActualWidth, ActualHeight));
            }
        }

        private void RibbonDragDropManager_FloatingPanelFrameCreated(object sender, EventArgs e)
        {
            CreateFloatingPanelOverlays();
        }

        /// <summary>
        /// Relays panel size changes to PreviewPanelSizeChange listeners with the panel control as
        /// sender.
        /// </summary>
        private void RibbonPanelControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            PreviewPanelSizeChange?.Invoke(sender, e);
        }

        /// <summary>
        /// Reverses InitOverlay: drops the frame-created and panel size handlers, empties both
        /// canvases, destroys child overlays and unregisters this overlay's rectangle so the hook
        /// stops routing to it. Resize styles are restored only when updateResizeStyle is set and
        /// styles were recorded, which happens only for a RibbonControl.
        /// </summary>
        private void UninitOverlay(bool updateResizeStyle)
        {
            ComponentManager.RibbonDragDropManager.FloatingPanelFrameCreated -= RibbonDragDropManager_FloatingPanelFrameCreated;

            if (ParentControl is RibbonControl)
            {
                ParentControl.ApplyOnVisualChildren((FrameworkElement elem) =>
                {
                    if (elem is RibbonPanelControl)
                    {
                        elem.SizeChanged -= RibbonPanelControl_SizeChanged;
                    }
                });
            }
            // The children of both canvases are cleared but not the canvases themselves, so the
            // index-based layer lookups stay valid for the next init.
            foreach (Canvas c in (Child as Canvas).Children)
            {
                c.Children.Clear();
            }

            DestroyAdditionalOverlays();
            if (ScreenLocations != null)
                ScreenLocations.Remove(this);

            if (updateResizeStyle && OriginalRibbonPanelResizeStyles != null)
            {
                RibbonControl ribCtlr = ParentControl as RibbonControl;
                // Every panel on every tab gets its recorded style back, or None when none was
                // recorded; the tabs are then refreshed and the record dropped so the next full
                // init starts afresh.
                ribCtlr.Tabs.SelectMany(t => t.Panels).Select(i => i).ToList().ForEach(panel =>
                {
                    if (OriginalRibbonPanelResizeStyles.ContainsKey(panel))
                    {
                        panel.ResizeStyle = OriginalRibbonPanelResizeStyles[panel];
                    }
                    else
                    {
                        panel.ResizeStyle = RibbonResizeStyles.None;
                    }
                });
                ribCtlr.Tabs.ForceUpdate();
                OriginalRibbonPanelResizeStyles = null;
            }
        }

        /// <summary>
        /// Rebuilds highlights, child overlays and the screen rectangle after a layout change
        /// without touching resize styles, which stay in edit-mode form and stay recorded.
        /// </summary>
        private void ReinitOverlay()
        {
            UninitOverlay(false);
            InitOverlay(false);
        }

        /// <summary>
        /// Scales are computed before InitOverlay because its rectangle registration multiplies by
        /// them.
        /// </summary>
        void RibbonDragDropOverlay_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a loaded overlay follows display changes, so SystemEvents holds no overlay
            // that has been unloaded, such as one in a closed slide-out.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            CalculateDpiScale();
            InitOverlay(true);
            
            // The hook is shared: only the first overlay to load installs it, and
            // MouseHookCallback routes each event to whichever registered overlay is under the
            // cursor.
            if (mouseHook == null)
            {
                mouseHook = new Autodesk.Private.Windows.MouseProcHook(MouseHookCallback, NativeMethods.HookType.WH_MOUSE_LL);
                mouseHook.Install();
            }
            
        }

        /// <summary>
        /// Child overlays unload without touching the hook or the drag; only a ribbon-level overlay
        /// ends a running drag, raising DragEnded, and uninstalls the hook.
        /// </summary>
        void RibbonDragDropOverlay_Unloaded(object sender, RoutedEventArgs e)
        {
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            UninitOverlay(true);
            if (ParentControl is RibbonControl)
            {
                StopDrag(true);
                if (mouseHook != null)
                {
                    mouseHook.Uninstall();
                    mouseHook = null;
                }
            }
        }

        /// <summary>
        /// Resize steps apply only while the left button is down; any exception from DoResize is
        /// discarded so it does not propagate out of this event handler.
        /// </summary>
        private void CtrlOverlay_Resizing(object sender, RibbonDragDropControlOverlay.ControlResizeEventArgs e)
        {
            try
            {
                if (e.OriginalMouseEventArgs.LeftButton == MouseButtonState.Pressed)
                {
                    RibbonDragDropRules.DoResize(sender as FrameworkElement, e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clearing the button flag keeps the next move from treating the finished resize as the
        /// start of an item drag.
        /// </summary>
        private void CtrlOverlay_ResizeEnded(object sender, EventArgs e)
        {
            DragEnded?.Invoke(sender, e);
            IsMouseLeftButtonDown = false;
        }

        private void CtrlOverlay_ResizeStarted(object sender, EventArgs e)
        {
            DragStarted?.Invoke(sender, e);
        }

        /// <summary>
        /// After RibbonDragDropRules deletes the item, the hover adorner and any placeholder are
        /// cleared, since the adorner wraps the deleted element.
        /// </summary>
        private void CtrlOverlay_DeleteClicked(object sender, EventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            if (fe?.DataContext != null)
            {
                if (RibbonDragDropRules.DoDelete(fe))
                {
                    ClearTransients();
                }
            }
        }

        /// <summary>
        /// Records the press point as a left press does, and logs a right click through
        /// RibbonDragDropADP only when nothing movable lies under it.
        /// </summary>
        private void RibbonDragDropOverlay_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragOrigin = e.GetPosition(sender as UIElement);
            FrameworkElement elem = this.GetElementUnderMouse(DragOrigin);
            if (elem == null)
            {
                if (RibbonDragDropADP.IsUsable)
                {
                    RibbonDragDropADP.LogMouseClick(RibbonDragDropADP.LoggableMouseClickType.Right, RibbonDragDropADP.LoggableControlType.RibbonOverlay);
                }
            }
        }

        /// <summary>
        /// Logs Shift, Alt, Ctrl and Escape presses, tagged Editing while a drag runs and Exploring
        /// otherwise; other keys, and an unusable logger, do nothing.
        /// </summary>
        private void RibbonDragDropOverlay_KeyDown(object sender, KeyEventArgs e)
        {
            if (RibbonDragDropADP.IsUsable)
            {
                switch (e.Key)
                {
                    case Key.LeftShift:
                    case Key.RightShift:
                        RibbonDragDropADP.LogKeyDown(IsDragDropping ? RibbonDragDropADP.LoggableEditState.Editing : RibbonDragDropADP.LoggableEditState.Exploring, RibbonDragDropADP.LoggableKeys.Shift);
                        break;
                    case Key.LeftAlt:
                    case Key.RightAlt:
                        RibbonDragDropADP.LogKeyDown(IsDragDropping ? RibbonDragDropADP.LoggableEditState.Editing : RibbonDragDropADP.LoggableEditState.Exploring, RibbonDragDropADP.LoggableKeys.Alt);
                        break;
                    case Key.LeftCtrl:
                    case Key.RightCtrl:
                        RibbonDragDropADP.LogKeyDown(IsDragDropping ? RibbonDragDropADP.LoggableEditState.Editing : RibbonDragDropADP.LoggableEditState.Exploring, RibbonDragDropADP.LoggableKeys.Ctrl);
                        break;
                    case Key.Escape:
                        RibbonDragDropADP.LogKeyDown(IsDragDropping ? RibbonDragDropADP.LoggableEditState.Editing : RibbonDragDropADP.LoggableEditState.Exploring, RibbonDragDropADP.LoggableKeys.Esc);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Called by the mouse hook with a synthesized event; GetPosition asks the mouse device for
        /// the live cursor position relative to the overlay, so coordinates are current even though
        /// the event carries none. It ends a drag whose button is up, starts one after enough
        /// travel, fakes enter and leave for tab and menu buttons, then drives either the drop
        /// preview or the hover adorner.
        /// </summary>
        private void Child_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMouseOverItemResize)
            {
                return;
            }

            Point pt = e.GetPosition(sender as UIElement);
            // A drag with the button already up means the release was not seen here; the drag ends
            // and DragEnded fires.
            if (IsDragDropping && !IsMouseLeftButtonDown)
            {
                StopDrag(true);
            }
            if (!IsDragDropping && IsMouseLeftButtonDown)
            {
                // A drag window still open blocks a new drag start.
                if (CustomDragWindow != null)
                {
                    return;
                }
                // A hover adorner in the middle of a resize keeps the press from becoming an item
                // drag.
                if (HoverControl != null)
                {
                    var handler = HoverControl as RibbonDragDropControlOverlay;
                    if (handler.IsResizing)
                        return;
                }
                // Travel in either axis beyond the system drag thresholds starts the drag: with
                // thresholds of 4, a move of 3 right and 5 down starts it because 5 > 4, while 3
                // right and 4 down does not.
                if (Math.Abs(pt.X - DragOrigin.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(pt.Y - DragOrigin.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    StartDrag();
                }
            }

            FrameworkElement hoverElement = GetElementUnderMouse(pt);
            // fake in mouse enter/leave for btnTabs and MenuFlatButton elements
            if (!(hoverElement is MenuFlatButton) && prevMouseHoverButton != null)
            {
                // The previously entered button gets a synthetic MouseLeave once the cursor is off
                // any MenuFlatButton, pairing the MouseEnter raised in the hover branch below.
                prevMouseHoverButton.RaiseEvent(new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0)
                {
                    RoutedEvent = MouseLeaveEvent,
                    Source = this
                });
                prevMouseHoverButton = null;
            }

            // dragging move/preview
            if (IsDragDropping && CustomDragWindow != null)
            {
                // During a drag, tab buttons and title bars arm the 500 ms hover timer, menu
                // buttons cancel all pending work, and items other than placeholders and the
                // dragged item itself arm the 200 ms preview timer.
                DragDropCursorWindowData ddcwd =
                    (DragDropCursorWindowData)CustomDragWindow.Tag;
                if (hoverElement != null)
                {
                    // hit panel
                    if (hoverElement is RibbonTabButton || IsPanelTitleBar(hoverElement))
                    {
                        // The preview placeholder is withdrawn first, so a tab or title bar never
                        // leaves a half-shown drop position while the tab switch or slide-out open
                        // is pending.
                        RibbonDragDropRules.CancelDropPreview(ddcwd);
                        ClearTransients();
                        StopPreviewTimer(ddcwd);
                        StartHoverTimer(hoverElement);
                    }
                    else if (hoverElement is MenuFlatButton)
                    {
                        RibbonDragDropRules.CancelDropPreview(ddcwd);
                        ClearTransients();
                        StopPreviewTimer(ddcwd);
                        StopHoverTimer();
                    }
                    else if (hoverElement?.DataContext != null)
                    {
                        FrameworkElement itemElem = hoverElement.FindVisualParent<RibbonItemControl>() ?? hoverElement;
                        RibbonItem containerObj = itemElem.DataContext as RibbonItem;
                        // Hovering the placeholder or the dragged item leaves the current preview
                        // in place; StartPreviewTimer itself ignores a repeat of the element
                        // already armed.
                        if (!(containerObj is RibbonDragDropPlaceholder) && containerObj != ddcwd.SourceControlData)
                        {
                            StopHoverTimer();
                            StopPreviewTimer(ddcwd);
                            StartPreviewTimer(itemElem, ddcwd);
                        }
                    }
                }
                else
                {
                    // Over empty space, only a drag that has a placeholder looks for a panel or
                    // row panel under the cursor.
                    if (ddcwd.PlaceHolderData != null)
                    {
                        FrameworkElement panel = GetElementUnderMouse(pt, RibbonPanelHitDirectTestResult);
                        if (panel != null && panel.DataContext is RibbonPanel)
                        {
                            RibbonPanelControl pc = panel.FindVisualParent<RibbonPanelControl>();
                            // slideout needs to be opened (for legacy panels that don't actually have slideouts defined)
                            if (pc != null && pc.IsCollapsedNow)
                            {
                                RibbonPanel p = panel.DataContext as RibbonPanel;
                                // A collapsed panel shows no drop position until its slide-out
                                // opens, so the slide-out is opened and the preview waits for a
                                // later move.
                                p.OpenSlideoutNow();
                            }
                            else
                            {
                                // An expanded panel with no item under the cursor gets an
                                // empty-panel preview, with a last argument of 0.
                                RibbonDragDropRules.PreviewEmptyPanelDrop(ddcwd, panel, 0);
                            }
                        }
                        // not over any panel area.. clear preview
                        else
                        {
                            RibbonDragDropRules.CancelDropPreview(ddcwd);
                        }
                    }
                }
            }
            // mouse hover
            else if (hoverElement != null)
            {
                // fake in mouse enter/leave for btnTabs and MenuFlatButton elements
                if (hoverElement is RibbonTabButton || hoverElement is MenuFlatButton)
                {
                    // Tab and menu buttons do not receive the pointer while the overlay covers
                    // them, so MouseEnter is raised on them directly and the button is remembered
                    // for the later MouseLeave.
                    hoverElement.RaiseEvent(new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0)
                    {
                        RoutedEvent = MouseEnterEvent,
                        Source = this
                    });
                    prevMouseHoverButton = hoverElement;
                }
                else
                {
                    // not on panel text where we are waiting for slideout open
                    if (!IsPanelTitleBar(hoverElement))
                    {
                        // overlay hasn't already been drawn by mouse hover
                        if (HoverControl == null || HoverControl.Tag != hoverElement)
                        {
                            // A hover adorner is rebuilt only when the element changes (checked
                            // through the adorner's Tag) and the element has a visible, non-zero
                            // size, so moving within one element keeps the same adorner.
                            if (hoverElement.ActualHeight > 0 && hoverElement.ActualWidth > 0 && hoverElement.Visibility == Visibility.Visible)
                            {
                                HoverControl = null;
                                DragDropOverlay.Children.Clear();

                                // placeholder object doesn't have an explicit control overlay
                                if (!(hoverElement.DataContext is RibbonPlaceholder) &&
                                    !(hoverElement.DataContext is RibbonDragDropPlaceholder) &&
                                    (hoverElement.DataContext as RibbonItem).AllowDragDropMove)
                                {
                                    // Placeholders and items that disallow moves get no adorner,
                                    // and a control overlay that reports itself invalid is
                                    // dropped, leaving the hover layer empty.
                                    RibbonDragDropControlOverlay ctrlOverlay = new RibbonDragDropControlOverlay(hoverElement, DragDropOverlay);
                                    if (ctrlOverlay.IsValid)
                                    {
                                        ctrlOverlay.DeleteClicked +=
                                            CtrlOverlay_DeleteClicked;
                                        ctrlOverlay.Resizing +=
                                            CtrlOverlay_Resizing;
                                        ctrlOverlay.ResizeStarted +=
                                            CtrlOverlay_ResizeStarted;
                                        ctrlOverlay.ResizeEnded +=
                                            CtrlOverlay_ResizeEnded;
                                        ctrlOverlay.ResizeMouseEnter +=
                                            CtrlOverlay_ResizeMouseEnter;
                                        ctrlOverlay.ResizeMouseLeave +=
                                            CtrlOverlay_ResizeMouseLeave;

                                        // The Tag ties the adorner to its element for the rebuild
                                        // check above, and the adorner takes keyboard focus.
                                        ctrlOverlay.Tag = hoverElement;
                                        ctrlOverlay.CurrentTheme = RibbonDragDropOverlay.currentTheme;
                                        ctrlOverlay.Focus();
                                        HoverControl = ctrlOverlay;
                                        DragDropOverlay.Children.Add(HoverControl);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Not dragging and no movable element: a panel under the cursor can still open a
                // collapsed panel's slide-out, and anywhere else the hover adorner is removed.
                FrameworkElement panel = GetElementUnderMouse(pt, RibbonPanelHitDirectTestResult);
                if (panel != null && panel.DataContext is RibbonPanel)
                {
                    RibbonPanelControl pc = panel.FindVisualParent<RibbonPanelControl>();
                    // slideout needs to be opened (for legacy panels that don't actually have slideouts defined)
                    if (pc != null && pc.IsCollapsedNow)
                    {
                        RibbonPanel p = panel.DataContext as RibbonPanel;
                        p.OpenSlideoutNow();
                    }
                }
                // Empty area.. Remove any hover adorner
                else
                {
                    HoverControl = null;
                    DragDropOverlay.Children.Clear(); 
                }
            }
        }

        /// <summary>
        /// Enter and leave on a resize grip set and clear the flag that makes the move and button
        /// handlers step aside.
        /// </summary>
        private void CtrlOverlay_ResizeMouseLeave(object sender, EventArgs e)
        {
            IsMouseOverItemResize = false;
        }

        private void CtrlOverlay_ResizeMouseEnter(object sender, EventArgs e)
        {
            IsMouseOverItemResize = true;
        }

        /// <summary>
        /// Release handler fed by the hook. During a drag it releases the source panel's pinned
        /// minimum size, asks RibbonDragDropRules to drop, announces size changes for both frames
        /// on success and ends the drag. Without a drag it acts as a click on the element under the
        /// press point, not the release point.
        /// </summary>
        private void Child_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The flag is cleared before the resize check so a release on a resize grip also
            // counts as the button going up.
            IsMouseLeftButtonDown = false;

            if (IsMouseOverItemResize)
            {
                return;
            }

            if (IsDragDropping && CustomDragWindow != null)
            {
                var customData = (DragDropCursorWindowData)CustomDragWindow.Tag;

                if (CustomDragWindow != null)
                {
                    // StartDrag pinned MinHeight and MinWidth to the panel's size; they are
                    // released before the drop so the panel can take the size of its new contents.
                    customData.SourcePanelControl.MinHeight = 0;
                    customData.SourcePanelControl.MinWidth = 0;
                }

                if (RibbonDragDropRules.DoDrop(customData))
                {
                    // sender is the overlay under the release, so its frame is the target's, and
                    // the second call covers the frame the item came from; FindVisualParent may
                    // yield null for either.
                    PreviewPanelSizeChange?.Invoke((sender as FrameworkElement).FindVisualParent<RibbonPanelFrame>(), new EventArgs());
                    PreviewPanelSizeChange?.Invoke(customData.SourceControl.FindVisualParent<RibbonPanelFrame>(), new EventArgs());
                }
                StopDrag(true);
            }
            // not dragging
            else
            {
                FrameworkElement hoverElement = GetElementUnderMouse(DragOrigin);
                if (hoverElement != null)
                {
                    // panel tab selection
                    if (hoverElement is RibbonTabButton)
                    {
                        ChangeTab(hoverElement as RibbonTabButton);
                    }
                    else if (hoverElement is MenuFlatButton)
                    {
                        // Menu buttons act on mouse-up, so a synthetic PreviewMouseUp is raised on
                        // them.
                        hoverElement.RaiseEvent(new MouseButtonEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0, MouseButton.Left)
                        {
                            RoutedEvent = PreviewMouseUpEvent,
                            Source = this
                        });

                    }
                    // panel slideout
                    else if (IsPanelTitleBar(hoverElement))
                    {
                        // A click on a panel title bar toggles: a pinned slide-out is unpinned and
                        // closed, any other is opened.
                        OpenSlideout(hoverElement.DataContext as RibbonPanel, true);
                    }
                }
            }
        }

        /// <summary>
        /// Press handler fed by the hook. The flag is set even over a resize grip so the move
        /// handler knows the button is held; only outside a grip is the press point stored for drag
        /// distance and click handling.
        /// </summary>
        private void Child_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseLeftButtonDown = true;
            if (IsMouseOverItemResize)
            {
                return;
            }

            DragOrigin = e.GetPosition(sender as UIElement);

            FrameworkElement hoverElement = GetElementUnderMouse(DragOrigin);
            if (hoverElement != null)
            {
                // fake down message for Part flat buttons (which ignore mouse down but accept up)
                if (hoverElement is RibbonTabButton || hoverElement is MenuFlatButton)
                {
                    hoverElement.RaiseEvent(new MouseButtonEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0, MouseButton.Left)
                    {
                        RoutedEvent = PreviewMouseDownEvent,
                        Source = this
                    });
                }
            }
        }

        /// <summary>
        /// Turns the press at DragOrigin into one of three actions. Presses on tab or menu buttons
        /// end at once without DragEnded; a panel title bar makes the panel float where it stands
        /// on screen; anything else becomes an item drag with a snapshot window that follows the
        /// cursor.
        /// </summary>
        private void StartDrag()
        {
            IsDragDropping = true;
            DragDropOverlay?.Children?.Clear();
            HoverControl = null;
            FrameworkElement hoverElement = GetElementUnderMouse(DragOrigin);

            if (hoverElement != null && hoverElement.ActualHeight > 0 && hoverElement.ActualWidth > 0)
            {
                if (hoverElement is RibbonTabButton || hoverElement is MenuFlatButton)
                {
                    StopDrag(false);
                }
                else if (IsPanelTitleBar(hoverElement))
                {
                    // PointToScreen gives device pixels, and dividing by SystemDpiScale gives the
                    // logical position handed to the floating panel: with a scale of 1.5, a title
                    // bar at (300, 120) gives (200, 80).
                    RibbonPanel moveablePanel = hoverElement.FindTopVisualParentByDataContextType<RibbonPanel>().DataContext as RibbonPanel;
                    Point ptStart = hoverElement.PointToScreen(new Point(0, 0));
                    // convert start point logical dpi
                    ptStart = new Point(ptStart.X / SystemDpiScale, ptStart.Y / SystemDpiScale);
                    moveablePanel.InitialFloatingLocation = ptStart;
                    moveablePanel.IsFloating = true;
                    StopDrag(false);
                }
                else
                {
                    FrameworkElement fe = hoverElement.FindVisualParent<RibbonItemControl>() ?? hoverElement;
                    FrameworkElement fePanel = fe.FindTopVisualParentByDataContextType<RibbonPanel>();
                    // When HomogenizeLayout reports a change to the panel, the panel is laid out
                    // again and the whole start repeats, so the hit test at DragOrigin sees the
                    // new arrangement.
                    if (fePanel != null && RibbonDragDropRules.HomogenizeLayout(fePanel.DataContext as RibbonPanel))
                    {
                        fePanel.UpdateLayout();
                        StartDrag();
                        return;
                    }

                    if (hoverElement?.DataContext != null && fePanel?.DataContext != null)
                    {
                        RibbonItem itemData = fe.DataContext as RibbonItem;
                        if (itemData != null)
                        {
                            // Placeholders and items that disallow moves end the attempt without a
                            // drag window.
                            if (itemData is RibbonPlaceholder ||
                                itemData is RibbonDragDropPlaceholder ||
                                !itemData.AllowDragDropMove)
                            {
                                return;
                            }
                            // Pinning the minimum size to the current size keeps the source panel
                            // from shrinking while the drag changes its contents; the pins are
                            // released at the drop and in CloseCustomDragDropWindow.
                            fePanel.MinHeight = fePanel.ActualHeight;
                            fePanel.MinWidth = fePanel.ActualWidth;

                            if (CustomDragWindow == null)
                            {
                                // The drag window shows a bitmap snapshot of the item, and Offset
                                // is the grab point in the item's own coordinates (DragOrigin
                                // taken to screen and back), so the snapshot keeps its place
                                // relative to the cursor. It is created only when no window exists
                                // yet.
                                CustomDragWindow = new BorderlessTransparentWindow(Generate_ShadowControl(hoverElement))
                                {
                                    IsEnabled = false,
                                    Offset = hoverElement.PointFromScreen(PointToScreen(DragOrigin)),
                                    Background = RibbonDragDropOverlay.currentTheme.RibbonItemContainerBackground
                                };
                                // The Tag carries the shared drag record: where the item came
                                // from, its element and data, and a placeholder built from the
                                // element, which previews place into a target container and
                                // ClearTransients removes again.
                                CustomDragWindow.Tag = new DragDropCursorWindowData()
                                {
                                    SourceOverlay = this,
                                    SourcePanelControl = fePanel,
                                    SourceContainer = itemData.Parent as IRibbonItemSource,
                                    SourceControl = hoverElement,
                                    SourceControlData = itemData,
                                    PlaceHolderData = new RibbonDragDropPlaceholder(hoverElement) { CurrentTheme = RibbonDragDropOverlay.CurrentTheme },
                                };
                            }
                            DragStarted?.Invoke(this, System.EventArgs.Empty);
                            // OverrideCursor applies to the whole application, so the grab cursor
                            // shows everywhere until StopDrag sets it back to null.
                            System.Windows.Input.Mouse.OverrideCursor = (System.Windows.Input.Cursor)RibbonDragDropOverlay.CurrentTheme.Cursors["RDD_HandGrab"];

                            // if the parent item is in a slideout, set slideout keep open so that drop can occur
                            FrameworkElement fePopupPanel = hoverElement.FindTopVisualParentByDataContextType<RibbonPanel>();
                            // The slide-out case is recognized by the panel element's type name
                            // containing "Popup", and its logical Parent is taken as the
                            // RibbonSlideOutPanelPopup; the list holds each popup once for
                            // StopDrag to release.
                            if (fePopupPanel != null && fePopupPanel.GetType().Name.Contains("Popup"))
                            {
                                var ssop = fePopupPanel.Parent as RibbonSlideOutPanelPopup;
                                ssop.KeepOpen = true;
                                if (SlideoutsToClose == null)
                                {
                                    SlideoutsToClose = new List<RibbonSlideOutPanelPopup>();
                                }
                                if (!SlideoutsToClose.Contains(ssop))
                                {
                                    SlideoutsToClose.Add(ssop);
                                }
                            }

                            if (RibbonDragDropADP.IsUsable) {
                                // Autodesk.Private.Windows.RibbonDragDropADP, Start Drag.
                                RibbonDragDropADP.DragData dragData = new RibbonDragDropADP.DragData();
                                dragData.Name = RibbonDragDropRules.PanelLayoutInfo.ExtractText(itemData);
                                dragData.TabName = ComponentManager.Ribbon.ActiveTab.Name;
                                dragData.PanelName = fePanel.FindVisualChild<RibbonPanelControl>()?.PanelTitleBar.Title ?? RibbonDragDropRules.PanelLayoutInfo.ExtractText(fePanel.DataContext as RibbonPanel);
                                // The sub-panel name falls back from the row panel's Name to its
                                // Id, and to "NoSubPanel" when the item's parent is not a
                                // RibbonRowPanel.
                                dragData.SubPanelName = (itemData.Parent as RibbonRowPanel)?.Name ?? (itemData.Parent as RibbonRowPanel)?.Id ?? "NoSubPanel";
                                RibbonDragDropADP.LogDragOperation(dragData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends a drag and every trace of it: the hover timer, placeholder and hover adorner, the
        /// origin, the drag window (which also stops the preview timer and restores the item), the
        /// drag flag, the override cursor and kept-open slide-outs. notify is false only where
        /// StartDrag stops before DragStarted was raised, so DragStarted and DragEnded stay paired.
        /// </summary>
        private void StopDrag(bool notify)
        {
            StopHoverTimer();
            ClearTransients();
            DragDropOverlay.Children.Clear();
            HoverControl = null;
            DragOrigin = new Point(0, 0);
            CloseCustomDragDropWindow();
            IsDragDropping = false;
            if (notify)
            {
                DragEnded?.Invoke(this, System.EventArgs.Empty);
            }

            System.Windows.Input.Mouse.OverrideCursor = null;

            if (SlideoutsToClose != null)
            {
                foreach (RibbonSlideOutPanelPopup sop in SlideoutsToClose)
                {
                    sop.KeepOpen = false;
                }
                SlideoutsToClose = null;
            }
            if (RibbonDragDropADP.IsUsable)
            {
                RibbonDragDropADP.LogDragOperation();
            }
        }


        /// <summary>
        /// Arms a one-shot 200 ms timer for a drop preview at hoverElement; the same element again
        /// returns early so the wait is not restarted, while a new element replaces the old timer.
        /// The tick clears the record, checks the cursor is still on or around the element, asks
        /// RibbonDragDropRules for the preview and, when one is shown, announces size changes of
        /// both frames.
        /// </summary>
        private void StartPreviewTimer(FrameworkElement hoverElement, DragDropCursorWindowData dragdropData)
        {
            if (dragdropData.LastControlHover == hoverElement)
            {
                return;
            }
            dragdropData.LastControlHover = hoverElement;

            dragdropData.PreviewHoverTimer?.Stop();
            dragdropData.PreviewHoverTimer = new DispatcherTimer(DispatcherPriority.Normal);
            dragdropData.PreviewHoverTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            dragdropData.PreviewHoverTimer.Tick += ((object sender, EventArgs e) =>
            {
                dragdropData.PreviewHoverTimer?.Stop();

                dragdropData.PreviewHoverTimer = null;
                dragdropData.LastControlHover = null;

                // make sure we are still hovering over the panel
                Autodesk.Windows.NativeMethods.POINT pt;
                // GetCursorPos gives the live screen position; PointFromScreen turns it into
                // overlay coordinates and throws InvalidOperationException when the overlay has no
                // presentation source, which cancels the preview.
                if (Child != null && Autodesk.Windows.NativeMethods.GetCursorPos(out pt))
                {
                    Point ptHit = new Point(pt.X, pt.Y);
                    try
                    {
                        ptHit = Child.PointFromScreen(ptHit);
                    }
                    catch (InvalidOperationException)
                    {
                        // invalid visual.  move along
                        RibbonDragDropRules.CancelDropPreview(dragdropData);
                        return;
                    }

                    FrameworkElement elementUnderCursor = GetElementUnderMouse(ptHit);
                    if (elementUnderCursor == null)
                    {
                        // You are no longer hovering over anything valid
                        RibbonDragDropRules.CancelDropPreview(dragdropData);
                        return;
                    }
                    
                    // A common ancestor equal to hoverElement means the cursor is inside it; equal
                    // to elementUnderCursor means hoverElement lies within what the cursor is on.
                    // Any other relation means the cursor moved off during the wait, and nothing
                    // is previewed.
                    DependencyObject ancestor = elementUnderCursor?.FindCommonVisualAncestor(hoverElement);

                    if (ancestor == hoverElement || (elementUnderCursor != null && ancestor == elementUnderCursor))
                    {
                        // PreviewDrop receives the cursor point in hoverElement's own coordinates.
                        Point ptRelative = Child.TranslatePoint(ptHit, hoverElement);
                        bool result = RibbonDragDropRules.PreviewDrop(dragdropData, hoverElement, ptRelative);
                        if (result)
                        {
                            PreviewPanelSizeChange?.Invoke(dragdropData.SourceControl.FindVisualParent<RibbonPanelFrame>(), new EventArgs());
                            PreviewPanelSizeChange?.Invoke(hoverElement.FindVisualParent<RibbonPanelFrame>(), new EventArgs());
                        }
                    }
                }
            });
            dragdropData.PreviewHoverTimer.Start();
        }

        /// <summary>
        /// Cancels a pending preview and forgets the armed element, so the next StartPreviewTimer
        /// call arms even for the same element.
        /// </summary>
        private void StopPreviewTimer(DragDropCursorWindowData dragdropData)
        {
            dragdropData.PreviewHoverTimer?.Stop();

            dragdropData.PreviewHoverTimer = null;
            dragdropData.LastControlHover = null;
        }

        /// <summary>
        /// Draws a themed rectangle over one visible panel control on the highlight layer; its size
        /// follows the element, and its stroke, thickness, opacity and fill follow the shared
        /// theme, all through bindings.
        /// </summary>
        private void HighlightContainerElement(FrameworkElement elem)
        {
            if (elem.IsVisible)
            {
                Rectangle cover = new Rectangle();

                Binding w = new Binding("ActualWidth");
                w.Source = elem;
                cover.SetBinding(Rectangle.WidthProperty, w);

                Binding h = new Binding("ActualHeight");
                h.Source = elem;
                cover.SetBinding(Rectangle.HeightProperty, h);

                cover.SetBinding(Rectangle.StrokeProperty,
                    new Binding { Source = this, Path = new PropertyPath("CurrentTheme.RibbonPanelContainerBorderBrush") });
                cover.SetBinding(Rectangle.StrokeThicknessProperty, 
                    new Binding { Source = this, Path = new PropertyPath("CurrentTheme.RibbonPanelContainerBorderThickness") });
                cover.SetBinding(Rectangle.OpacityProperty, 
                    new Binding { Source = this, Path = new PropertyPath("CurrentTheme.RibbonPanelContainerOpacity")});
                cover.SetBinding(Rectangle.FillProperty,
                    new Binding { Source = this, Path = new PropertyPath("CurrentTheme.RibbonPanelContainerBackground") });

                //Only actually fill if we need to.
                if (cover.Stroke != Brushes.Transparent || cover.Fill != Brushes.Transparent)
                {
                    // The bindings have already produced values, so these checks read the theme's
                    // brushes: a rectangle transparent in both stroke and fill, or at zero
                    // opacity, is never added.
                    if (cover.Opacity != 0.0)
                    {
                        cover.Tag = elem;
                        // Each size change of any highlight rectangle re-places all of them,
                        // setting each Margin to its element's offset within the highlight layer;
                        // an element 150 right and 4 down of the layer gets Margin (150, 4, 0, 0).
                        cover.SizeChanged += delegate(object sender, SizeChangedEventArgs e)
                        {
                            var garbage = new List<Rectangle>();
                            foreach (Rectangle r in ContainerHighlightOverlay.Children)
                            {
                                FrameworkElement el = r.Tag as FrameworkElement;
                                // An element whose DataContext is the disconnected sentinel has
                                // left its items container, so its rectangle is collected and
                                // removed after the loop, because Children cannot change while
                                // being enumerated.
                                if (el.DataContext != BindingOperations.DisconnectedSource)
                                {
                                    Point p = el.TransformToVisual(ContainerHighlightOverlay).Transform(new Point(0, 0));
                                    r.Margin = new Thickness(p.X, p.Y, 0, 0);
                                }
                                else
                                {
                                    // Mark for removal
                                    garbage.Add(r);
                                }
                            }
                            foreach (Rectangle r in garbage)
                            {
                                ContainerHighlightOverlay.Children.Remove(r);
                            }
                        };
                        ContainerHighlightOverlay.Children.Add(cover);
                    }
                }
            }
        }

        /// <summary>
        /// Snapshots an element into an Image for the drag window. The bitmap is rendered at 96 DPI
        /// with the size truncated to whole pixels, so 120.7 by 31.4 becomes 120 by 31, while the
        /// Image keeps the exact size. For a ContentPresenter its first visual child is rendered
        /// instead, and the image is not hit-test visible.
        /// </summary>
        private System.Windows.Controls.Image Generate_ShadowControl(FrameworkElement elem)
        {
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)elem.ActualWidth, (int)elem.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            ContentPresenter cp = elem as ContentPresenter;
            if (cp != null)
            {
                bmp.Render(VisualTreeHelper.GetChild(cp, 0) as FrameworkElement);
            }
            else
            {
                bmp.Render(elem);
            }
            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            img.Source = BitmapFrame.Create(bmp);
            img.IsHitTestVisible = false;
            img.Width = elem.ActualWidth;
            img.Height = elem.ActualHeight;
            return img;
        }

        /// <summary>
        /// Only a ribbon-level overlay switches tabs. The reinit leaves resize styles alone: with
        /// styles already recorded, a full init would add the same panels to the record again and
        /// throw.
        /// </summary>
        private void ChangeTab(RibbonTabButton tabButton)
        {
            if (ParentControl is RibbonControl)
            {
                RibbonTab tab = tabButton.DataContext as RibbonTab;
                //NB: need to make sure this tab is active
                (ParentControl as RibbonControl).ActiveTab = tab;
                tab.IsActive = true;
                // layout makes the new tab's panel controls: lay the ribbon out before the walk
                (ParentControl as RibbonControl).UpdateLayout();
                ReinitOverlay();
            }
        }

        /// <summary>
        /// A slide-out exists only when the items hold a RibbonPanelBreak with items after it: for
        /// [A, break, B] the break index 1 differs from the last index 2 and the slide-out opens,
        /// while [A, B, break] or no break does nothing. With toggle set, a pinned panel is
        /// unpinned and closed instead.
        /// </summary>
        private void OpenSlideout(RibbonPanel panel, bool toggle)
        {
            if (panel != null)
            {
                //NB: panel that don't have a RibbonPanelBreak in their items will never have a corresponding RibbonSlideOutPanelPopup
                int pbIdx = panel.Items.FindByType<RibbonPanelBreak>();
                if (pbIdx >= 0 && pbIdx != panel.Items.Count - 1)
                {
                    if (toggle && panel.IsPinned)
                    {
                        panel.UnpinAndCloseSlideOut();
                    }
                    else
                    {
                        panel.OpenSlideoutNow();
                    }
                }
            }
        }

        /// <summary>
        /// One-shot 500 ms timer that, during a drag, switches to a hovered tab or opens a hovered
        /// title bar's slide-out, but only if the tick finds the cursor still on that same element.
        /// Re-arming for the element already armed returns early, so steady movement over it does
        /// not postpone the action.
        /// </summary>
        private void StartHoverTimer(FrameworkElement hoverElement)
        {
            if (prevHoverElement == hoverElement)
            {
                return;
            }
            prevHoverElement = hoverElement;

            hoverTimer?.Stop();

            hoverTimer = new DispatcherTimer(DispatcherPriority.Normal);
            hoverTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            hoverTimer.Tick += ((object sender, EventArgs e) =>
            {
                hoverTimer?.Stop();
                hoverTimer = null;
                prevHoverElement = null;

                // make sure we are still hovering over the panel
                Autodesk.Windows.NativeMethods.POINT pt;
                if (Child != null && Autodesk.Windows.NativeMethods.GetCursorPos(out pt))
                {
                    Point ptHit = new Point(pt.X, pt.Y);
                    PresentationSource ps = PresentationSource.FromVisual(Child);
                    // PointFromScreen throws for a visual without a presentation source, so that
                    // case is skipped here.
                    if (ps != null)
                    {
                        ptHit = Child.PointFromScreen(ptHit);
                        var hit = GetElementUnderMouse(ptHit);
                        // Reference equality with the armed element: any other element under the
                        // cursor cancels the action.
                        if (hit == hoverElement)
                        {
                            if (hoverElement is RibbonTabButton)
                            {
                                ChangeTab(hoverElement as RibbonTabButton);
                            }
                            else if (IsPanelTitleBar(hoverElement))
                            {
                                OpenSlideout(hoverElement.DataContext as RibbonPanel, false);
                            }
                        }
                    }
                }
            });

            hoverTimer.Start();
        }

        private void StopHoverTimer()
        {
            hoverTimer?.Stop();

            hoverTimer = null;
            prevHoverElement = null;
        }

        /// <summary>
        /// Given a mouse X,Y, gets the child control whose borders enclose it. 
        /// </summary>
        private FrameworkElement GetElementUnderMouse(Point pt, HitTestResultCallback callback = null)
        {
            // The hit test runs against the adorned element, so the overlay's own canvases in the
            // adorner layer are never the result. Visuals are visited topmost first and the
            // callback stops at the first it accepts, so the result is the topmost accepted
            // element or null; the movable-item rules apply unless another callback is given.
            HitResultsList.Clear();
            if (callback == null)
            {
                callback = RibbonMovableHitTestResult;
            }
            VisualTreeHelper.HitTest(AdornedElement, null, callback, new PointHitTestParameters(pt));
            return HitResultsList.Count > 0 ? HitResultsList[0] as FrameworkElement : null;
        }

        /// <summary>
        /// Accepts, in order of the checks: an item visual, mapped up to its enclosing gallery,
        /// combo or top element with a data context; a panel visual only when it is a title bar; a
        /// part templated by a RibbonTabButton or MenuFlatButton, returned as that button;
        /// otherwise a visual inside a RibbonCompositeItem element. Invisible and non-framework
        /// visuals are skipped.
        /// </summary>
        private HitTestResultBehavior RibbonMovableHitTestResult(HitTestResult result)
        {
            FrameworkElement rHitV = result.VisualHit as FrameworkElement;
            
            if( rHitV != null && rHitV.IsVisible)
            {
                // We don't need to go through template/container parents
                // It would make it more difficult to do stuff with the values.
                if (rHitV.DataContext is RibbonItem)
                {
                    FrameworkElement itemElem = rHitV.FindTopVisualParentByDataContextType<RibbonGallery>() ?? rHitV.FindTopVisualParentByDataContextType<RibbonCombo>() ?? rHitV.FindTopVisualParentByDataContext();
                    if (itemElem != null)
                    {
                        HitResultsList.Add(itemElem);
                        return HitTestResultBehavior.Stop;
                    }
                }
                else if (rHitV.DataContext is RibbonPanel)
                {
                    if (IsPanelTitleBar(rHitV))
                    {
                        HitResultsList.Add(rHitV);
                        return HitTestResultBehavior.Stop;
                    }
                }
                else
                {
                    DependencyObject flat = rHitV.TemplatedParent as RibbonTabButton;
                    if (flat == null) { flat = rHitV.TemplatedParent as MenuFlatButton; }

                    if (flat != null)
                    {
                        HitResultsList.Add(flat);
                        return HitTestResultBehavior.Stop;
                    }
                    else
                    {
                        FrameworkElement multiRibComponent = rHitV.FindTopVisualParentByDataContextType<RibbonCompositeItem>();
                        if (multiRibComponent != null)
                        {
                            HitResultsList.Add(multiRibComponent);
                            return HitTestResultBehavior.Stop;
                        }
                    }
                }
            }
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Looser test used over empty space: the first visible element whose data context is a
        /// RibbonRowPanel or RibbonPanel, with no title-bar condition.
        /// </summary>
        private HitTestResultBehavior RibbonPanelHitDirectTestResult(HitTestResult result)
        {
            FrameworkElement rHitV = result.VisualHit as FrameworkElement;

            if (rHitV != null && rHitV.IsVisible)
            {
                if (rHitV.DataContext is RibbonRowPanel || rHitV.DataContext is RibbonPanel)
                {
                    HitResultsList.Add(rHitV);
                    return HitTestResultBehavior.Stop;
                }
            }
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Low-level mouse hook procedure. Negative codes are passed on untouched. For moves and
        /// left presses and releases the screen point is scaled by PerMonitorDpiScale and looked up
        /// in ScreenLocations, and the matching overlay's handler runs with a synthesized event.
        /// Every message is handed on with CallNextHookEx, and any exception is discarded before
        /// that.
        /// </summary>
        private static IntPtr MouseHookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            IntPtr hookId = new IntPtr((int)Autodesk.Windows.NativeMethods.HookType.WH_MOUSE_LL);
            if (nCode < 0)
            {
                return Autodesk.Windows.NativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
            }

            try
            {
                // lParam points to the MSLLHOOKSTRUCT whose pt is the cursor in screen pixels, and
                // wParam is the mouse message.
                Autodesk.Windows.NativeMethods.MSLLHOOKSTRUCT mouseInfo = (Autodesk.Windows.NativeMethods.MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(Autodesk.Windows.NativeMethods.MSLLHOOKSTRUCT));
                var m = (Autodesk.Windows.NativeMethods.MouseMessages)(Int32)wParam;

                switch (m)
                {
                    case Autodesk.Windows.NativeMethods.MouseMessages.WM_MOUSEMOVE:
                        // Like button down and up, moves are scaled by PerMonitorDpiScale, the
                        // scale that ScreenLocations stores its rectangles in.
                        RibbonDragDropOverlay overlay = IsMouseOverOverlay(new Point(mouseInfo.pt.X * PerMonitorDpiScale, mouseInfo.pt.Y * PerMonitorDpiScale));
                        if (overlay != null)
                        {
                            overlay.Child_MouseMove(overlay, new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, Environment.TickCount));
                        }
                        if (CustomDragWindow != null)
                        {
                            // CustomWindow dpi scale for offset
                            float dpiScale = (SystemDpiScale * PerMonitorDpiScale);
                            // The drag window is placed in logical units, so the pixel point is
                            // divided by both scales: (900, 450) with scales 1.5 and 1.0 moves it
                            // to (600, 300). Showing it is queued on the window's dispatcher and
                            // re-checked there, because the drag can end before the queued call
                            // runs.
                            CustomDragWindow.UpdatePosition(mouseInfo.pt.X / dpiScale, mouseInfo.pt.Y / dpiScale);
                            CustomDragWindow.Dispatcher.InvokeAsync(
                                new Action(() =>
                                {
                                    if (CustomDragWindow != null)
                                        CustomDragWindow.Show();
                                }));
                        }
                        break;
                    case Autodesk.Windows.NativeMethods.MouseMessages.WM_LBUTTONDOWN:
                        RibbonDragDropOverlay leftDown = IsMouseOverOverlay(new Point(mouseInfo.pt.X * PerMonitorDpiScale, mouseInfo.pt.Y * PerMonitorDpiScale));
                        if (leftDown != null)
                        {
                            leftDown.Child_MouseLeftButtonDown(leftDown, new MouseButtonEventArgs(System.Windows.Input.Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left));
                        }
                        break;
                    case Autodesk.Windows.NativeMethods.MouseMessages.WM_LBUTTONUP:
                        RibbonDragDropOverlay leftUp = IsMouseOverOverlay(new Point(mouseInfo.pt.X * PerMonitorDpiScale, mouseInfo.pt.Y * PerMonitorDpiScale));
                        if (leftUp != null)
                        {
                            leftUp.Child_MouseLeftButtonUp(leftUp, new MouseButtonEventArgs(System.Windows.Input.Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left));
                        }
                        else
                        {
                            // A release outside every registered overlay ends the drag without a
                            // drop. The preview placeholder is cancelled and the overlay that
                            // started the drag ends it, which raises DragEnded. The button is
                            // up, so the next move over an overlay starts no drag.
                            IsMouseLeftButtonDown = false;
                            if (CustomDragWindow?.Tag != null)
                            {
                                DragDropCursorWindowData ddcwd = (DragDropCursorWindowData)CustomDragWindow.Tag;
                                RibbonDragDropRules.CancelDropPreview(ddcwd);
                                ddcwd.SourceOverlay?.StopDrag(true);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }

            return Autodesk.Windows.NativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
        }

        /// <summary>
        /// Removes the drop placeholder from whatever container a preview put it in and empties the
        /// hover layer; the drag, its window and its timers stay as they are.
        /// </summary>
        private void ClearTransients()
        {
            
            if (CustomDragWindow != null && CustomDragWindow.Tag != null)
            {
                DragDropCursorWindowData ddcwd = CustomDragWindow.Tag as DragDropCursorWindowData;
                ddcwd.TargetContainer?.Items.Remove(ddcwd.PlaceHolderData);
            }
            DragDropOverlay.Children.Clear();
        }

        /// <summary>
        /// Updates the position of all known RibbonRDO screen locations to be tested during the mouse hook process
        /// </summary>
        public static void UpdateScreenLocation()
        {
            if (ScreenLocations != null)
            {
                // The keys are copied first because each instance update writes back into
                // ScreenLocations during the loop.
                foreach (RibbonDragDropOverlay elem in ScreenLocations.Keys.ToList())
                {
                    elem.UpdateScreenLocation(null);
                }
            }
        }

        /// <summary>
        /// Stores the panel's screen location rectangle so we know if we are testing in that control on a global mouse event
        /// </summary>
        private void UpdateScreenLocation(Size? s)
        {
            // A null size means the overlay's current ActualWidth and ActualHeight. The rectangle
            // is stored only while the overlay has a presentation source, which PointToScreen
            // needs; a detached overlay keeps any earlier entry.
            if (s == null)
            {
                s = new Size(ActualWidth, ActualHeight);
            }
            if (ScreenLocations == null)
            {
                ScreenLocations = new OrderedDictionary<RibbonDragDropOverlay, Rect>();
            }

            if (PresentationSource.FromDependencyObject(this) != null)
            {
                // PointToScreen gives device pixels while the size is in logical units, so only
                // the size takes SystemDpiScale, and both take PerMonitorDpiScale to match the
                // scaled hook points: an overlay 400 by 100 at (200, 50) with scales 1.5 and 1.0
                // stores (200, 50, 600, 150).
                Point ptControlLoc = this.PointToScreen(new Point(0, 0));
                // Convert to ribbon's dpi scale before adding to dictionary
                Rect rRibPos = new Rect(ptControlLoc.X * PerMonitorDpiScale, ptControlLoc.Y * PerMonitorDpiScale, s.Value.Width * SystemDpiScale * PerMonitorDpiScale, s.Value.Height * SystemDpiScale * PerMonitorDpiScale);
                if (ScreenLocations.ContainsKey(this))
                {
                    ScreenLocations[this] = rRibPos;
                }
                else
                {
                    ScreenLocations.Add(this, rRibPos);
                }
            }
        }

        private void RibbonDragDropOverlay_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateScreenLocation(e.NewSize);
        }




        /// <summary>
        /// The one drag window for the whole process; its Tag holds the DragDropCursorWindowData
        /// that the overlays, the hook and the rules share during a drag.
        /// </summary>
        private static BorderlessTransparentWindow CustomDragWindow = null;
        /// <summary>
        /// Closes the drag window and undoes what the drag did to its source: stops the source
        /// overlay's preview timer, releases the panel's pinned minimum size, makes the dragged
        /// item and every item under it visible, and cancels any preview before dropping the static
        /// reference. Does nothing when no window is open.
        /// </summary>
        private static void CloseCustomDragDropWindow()
        {
            if (CustomDragWindow != null)
            {
                DragDropCursorWindowData ddcwd = (DragDropCursorWindowData)CustomDragWindow.Tag;
                ddcwd.SourceOverlay.StopPreviewTimer(ddcwd);
                ddcwd.SourcePanelControl.MinHeight = 0;
                ddcwd.SourcePanelControl.MinWidth = 0;

                // Honestly, the source item really should be the same one we started our whole operation on (well after)
                // but if it isn't, then something that still has a visibility of false could still end up sitting in your UI.
                RecurseItems(ddcwd.SourceControlData, item =>
                {
                    // RecurseItems never reads the task's result; true is returned only because
                    // the delegate type requires a value.
                    item.IsVisible = true;
                    return true;
                });
                RibbonDragDropRules.CancelDropPreview(ddcwd);
                CustomDragWindow.Close();
                CustomDragWindow = null;
            }
        }

        /// <summary>
        /// Scans from the most recently added rectangle back to the first and returns the first
        /// that contains the point, so where rectangles overlap the later-registered overlay wins;
        /// null when none contains it or none is registered. Rect.Contains counts the edges as
        /// inside.
        /// </summary>
        private static RibbonDragDropOverlay IsMouseOverOverlay(Point pt)
        {
            if (ScreenLocations != null)
            {
                for (int i = ScreenLocations.Count - 1; i >= 0; i--)
                {
                    var kvp = ScreenLocations[i];
                    if (kvp.Value.Contains(pt))
                    {
                        return kvp.Key;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Performs a set of delegated tasks on a given ribbon item
        /// </summary>
        private static void RecurseItems(RibbonItem source, Func<RibbonItem, bool> task)
        {
            // Applies task to a non-container item itself, or, for a container, to every
            // descendant depth-first, with a nested container's children before the container; the
            // top container is not passed to task. For S holding A and C, with C holding D, the
            // order is A, D, C.
            if (source == null)
            {
                return;
            }

            if (source is IRibbonItemSource)
            {
                foreach (RibbonItem item in (source as IRibbonItemSource).Items)
                {
                    if (item is IRibbonItemSource)
                    {
                        RecurseItems(item, task);
                    }
                    task(item);
                }
            }
            else
            {
                task(source);
            }
        }

        /// <summary>
        /// Record of one drag, stored in the drag window's Tag and passed to RibbonDragDropRules.
        /// This class fills the source members, the placeholder and the overlay at drag start,
        /// manages LastControlHover and PreviewHoverTimer, and reads TargetContainer to remove the
        /// placeholder; the target, index, drop-type and column members are not assigned in this
        /// class.
        /// </summary>
        internal class DragDropCursorWindowData
        {
            public RibbonDragDropOverlay SourceOverlay { get; set; }
            public FrameworkElement SourcePanelControl { get; set; }
            public FrameworkElement TargetPanelControl { get; set; }
            public IRibbonItemSource SourceContainer { get; set; }
            public IRibbonItemSource TargetContainer { get; set; }
            public FrameworkElement SourceControl { get; set; }
            public FrameworkElement TargetControl { get; set; }
            public RibbonItem SourceControlData { get; set; }
            public RibbonColumnSet.RibbonItemIndex SourceControlDataIndex { get; set; }
            public RibbonItem TargetControlData { get; set; }
            public RibbonItem PlaceHolderData { get; set; }
            public DropType DragDropType { get; set; }
            public RibbonColumnSet SourceColumnSet { get; set; }
            public RibbonColumnSet TargetColumnSet { get; set; }
            /// <summary>
            /// Each new record starts with RemoveEmptyRowOnCancel false and
            /// RemoveEmptyColumnOnCancel true.
            /// </summary>
            public ColumnDropParams ColumnDropOptions { get; set; } = new ColumnDropParams();

            /// <summary>
            /// Element armed for the pending preview; StartPreviewTimer compares against it to skip
            /// re-arming, and the tick and StopPreviewTimer clear it.
            /// </summary>
            public FrameworkElement LastControlHover { get; set; }

            /// <summary>
            /// Pending 200 ms preview timer for this drag, or null.
            /// </summary>
            public DispatcherTimer PreviewHoverTimer { get; set; }

            // member for popping a message to the layout notification window
            public string AdjacentItemNames { get; set; }

            // Don't recalculate a preview that hasn't changed a position
            public LastPreviewData LastPreviewDataCache { get; set; }

            public class ColumnDropParams
            {
                public bool RemoveEmptyRowOnCancel { get; set; } = false;
                public bool RemoveEmptyColumnOnCancel { get; set; } = true;
            }

            public class LastPreviewData
            {
                public RibbonItem DropTarget { get; set; } = null;

                public int DropPosition { get; set; }

                /// <summary>
                /// True only when both the target, compared by reference, and the position match
                /// the cached ones: with DropTarget X and DropPosition 2, (X, 2) gives true while
                /// (X, 3) and (Y, 2) give false.
                /// </summary>
                public bool HasNotChanged(RibbonItem elem, int posValue)
                {
                    return elem == DropTarget && DropPosition == posValue;
                }
            }

            public enum DropType
            {
                None,
                Empty,
                Row,
                Column,
                ColumnLarge
            }
        }

        /// <summary>
        /// Divides the desktop's physical height (DESKTOPVERTRES) by the height GDI reports for the
        /// screen's device context (VERTRES): a physical 2160 reported as 1440 gives 1.5, and equal
        /// heights give 1.0.
        /// </summary>
        private static float GetPerMonitorDpiScale()
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = graphics.GetHdc();
                int logicalScreenHeight = NativeMethods.GetDeviceCaps(desktop, (int)NativeMethods.DeviceCap.VERTRES);
                int physicalScreenHeight = NativeMethods.GetDeviceCaps(desktop, (int)NativeMethods.DeviceCap.DESKTOPVERTRES);

                return (float)physicalScreenHeight / (float)logicalScreenHeight;
            }
        }

        /// <summary>
        /// Treats an element as a panel title bar when a PanelTitleBar template produced it or when
        /// it carries the vertical title text block's part name.
        /// </summary>
        private static bool IsPanelTitleBar(FrameworkElement elem)
        {
            return elem.TemplatedParent is PanelTitleBar || elem.Name.Equals("PART_VerticalPanelTitleBarTextBlock");
        }
        

#region Properties

        /// <summary>
        /// Static theme shared by every overlay; HighlightContainerElement binds through it, and
        /// only this class can set it.
        /// </summary>
        public static RibbonDragDropTheme CurrentTheme
        {
            get { return currentTheme; }
            private set { currentTheme = value; }
        }

        /// <summary>
        /// Second canvas of the outer canvas; holds the hover adorner, and the move handler,
        /// StopDrag and ClearTransients empty it.
        /// </summary>
        private Canvas DragDropOverlay
        {
            get
            {
                return (Child as Canvas).Children[1] as Canvas;
            }
        }

        /// <summary>
        /// First canvas of the outer canvas; holds one highlight rectangle per highlighted panel
        /// control.
        /// </summary>
        private Canvas ContainerHighlightOverlay
        {
            get { return (Child as Canvas).Children[0] as Canvas; }
        }
#endregion

        /// <summary>
        /// Resets the static state shared by every overlay and removes the mouse hook, so the next
        /// overlay to load installs a new one.
        /// </summary>
        public static void Free()
        {
            ScreenLocations = null;
            HoverControl = null;
            CustomDragWindow = null;
            Themes = null;
            SlideoutsToClose = null;
            if (mouseHook != null)
                mouseHook.Uninstall();
            mouseHook = null;
        }
    }

}
