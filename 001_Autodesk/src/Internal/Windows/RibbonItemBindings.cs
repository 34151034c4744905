using System.Windows;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Base of the binding overrides of one item. Each override is evaluated on a dependency
    /// property of this object; when that value changes, the owning item raises PropertyChanged
    /// for the item property of the same name.
    /// </summary>
    internal class RibbonItemBindings : DependencyObject
    {
        /// <summary>
        /// The item that created these bindings.
        /// </summary>
        internal RibbonItem Owner { get; set; }

        /// <summary>
        /// Change callback of every override property: tells the owning item that the bound value
        /// changed.
        /// </summary>
        protected static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RibbonItem owner = ((RibbonItemBindings)d).Owner;
            if (owner != null)
                owner.NotifyPropertyChanged(e.Property.Name);
        }

        /// <summary>
        /// Attaches the binding to the property, unless it is attached already, and returns the
        /// value it gives.
        /// </summary>
        internal static object GetValue(DependencyObject target, DependencyProperty dp, BindingBase binding)
        {
            Attach(target, dp, binding);
            return target.GetValue(dp);
        }

        /// <summary>
        /// Attaches the binding like <see cref="GetValue(DependencyObject, DependencyProperty, BindingBase)"/>
        /// and sets the value without removing the binding, so a two-way binding writes it back
        /// to its source.
        /// </summary>
        internal static void SetValue(DependencyObject target, DependencyProperty dp, BindingBase binding, object value)
        {
            Attach(target, dp, binding);
            target.SetCurrentValue(dp, value);
        }

        private static void Attach(DependencyObject target, DependencyProperty dp, BindingBase binding)
        {
            if (BindingOperations.GetBindingBase(target, dp) != binding)
                BindingOperations.SetBinding(target, dp, binding);
        }
    }
}
