using System.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// The attached property that tells the controls under an element that key tips are shown for
    /// their items, so that lists can number them.
    /// </summary>
    [PublicApi]
    public static class KeyTipService
    {
        /// <summary>
        /// True on the element, and inherited by everything under it, while its items show key
        /// tips. <see cref="KeyTipManager"/> sets it on the root of the level shown.
        /// </summary>
        [PublicApi]
        public static readonly DependencyProperty IsItemKeyTipActiveProperty =
            DependencyProperty.RegisterAttached("IsItemKeyTipActive", typeof(bool), typeof(KeyTipService),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets whether key tips are shown for the items under the element.
        /// </summary>
        [PublicApi]
        public static bool GetIsItemKeyTipActive(DependencyObject element)
        {
            return (bool)element.GetValue(IsItemKeyTipActiveProperty);
        }

        /// <summary>
        /// Sets whether key tips are shown for the items under the element.
        /// </summary>
        [PublicApi]
        public static void SetIsItemKeyTipActive(DependencyObject element, bool value)
        {
            element.SetValue(IsItemKeyTipActiveProperty, value);
        }
    }
}
