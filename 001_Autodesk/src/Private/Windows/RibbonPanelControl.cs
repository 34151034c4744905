using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The view of one panel, its DataContext: the items before the panel's
    /// <see cref="RibbonPanelBreak"/> above its <see cref="PanelTitleBar"/>, and the items after
    /// the break in its slide-out, <see cref="PanelPopup"/>. A collapsed panel shows only a button
    /// with its title, and its slide-out shows all its items.
    /// </summary>
    [PrivateUseOnly]
    public class RibbonPanelControl : Control
    {
        #region Dependency Properties
        /// <summary>
        /// Whether the panel is shown collapsed.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty IsCollapsedNowProperty = DependencyProperty.Register("IsCollapsedNow", typeof(bool), typeof(RibbonPanelControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));

        private static readonly DependencyPropertyKey MainItemsPropertyKey = DependencyProperty.RegisterReadOnly("MainItems", typeof(ICollectionView), typeof(RibbonPanelControl),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The items of the panel before its panel break.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty MainItemsProperty = MainItemsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey SlideOutItemsPropertyKey = DependencyProperty.RegisterReadOnly("SlideOutItems", typeof(ICollectionView), typeof(RibbonPanelControl),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The items of the panel after its panel break.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty SlideOutItemsProperty = SlideOutItemsPropertyKey.DependencyProperty;
        #endregion

        #region Private Data
        // the panel shown, whose Items and slide-out requests are followed
        private RibbonPanel mPanel;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the view; it shows the panel it gets as DataContext.
        /// </summary>
        public RibbonPanelControl()
        {
            DataContextChanged += (sender, e) => Show(e.NewValue as RibbonPanel);
            Loaded += (sender, e) => Show(DataContext as RibbonPanel);
            Unloaded += (sender, e) => Show(null);
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the slide-out of the panel.
        /// </summary>
        [PrivateUseOnly]
        public RibbonSlideOutPanelPopup PanelPopup { get; private set; }

        /// <summary>
        /// Gets the title bar of the panel.
        /// </summary>
        [PrivateUseOnly]
        public PanelTitleBar PanelTitleBar { get; private set; }

        /// <summary>
        /// Gets or sets whether the panel is shown collapsed; the ribbon collapses panels that do
        /// not fit.
        /// </summary>
        [PrivateUseOnly]
        public bool IsCollapsedNow
        {
            get
            {
                return (bool)GetValue(IsCollapsedNowProperty);
            }
            set
            {
                SetValue(IsCollapsedNowProperty, value);
            }
        }

        /// <summary>
        /// Gets the items of the panel before its panel break.
        /// </summary>
        [PrivateUseOnly]
        public ICollectionView MainItems
        {
            get
            {
                return (ICollectionView)GetValue(MainItemsProperty);
            }
        }

        /// <summary>
        /// Gets the items of the panel after its panel break.
        /// </summary>
        [PrivateUseOnly]
        public ICollectionView SlideOutItems
        {
            get
            {
                return (ICollectionView)GetValue(SlideOutItemsProperty);
            }
        }

        /// <summary>
        /// Gets the width the panel took when it was last measured not collapsed.
        /// </summary>
        internal double ExpandedWidth { get; private set; }
        #endregion

        #region Overrides
        /// <summary>
        /// Takes the slide-out and the title bar from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PanelPopup = GetTemplateChild("PART_SlideOut") as RibbonSlideOutPanelPopup;
            PanelTitleBar = GetTemplateChild("PART_PanelTitleBar") as PanelTitleBar;
        }

        /// <summary>
        /// Measures the panel and keeps its width while not collapsed.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            if (!IsCollapsedNow)
                ExpandedWidth = size.Width;
            return size;
        }
        #endregion

        #region Private Methods
        // starts showing the panel, after no longer showing the previous one
        private void Show(RibbonPanel panel)
        {
            if (mPanel == panel)
                return;

            if (mPanel != null)
            {
                mPanel.Items.CollectionChanged -= Items_CollectionChanged;
                mPanel.SlideOutRequested -= Panel_SlideOutRequested;
            }
            mPanel = panel;
            if (mPanel == null)
            {
                SetValue(MainItemsPropertyKey, null);
                SetValue(SlideOutItemsPropertyKey, null);
                return;
            }

            mPanel.Items.CollectionChanged += Items_CollectionChanged;
            mPanel.SlideOutRequested += Panel_SlideOutRequested;
            SetValue(MainItemsPropertyKey, CreateItemsView(true));
            SetValue(SlideOutItemsPropertyKey, CreateItemsView(false));
        }

        // the items before (main) or after the panel break; the break itself is in neither
        private ICollectionView CreateItemsView(bool main)
        {
            RibbonItemCollection items = mPanel.Items;
            ListCollectionView view = new ListCollectionView(items);
            view.Filter = (object item) =>
            {
                int breakIndex = items.FindByType<RibbonPanelBreak>();
                int index = items.IndexOf((RibbonItem)item);
                if (breakIndex < 0)
                    return main;
                return main ? index < breakIndex : index > breakIndex;
            };
            return view;
        }

        // an item added or removed stays on its side of the break; when the break itself moves,
        // the items are sorted out again
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            bool breakMoved = e.Action == NotifyCollectionChangedAction.Move || e.Action == NotifyCollectionChangedAction.Replace
                || (e.NewItems != null && e.NewItems.OfType<RibbonPanelBreak>().Any())
                || (e.OldItems != null && e.OldItems.OfType<RibbonPanelBreak>().Any());
            if (!breakMoved)
                return;

            MainItems.Refresh();
            SlideOutItems.Refresh();
        }

        // opens the slide-out when it has something to show: the items after the break, or all
        // items of a collapsed panel
        private void Panel_SlideOutRequested(object sender, bool open)
        {
            if (PanelPopup == null)
                return;

            PanelPopup.IsOpen = open && (IsCollapsedNow || !SlideOutItems.IsEmpty);
        }
        #endregion
    }
}
