using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Autodesk.Windows
{
    /// <summary>
    /// The view of one ribbon item, its DataContext. The generic resources hold a template for
    /// each kind of item, picked by the item's type; a composite item whose Content is a
    /// DataTemplate is shown with that template. A click on a button of the template runs the
    /// command item the button shows; a list button's drop-down button opens
    /// <see cref="IsDropDownOpen"/> instead, and the drop-down closes when one of its items runs.
    /// </summary>
    [PublicApi]
    public class RibbonItemControl : Control
    {
        #region Constants
        /// <summary>
        /// The name of the button, in an item template, that opens the drop-down.
        /// </summary>
        internal const string DropDownButtonName = "PART_DropDownButton";
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Whether the drop-down of a list button (or of a menu item with items) is open.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(RibbonItemControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region Private Data
        // the template part that shows the item
        private ContentPresenter mContent;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the view; it shows the item it gets as DataContext.
        /// </summary>
        public RibbonItemControl()
        {
            // handled clicks too: the items of a drop-down run in their own views first
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick), true);
            DataContextChanged += (sender, e) => UpdateContentTemplate();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether the drop-down is open.
        /// </summary>
        [PublicApi]
        public bool IsDropDownOpen
        {
            get
            {
                return (bool)GetValue(IsDropDownOpenProperty);
            }
            set
            {
                SetValue(IsDropDownOpenProperty, value);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Takes the part that shows the item from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            mContent = GetTemplateChild("PART_Content") as ContentPresenter;
            UpdateContentTemplate();
        }
        #endregion

        #region Private Methods
        // a composite item brings its own template; any other item gets the one of its type
        private void UpdateContentTemplate()
        {
            if (mContent == null)
                return;

            RibbonCompositeItem composite = DataContext as RibbonCompositeItem;
            DataTemplate template = (composite != null) ? composite.Content as DataTemplate : null;
            if (template != null)
                mContent.ContentTemplate = template;
            else
                mContent.ClearValue(ContentPresenter.ContentTemplateProperty);
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            ButtonBase button = e.OriginalSource as ButtonBase;
            if (button == null || button.Name == DropDownButtonName)
                return;

            // an item of the drop-down ran in its own view
            if (e.Handled)
            {
                IsDropDownOpen = false;
                return;
            }

            RibbonCommandItem item = button.DataContext as RibbonCommandItem;
            if (item == null)
                return;

            e.Handled = true;
            IsDropDownOpen = false;
            item.Execute();
        }
        #endregion
    }
}
