/*
 * Defines an attached property that applies a RibbonItemStyle to the element it is set on whenever
 * the value changes.
 */
using Autodesk.Internal.Windows;
using System.Windows;

namespace Autodesk.Private.Windows.ToolBars
{
    class ToolBarItemStyleHelper
    {
        #region Public Fields
        /// <summary>
        /// The default is null, so the callback fires only when a different style instance is set;
        /// setting the same instance again applies nothing.
        /// </summary>
        internal static readonly DependencyProperty QuickAccessToolBarItemStyleProperty =
          DependencyProperty.RegisterAttached("QuickAccessToolBarItemStyle",
            typeof(RibbonItemStyle), typeof(ToolBarItemStyleHelper),
            new PropertyMetadata(default(RibbonItemStyle),
              OnToolBarItemStyleChanged));
        #endregion

        #region Public Methods
        internal static RibbonItemStyle GetQuickAccessToolBarItemStyle(
          DependencyObject obj)
        {
            return (RibbonItemStyle)obj.GetValue(QuickAccessToolBarItemStyleProperty);
        }

        internal static void SetQuickAccessToolBarItemStyle(
          DependencyObject obj, RibbonItemStyle value)
        {
            obj.SetValue(QuickAccessToolBarItemStyleProperty, value);
        }       
        #endregion

        #region Private Methods
        private static void OnToolBarItemStyleChanged(object sender,
          DependencyPropertyChangedEventArgs e)
        {      
            // Targets that are not FrameworkElements are ignored.
            FrameworkElement button = sender as FrameworkElement;
            if (button == null)
                return;

            // A null value applies nothing, and nothing here reverts what an earlier style
            // applied.
            var style = e.NewValue as RibbonItemStyle;
            if (style != null)
                style.Apply(button);         
        }
      #endregion
    }
}
