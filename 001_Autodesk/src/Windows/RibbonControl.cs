using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// The ribbon, the control a host puts in its window. It shows the tab buttons of
    /// <see cref="Tabs"/> and, below them, the panels of <see cref="ActiveTab"/>; each panel is a
    /// <see cref="RibbonPanelControl"/> with its title bar and items. A panel set floating is shown
    /// in a <see cref="RibbonPanelFrame"/> of its own instead, and panels that do not fit are
    /// collapsed from the right.
    /// </summary>
    [PublicApi]
    public class RibbonControl : Control
    {
        #region Dependency Properties
        /// <summary>
        /// The tab whose panels the ribbon shows.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty ActiveTabProperty = DependencyProperty.Register("ActiveTab", typeof(RibbonTab), typeof(RibbonControl),
            new FrameworkPropertyMetadata(null, OnActiveTabChanged));

        /// <summary>
        /// Where the ribbon is docked.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty DockProperty = DependencyProperty.Register("Dock", typeof(RibbonDock), typeof(RibbonControl),
            new FrameworkPropertyMetadata(RibbonDock.Top));

        /// <summary>
        /// Which part of the ribbon is hidden.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty AutoHideModeProperty = DependencyProperty.Register("AutoHideMode", typeof(RibbonAutoHideMode), typeof(RibbonControl),
            new FrameworkPropertyMetadata(RibbonAutoHideMode.None, FrameworkPropertyMetadataOptions.AffectsMeasure));

        private static readonly DependencyPropertyKey IsTruncatedPropertyKey = DependencyProperty.RegisterReadOnly("IsTruncated", typeof(bool), typeof(RibbonControl),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Whether the ribbon is narrower than its content.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty IsTruncatedProperty = IsTruncatedPropertyKey.DependencyProperty;
        #endregion

        #region Private Data
        // this is backing data for the Tabs property
        private readonly RibbonTabCollection mTabs = new RibbonTabCollection();

        // this is backing data for the FloatingPanelFrames property
        private readonly List<RibbonPanelFrame> mFloatingPanelFrames = new List<RibbonPanelFrame>();

        // the tabs and panels whose changes the ribbon follows
        private readonly HashSet<RibbonTab> mWatchedTabs = new HashSet<RibbonTab>();
        private readonly HashSet<RibbonPanel> mWatchedPanels = new HashSet<RibbonPanel>();

        // the template part that shows the panels of the active tab
        private ItemsControl mPanelsHost;

        // this is backing data for the DragAndDropActive property
        private bool mbDragAndDropActive;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a ribbon; from now on <see cref="ComponentManager.Ribbon"/> returns it.
        /// </summary>
        public RibbonControl()
        {
            // the generic resources style everything inside the ribbon; the ribbon's own resources
            // do not style the ribbon itself
            Resources.MergedDictionaries.Add(RibbonUtil.GenericResources);
            Style = RibbonUtil.GetGenericResourceStrict(typeof(RibbonControl)) as Style;

            mTabs.CollectionChanged += Tabs_CollectionChanged;
            ComponentManager.Ribbon = this;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the tabs of the ribbon.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonTabCollection Tabs
        {
            get
            {
                return mTabs;
            }
        }

        /// <summary>
        /// Gets or sets the tab whose panels the ribbon shows; the tab's IsActive follows. Without
        /// one, or when it is removed, the first tab set active, else the first tab, becomes it.
        /// </summary>
        [PublicApi]
        public RibbonTab ActiveTab
        {
            get
            {
                return (RibbonTab)GetValue(ActiveTabProperty);
            }
            set
            {
                SetValue(ActiveTabProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets where the ribbon is docked.
        /// </summary>
        [PublicApi]
        public RibbonDock Dock
        {
            get
            {
                return (RibbonDock)GetValue(DockProperty);
            }
            set
            {
                SetValue(DockProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets which part of the ribbon is hidden; the minimize button of the tab bar
        /// hides and shows the panels.
        /// </summary>
        [PublicApi]
        public RibbonAutoHideMode AutoHideMode
        {
            get
            {
                return (RibbonAutoHideMode)GetValue(AutoHideModeProperty);
            }
            set
            {
                SetValue(AutoHideModeProperty, value);
            }
        }

        /// <summary>
        /// Gets whether the ribbon is narrower than its content, even with panels collapsed.
        /// </summary>
        [PublicApi]
        public bool IsTruncated
        {
            get
            {
                return (bool)GetValue(IsTruncatedProperty);
            }
        }

        /// <summary>
        /// Gets or sets whether the ribbon is being customized by drag and drop: setting it, once
        /// the ribbon is shown, puts the drag and drop overlay of <see cref="ComponentManager.RibbonDragDropManager"/> over
        /// the ribbon's PART_DockPanel, clearing it takes the overlay away and raises the manager's
        /// DragDropActiveChanged with false.
        /// </summary>
        [PublicApi]
        public bool DragAndDropActive
        {
            get
            {
                return mbDragAndDropActive;
            }
            set
            {
                DockPanel dockPanel = GetTemplateChild("PART_DockPanel") as DockPanel;
                AdornerLayer adornerLayer = (dockPanel != null) ? AdornerLayer.GetAdornerLayer(dockPanel) : null;
                // the overlay needs the shown ribbon's adorner layer, so before that the mode
                // stays off
                if (mbDragAndDropActive == value || (value && adornerLayer == null))
                    return;

                mbDragAndDropActive = value;
                if (value)
                    ComponentManager.RibbonDragDropManager.Initialize(this, adornerLayer, dockPanel);
                else
                {
                    ComponentManager.RibbonDragDropManager.Destroy(this, adornerLayer);
                    ComponentManager.RibbonDragDropManager.FireDragDropActiveChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets the frames of the panels of this ribbon that float.
        /// </summary>
        internal IEnumerable<RibbonPanelFrame> FloatingPanelFrames
        {
            get
            {
                return mFloatingPanelFrames;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Takes the panel host and the minimize button from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            mPanelsHost = GetTemplateChild("PART_PanelsHost") as ItemsControl;
            UpdatePanelsHost();

            ButtonBase minimizeButton = GetTemplateChild("PART_MinimizeButton") as ButtonBase;
            if (minimizeButton != null)
                minimizeButton.Click += MinimizeButton_Click;
        }

        /// <summary>
        /// Measures the content and fits the panels to the room, all in this one measure: while the
        /// first collapsed panel fits expanded, it is expanded, and while the panels' row is wider
        /// than the room, the last panel not collapsed is collapsed. IsTruncated tells whether the
        /// whole content, tab bar included, is still wider than the room.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (double.IsInfinity(constraint.Width))
                return base.MeasureOverride(constraint);

            Size natural = new Size(double.PositiveInfinity, constraint.Height);
            double naturalWidth = base.MeasureOverride(natural).Width;

            List<RibbonPanelControl> panels = (mPanelsHost != null && mPanelsHost.IsVisible)
                ? mPanelsHost.FindAllVisualChildren<RibbonPanelControl>().ToList()
                : new List<RibbonPanelControl>();
            RibbonPanelControl panel;
            while ((panel = panels.FirstOrDefault(p => p.IsCollapsedNow)) != null
                && mPanelsHost.DesiredSize.Width - panel.DesiredSize.Width + panel.ExpandedWidth <= constraint.Width)
                naturalWidth = SetCollapsedAndMeasure(panel, false, natural);
            while ((panel = panels.LastOrDefault(p => !p.IsCollapsedNow)) != null && mPanelsHost.DesiredSize.Width > constraint.Width)
                naturalWidth = SetCollapsedAndMeasure(panel, true, natural);

            SetValue(IsTruncatedPropertyKey, naturalWidth > constraint.Width);
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Reports the ribbon to UI automation under its own type name.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new Private.Windows.RibbonControlAutomationPeer(this);
        }
        #endregion

        #region Private Methods
        private static void OnActiveTabChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RibbonTab oldTab = e.OldValue as RibbonTab;
            RibbonTab newTab = e.NewValue as RibbonTab;
            if (oldTab != null)
                oldTab.IsActive = false;
            if (newTab != null)
                newTab.IsActive = true;

            ((RibbonControl)d).UpdatePanelsHost();
        }

        // shows the panels of the active tab that do not float; one leaves and comes back as its
        // IsFloating changes. The ribbon is measured again, so the new panels are fitted to the room
        // even when the content's size does not change.
        private void UpdatePanelsHost()
        {
            if (mPanelsHost == null)
                return;

            RibbonTab tab = ActiveTab;
            if (tab == null)
            {
                mPanelsHost.ItemsSource = null;
                return;
            }

            ListCollectionView panels = new ListCollectionView(tab.Panels);
            panels.Filter = (object panel) => !((RibbonPanel)panel).IsFloating;
            panels.LiveFilteringProperties.Add(RibbonPanel.IsFloatingPropertyName);
            panels.IsLiveFiltering = true;
            mPanelsHost.ItemsSource = panels;
            InvalidateMeasure();
        }

        // collapses or expands the panel and measures the content again in the room, returning
        // its width; the elements from the ribbon down to the panel and inside it are marked for
        // measure, as each was measured in that room just before and would otherwise keep its size
        private double SetCollapsedAndMeasure(RibbonPanelControl panel, bool collapsed, Size room)
        {
            panel.IsCollapsedNow = collapsed;
            for (DependencyObject element = panel; element != this; element = RibbonUtil.GetVisualParent(element))
                ((UIElement)element).InvalidateMeasure();
            panel.ApplyOnVisualChildren((FrameworkElement fe) => fe.InvalidateMeasure());
            return base.MeasureOverride(room).Width;
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            AutoHideMode = (AutoHideMode == RibbonAutoHideMode.HidePanelBar) ? RibbonAutoHideMode.None : RibbonAutoHideMode.HidePanelBar;
        }

        private void Tabs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            WatchTabsAndPanels();
            if (ActiveTab == null || !mTabs.Contains(ActiveTab))
                ActiveTab = mTabs.FirstOrDefault(t => t.IsActive) ?? mTabs.FirstOrDefault();
        }

        private void Panels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            WatchTabsAndPanels();
        }

        // a tab set active by its model becomes the ribbon's active tab
        private void Tab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RibbonTab tab = (RibbonTab)sender;
            if (e.PropertyName == RibbonTab.IsActivePropertyName && tab.IsActive)
                ActiveTab = tab;
        }

        private void Panel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RibbonPanel panel = (RibbonPanel)sender;
            if (e.PropertyName != RibbonPanel.IsFloatingPropertyName)
                return;

            if (panel.IsFloating)
                FloatPanel(panel);
            else
                CloseFrame(panel);
        }

        // follows the tabs of the ribbon and the panels of the tabs; a panel that leaves the
        // ribbon closes its frame
        private void WatchTabsAndPanels()
        {
            foreach (RibbonTab tab in mWatchedTabs.Except(mTabs).ToList())
            {
                tab.PropertyChanged -= Tab_PropertyChanged;
                tab.Panels.CollectionChanged -= Panels_CollectionChanged;
                mWatchedTabs.Remove(tab);
            }
            foreach (RibbonTab tab in mTabs.Except(mWatchedTabs).ToList())
            {
                tab.PropertyChanged += Tab_PropertyChanged;
                tab.Panels.CollectionChanged += Panels_CollectionChanged;
                mWatchedTabs.Add(tab);
            }

            List<RibbonPanel> panels = mTabs.SelectMany(t => t.Panels).ToList();
            foreach (RibbonPanel panel in mWatchedPanels.Except(panels).ToList())
            {
                panel.PropertyChanged -= Panel_PropertyChanged;
                mWatchedPanels.Remove(panel);
                CloseFrame(panel);
            }
            foreach (RibbonPanel panel in panels.Except(mWatchedPanels).ToList())
            {
                panel.PropertyChanged += Panel_PropertyChanged;
                mWatchedPanels.Add(panel);
                if (panel.IsFloating)
                    FloatPanel(panel);
            }
        }

        // shows the panel in a frame of its own at its InitialFloatingLocation
        private void FloatPanel(RibbonPanel panel)
        {
            if (mFloatingPanelFrames.Any(f => f.DataContext == panel))
                return;

            RibbonPanelFrame frame = new RibbonPanelFrame(panel);
            frame.Left = panel.InitialFloatingLocation.X;
            frame.Top = panel.InitialFloatingLocation.Y;
            frame.Owner = Window.GetWindow(this);
            frame.Closed += Frame_Closed;
            mFloatingPanelFrames.Add(frame);
            frame.Show();
            ComponentManager.RibbonDragDropManager.FireFloatingPanelFrameCreatedEvent(frame);
        }

        private void CloseFrame(RibbonPanel panel)
        {
            RibbonPanelFrame frame = mFloatingPanelFrames.FirstOrDefault(f => f.DataContext == panel);
            if (frame != null)
                frame.Close();
        }

        // a frame closed by any means gives its panel back to the ribbon
        private void Frame_Closed(object sender, EventArgs e)
        {
            RibbonPanelFrame frame = (RibbonPanelFrame)sender;
            mFloatingPanelFrames.Remove(frame);
            ((RibbonPanel)frame.DataContext).IsFloating = false;
        }
        #endregion
    }
}
