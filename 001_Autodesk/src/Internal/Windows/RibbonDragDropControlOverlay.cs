using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Autodesk.Windows;
using Autodesk.Private.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// User control that is attached to Ribbon Item controls which allows the user
    /// to resize and delete the control.
    /// 
    /// This is bound to the Ribbon Item that it is bound to through the DataContext.
    /// </summary>
    internal class RibbonDragDropControlOverlay : System.Windows.Controls.UserControl
    {
        public event EventHandler DeleteClicked;
        public event EventHandler<ControlResizeEventArgs> Resizing;
        public event EventHandler ResizeStarted;
        public event EventHandler ResizeEnded;
        public event EventHandler ResizeMouseEnter;
        public event EventHandler ResizeMouseLeave;

        public class ControlResizeEventArgs : EventArgs
        {
            public MouseEventArgs OriginalMouseEventArgs { get; set; }
            public Vector PositionChange { get; set; }
            public Size OriginalSize { get; set; }
            public RibbonRowPanel OriginalRightPanel { get; set; }
            public RibbonRowPanel OriginalParentPanel { get; set; }
        }

        public FrameworkElement Overlay { get; set; }
        private Point InitialPosition;
        private Size OriginalSize;
        private RibbonRowPanel OriginalParentPanel;
        private RibbonRowPanel OriginalRightPanel;

        private FrameworkElement PanelFrame;
        private RibbonItem Data;

        private Thickness locationAsMargin;

        /// <summary>
        /// This overlay tracks this object's position.
        /// Based on this object's position (at run-time), it'll position the overlay
        /// so that it's above this object.
        /// </summary>
        public Thickness LocationAsMargin
        {
            get
            {
                // The tracked control can be recreated when the panel re-templates, which leaves
                // the old element disconnected. In that case the current element showing the same
                // RibbonItem is found again before its position is read.
                if (DataContext == null || (DataContext as FrameworkElement).DataContext == BindingOperations.DisconnectedSource)
                {
                    DataContext = this.PanelFrame.FindVisualChildByDataContext(Data);
                }

                // If no live element is found, the last computed margin is returned, so the
                // overlay stays where it was instead of jumping to the origin.
                if (DataContext != null && (DataContext as FrameworkElement).DataContext != BindingOperations.DisconnectedSource)
                {
                    // The element's top-left corner is converted into Overlay coordinates and used
                    // as a left/top margin, e.g. an element at (40, 12) within the overlay gives
                    // the margin 40,12,0,0.
                    Point topLeft = (DataContext as FrameworkElement).TransformToVisual(Overlay).Transform(new Point(0, 0));
                    locationAsMargin = new Thickness(topLeft.X, topLeft.Y, 0, 0);
                }

                return locationAsMargin;
            }
        }

        public bool IsResizing { get; set; }

        public bool CanResize 
        {
            get
            {
                // Don't allow resizing an item that does not have a Parent that is of type RibbonRowPanel.
                // For example, if you have a Label that is half of a button, you can't resize beyond the width
                // of that button.
                return (this.DataContext as FrameworkElement).DataContext is RibbonButton rButton && rButton.Parent != null && rButton.AllowDragDropResize;
            }
        }

        public bool CanDelete
        {
            get { return true; }
        }

        public RibbonDragDropTheme CurrentTheme { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Context that this overlay is tied to</param>
        /// <param name="overlay">The location of this overlay which allows the overlay to be attached to ribbon controls</param>
        public RibbonDragDropControlOverlay(FrameworkElement context, FrameworkElement overlay)
            : base()
        {
            // The nearest enclosing frame is tried in this order. Its size is locked during a
            // resize, and it is searched to re-find the tracked element.
            this.PanelFrame = (FrameworkElement)context.FindVisualParent<RibbonPanelFrame>() ?? 
                (FrameworkElement)context.FindVisualParent<Private.Windows.RibbonPanelControl>() ?? 
                context.FindVisualParent<Private.Windows.PanelView>();
            
            this.Data = context.DataContext as RibbonItem;
            this.DataContext = context.FindVisualChild<RibbonItemControl>() ?? context;

            // When this is false, nothing else is set up (no Overlay, style or handlers), so
            // callers should check IsValid before using the instance.
            this.IsValid = PanelFrame != null && Data != null && DataContext != null;

            if (this.IsValid)
            {
                Overlay = overlay;
                this.Style = RibbonUtil.GetGenericResourceStrict(this.GetType()) as Style;

                this.Resizing += RibbonDragDropControlOverlay_Resizing;

                var root = this.PanelFrame.DataContext as RibbonPanel;
                this.OriginalParentPanel = Data.Parent as RibbonRowPanel;
                if (root != null)
                {
                    // OriginalRightPanel is the item just before the parent row panel in the
                    // panel's Items. If the parent is first or not found, the index is below 0 and
                    // it stays null.
                    var index = root.Items.IndexOf(this.OriginalParentPanel) - 1;
                    this.OriginalRightPanel = index >= 0 ? root.Items[index] as RibbonRowPanel : null;
                }
                CreateContextMenu();
            }
        }

        /// <summary>
        /// To account for Updates from viewbooks about changing controls after a user does a resize operation,
        /// we must do a refresh on the DataContext. With this information, and with the binding on this overlay,
        /// if this overlay has been setup to move with the control it is supposed to be, this will force
        /// an update to the Margin.
        /// </summary>
        void RibbonDragDropControlOverlay_Resizing(object sender, ControlResizeEventArgs e)
        {
            // Re-binds to the live element first, so the margin refresh below measures the control
            // that is currently displayed.
            if (DataContext == null || (DataContext as FrameworkElement).DataContext == BindingOperations.DisconnectedSource)
            {
                DataContext = this.PanelFrame.FindVisualChildByDataContext(Data);
            }

            // Refresh the Margin Manually
            var grid = this.FindVisualChild<Grid>();
            if (grid != null)
            {
                var marginBinding = grid.GetBindingExpression(FrameworkElement.MarginProperty);
                if (marginBinding != null)
                {
                    // The binding is refreshed by hand because the tracked element's position
                    // changes without any property change that the binding would observe.
                    marginBinding.UpdateTarget();
                }
            }
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Rectangle bg = GetTemplateChild("PART_Bg") as Rectangle;
            if (bg != null)
            {
                // CurrentTheme must be set before the template is applied, because these cursor
                // lookups dereference it.
                bg.Cursor = (Cursor)this.CurrentTheme.Cursors["RDD_HandPoint"];

                // When the border part of this control is pressed, show the grabbing hand cursor.
                bg.PreviewMouseLeftButtonDown += (object sender, MouseButtonEventArgs args) =>
                {
                    bg.Cursor = (Cursor)this.CurrentTheme.Cursors["RDD_HandGrab"];
                };

                bg.PreviewMouseLeftButtonUp += (object sender, MouseButtonEventArgs args) =>
                {
                    bg.Cursor = (Cursor)this.CurrentTheme.Cursors["RDD_HandPoint"];
                };

                bg.PreviewMouseRightButtonDown += (object sender, MouseButtonEventArgs args) =>
                {
                    if (RibbonDragDropADP.IsUsable)
                    {
                        RibbonDragDropADP.LogMouseClick(RibbonDragDropADP.LoggableMouseClickType.Right, RibbonDragDropADP.LoggableControlType.ControlOverlay);
                    }
                };
            }

            ChromelessButton rButton = GetTemplateChild("PART_ResizeButton") as ChromelessButton;
            if (rButton != null)
            {
                rButton.Cursor = (Cursor)this.CurrentTheme.Cursors["RDD_ArrowScale"];
                rButton.MouseEnter += (object sender, MouseEventArgs args) =>
                {
                    ResizeMouseEnter?.Invoke(sender, args);
                };
                rButton.MouseLeave += (object sender, MouseEventArgs args) =>
                {
                    ResizeMouseLeave?.Invoke(sender, args);
                };
                // Resize end is tied to losing capture rather than to mouse-up, so it also runs
                // when capture is lost some other way. ResizeStarted and ResizeEnded are raised
                // without a null check and need a subscriber.
                rButton.LostMouseCapture += (object s, MouseEventArgs a) =>
                {
                    IsResizing = false;
                    ResizeEnded(this, EventArgs.Empty);

                    // Reset the MinWidth/Height back to 0
                    this.PanelFrame.MinWidth = 0;
                    // This undoes the size lock set when the resize begins.
                    this.PanelFrame.MaxHeight = int.MaxValue;
                    this.PanelFrame.MinHeight = 0;

                    if (RibbonDragDropADP.IsUsable)
                    {
                        var rData = this.Data as RibbonButton;
                        string orientation = rData?.Orientation.ToString() ?? String.Empty;

                        string showText = this.Data.ShowText ? $"With {orientation} Text" : "No Text";

                        // The ending entry is logged with a null text, unlike the starting entry,
                        // and carries the item's size after the resize.
                        RibbonDragDropADP.LogResizeOperation(null, $"{this.Data.Size}, {showText}");
                    }
                };
                rButton.PreviewMouseLeftButtonDown += (object sender, MouseButtonEventArgs args) =>
                {
                    // Capturing the mouse keeps move events coming to the button even after the
                    // pointer leaves it, and the move handler depends on that capture.
                    rButton.CaptureMouse();
                    IsResizing = true;
                    InitialPosition = args.GetPosition(this);

                    var f = DataContext as FrameworkElement;
                    OriginalSize = new Size(f.ActualWidth, f.ActualHeight);
                    ResizeStarted(this, EventArgs.Empty);

                    // Set the MinWidth/MinHeight before drag drop begins to prevent the button from shifting around.
                    this.PanelFrame.MinWidth = this.PanelFrame.ActualWidth;
                    this.PanelFrame.MaxHeight = this.PanelFrame.ActualHeight;
                    this.PanelFrame.MinHeight = this.PanelFrame.ActualHeight;

                    if (RibbonDragDropADP.IsUsable)
                    {
                        // This is the original size of the item when the resize action begins
                        var rData = this.Data as RibbonButton;
                        string orientation = rData?.Orientation.ToString() ?? String.Empty;

                        string showText = this.Data.ShowText ? $"With {orientation} Text" : "No Text";

                        RibbonDragDropADP.LogResizeOperation(RibbonDragDropRules.PanelLayoutInfo.ExtractText(this.Data), $"{this.Data.Size}, {showText}");
                    }
                };
                rButton.PreviewMouseLeftButtonUp += (object sender, MouseButtonEventArgs args) =>
                {
                    rButton.ReleaseMouseCapture();
                };
                rButton.PreviewMouseMove += (object sender, MouseEventArgs args) =>
                {
                    // PositionChange is always measured from the press point, not from the
                    // previous move. For example, a press at (10, 5) and a move to (30, 5) gives
                    // (20, 0).
                    if (IsResizing && rButton.IsMouseCaptured)
                    {
                        // The sender is the tracked control element rather than this overlay.
                        Resizing?.Invoke(DataContext, new ControlResizeEventArgs()
                        {
                            OriginalMouseEventArgs = args,
                            PositionChange = (args.GetPosition(this) - InitialPosition),
                            OriginalSize = OriginalSize,
                            OriginalParentPanel = this.OriginalParentPanel,
                            OriginalRightPanel = this.OriginalRightPanel
                        });
                    }
                };
            }
        }

        private void CreateContextMenu()
        {
            this.ContextMenu = new ContextMenu()
            {
                Placement = PlacementMode.Mouse,
                PlacementTarget = this,
                Style = RibbonUtil.GetGenericResourceStrict("RibbonDragDropControlOverlayContextMenuStyle") as Style,
                StaysOpen = false,
            };
            // Items.Clear has no effect on the menu that was just created.
            this.ContextMenu.Items.Clear();

            MenuItem menuItemDelete = new MenuItem()
            {
                Header = "Delete",
                Style = RibbonUtil.GetGenericResourceStrict("RibbonDragDropControlOverlayContextMenuItemStyle") as Style,
                StaysOpenOnClick = false
            };
            menuItemDelete.Click += (object sender, RoutedEventArgs args) =>
            {
                // The tracked control element is passed as the sender so handlers know which item
                // to delete.
                DeleteClicked?.Invoke(this.DataContext, args);
            };
            this.ContextMenu.Items.Add(menuItemDelete);
        }
    }
}
