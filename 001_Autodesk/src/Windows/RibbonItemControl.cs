using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// The view of one ribbon item, its DataContext. The generic resources hold a template for
    /// each kind of item, picked by the item's type; a composite item whose Content is a
    /// DataTemplate is shown with that template. A click on a button of the template runs the
    /// command item the button shows; a list button's drop-down button opens
    /// <see cref="IsDropDownOpen"/> instead, and the drop-down closes when one of its items runs.
    /// An item selected for editing is outlined by a <see cref="SelectedItemAdorner"/>.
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

        // the item whose IsSelectedForEditing is followed while the view is loaded
        private RibbonItem mItem;

        // the outline of the item while it is selected for editing, and the layer it is in
        private SelectedItemAdorner mSelectedItemAdorner;
        private AdornerLayer mAdornerLayer;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the view; it shows the item it gets as DataContext.
        /// </summary>
        public RibbonItemControl()
        {
            // handled clicks too: the items of a drop-down run in their own views first
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick), true);
            DataContextChanged += (sender, e) =>
            {
                UpdateContentTemplate();
                Follow(IsLoaded ? e.NewValue as RibbonItem : null);
            };
            Loaded += (sender, e) => Follow(DataContext as RibbonItem);
            Unloaded += (sender, e) => Follow(null);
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

        private void Follow(RibbonItem item)
        {
            if (mItem != null)
                mItem.PropertyChanged -= Item_PropertyChanged;
            mItem = item;
            if (mItem != null)
                mItem.PropertyChanged += Item_PropertyChanged;
            UpdateSelectedItemAdorner();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RibbonItem.IsSelectedForEditingPropertyName)
                UpdateSelectedItemAdorner();
        }

        private void UpdateSelectedItemAdorner()
        {
            bool isSelected = mItem != null && mItem.IsSelectedForEditing;
            if (isSelected && mSelectedItemAdorner == null)
            {
                mAdornerLayer = AdornerLayer.GetAdornerLayer(this);
                if (mAdornerLayer == null)
                    return;
                mSelectedItemAdorner = new SelectedItemAdorner(this);
                mAdornerLayer.Add(mSelectedItemAdorner);
            }
            else if (!isSelected && mSelectedItemAdorner != null)
            {
                mAdornerLayer.Remove(mSelectedItemAdorner);
                mSelectedItemAdorner = null;
                mAdornerLayer = null;
            }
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

            // the main part of a split button shows and runs its Current, or the button itself
            // while it has none
            RibbonCommandItem item = button.DataContext as RibbonCommandItem;
            RibbonListButton listButton = item as RibbonListButton;
            if (listButton != null && listButton.Current is RibbonCommandItem)
                item = (RibbonCommandItem)listButton.Current;
            if (item == null)
                return;

            e.Handled = true;
            IsDropDownOpen = false;
            // a check box toggled its item through its IsChecked binding before its Click
            item.Execute(button is CheckBox);
        }
        #endregion
    }
}
