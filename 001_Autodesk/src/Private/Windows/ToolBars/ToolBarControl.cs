using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    /// <summary>
    /// Shows the <see cref="ToolBarSource"/> that is its DataContext: its items side by side in a
    /// ToolBarControlPanel, which moves those that do not fit into <see cref="OverflowItems"/>; those
    /// are shown in the overflow pop-up, in the panel its template names PART_OverflowPanel.
    /// </summary>
    [PrivateUseOnly]
    public class ToolBarControl : ItemsControl
    {
        #region Dependency properties

        /// <summary>
        /// Whether the overflow pop-up is open.
        /// </summary>
        public static readonly DependencyProperty IsOverflowOpenProperty =
            DependencyProperty.Register("IsOverflowOpen", typeof(bool), typeof(ToolBarControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Set by the toolbar panel when some items did not fit.
        /// </summary>
        internal static readonly DependencyPropertyKey HasOverflowItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasOverflowItems", typeof(bool), typeof(ToolBarControl),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty HasOverflowItemsProperty = HasOverflowItemsPropertyKey.DependencyProperty;

        #endregion

        #region Constructor

        public ToolBarControl()
        {
            // A toolbar lives outside a ribbon, so it takes its style, and the styles and item
            // templates inside it, from the generic resources itself.
            Resources.MergedDictionaries.Add(RibbonUtil.GenericResources);
            Style = (Style)RibbonUtil.GetGenericResourceStrict(typeof(ToolBarControl));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the overflow pop-up is open.
        /// </summary>
        public bool IsOverflowOpen
        {
            get { return (bool)GetValue(IsOverflowOpenProperty); }
            set { SetValue(IsOverflowOpenProperty, value); }
        }

        /// <summary>
        /// Gets whether some items did not fit and are shown in the overflow pop-up.
        /// </summary>
        public bool HasOverflowItems
        {
            get { return (bool)GetValue(HasOverflowItemsProperty); }
        }

        /// <summary>
        /// Gets the items that did not fit, in their order in the toolbar.
        /// </summary>
        public RibbonItemCollection OverflowItems { get; } = new RibbonItemCollection();

        /// <summary>
        /// Gets the toolbar shown, the DataContext.
        /// </summary>
        public ToolBarSource Source
        {
            get { return DataContext as ToolBarSource; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the toolbar's context menu for the item (null for the toolbar itself), with the
        /// item as its DataContext. The overflow pop-up lies outside the toolbar, so it borrows
        /// the menu through this.
        /// </summary>
        public ContextMenu GetContextMenu(RibbonItem item)
        {
            ContextMenu menu = ContextMenu;
            if (menu != null)
            {
                if (item != null)
                    menu.DataContext = item;
                else
                    menu.ClearValue(DataContextProperty);
            }
            return menu;
        }

        /// <summary>
        /// Opening the overflow fills its panel with a view of each overflow item.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property != IsOverflowOpenProperty || !IsOverflowOpen)
                return;
            Panel overflowPanel = GetTemplateChild("PART_OverflowPanel") as Panel;
            if (overflowPanel == null)
                return;

            overflowPanel.Children.Clear();
            foreach (RibbonItem item in OverflowItems)
            {
                overflowPanel.Children.Add(new ContentPresenter
                {
                    Content = item,
                    ContentTemplate = (DataTemplate)RibbonUtil.GetGenericResourceStrict("RibbonItemControlTemplate")
                });
            }
        }

        /// <summary>
        /// A right click in the bar opens the context menu for the item under the pointer.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            FrameworkElement source = e.OriginalSource as FrameworkElement;
            GetContextMenu(source != null ? source.DataContext as RibbonItem : null);
        }

        #endregion
    }
}
