/*
 * Routes a list button's Current value through an optional bindings object. TryGetCurrent and
 * TrySetCurrent go through CurrentProperty and the stored binding only after SetCurrentBinding has
 * stored one. GetCurrentBinding falls back to a new binding on the button's own Current property,
 * and HasCurrentBinding reports whether a binding is stored.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonListButtonBindings : RibbonCommandItemBindings
    {
        /// <summary>
        /// The metadata binds two-way by default, so a Binding left in Default mode that targets
        /// this property both reads and writes back. The default value is null, and changes run
        /// OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty CurrentProperty = DependencyProperty.Register("Current", typeof(object), typeof(RibbonListButtonBindings), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(RibbonItemBindings.OnDependencyPropertyChanged)));

        private BindingBase CurrentBinding { get; set; }

        public static bool TryGetCurrent(Autodesk.Windows.RibbonListButton o, out object value)
        {
            // Direct cast: a null Bindings returns false with a null result, while bindings of
            // another type throw InvalidCastException.
            RibbonListButtonBindings bindings = (RibbonListButtonBindings)o.Bindings;
            if (bindings != null && bindings.CurrentBinding != null)
            {
                value = RibbonItemBindings.GetValue(bindings, RibbonListButtonBindings.CurrentProperty, bindings.CurrentBinding);
                return true;
            }
            value = default(object);
            return false;
        }

        public static bool TrySetCurrent(Autodesk.Windows.RibbonListButton o, object value)
        {
            RibbonListButtonBindings bindings = (RibbonListButtonBindings)o.Bindings;
            if (bindings != null && bindings.CurrentBinding != null)
            {
                // True is returned only after the stored binding has received the value.
                RibbonItemBindings.SetValue(bindings, RibbonListButtonBindings.CurrentProperty, bindings.CurrentBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetCurrentBinding(Autodesk.Windows.RibbonListButton o)
        {
            RibbonListButtonBindings bindings = (RibbonListButtonBindings)o.Bindings;
            if (bindings == null || bindings.CurrentBinding == null)
            {
                // Example: with no stored binding, each call returns a new Binding with Source = o
                // and Path = "Current".
                Binding binding = new Binding();
                binding.Source = o;
                binding.Path = new PropertyPath("Current");
                return binding;
            }
            return bindings.CurrentBinding;
        }
        public static void SetCurrentBinding(Autodesk.Windows.RibbonListButton o, BindingBase bind)
        {
            RibbonListButtonBindings bindings = (RibbonListButtonBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonListButtonBindings)o.CreateBindings();
            }
            bindings.CurrentBinding = bind;
        }
        public static bool HasCurrentBinding(Autodesk.Windows.RibbonListButton o)
        {
            RibbonListButtonBindings bindings = (RibbonListButtonBindings)o.Bindings;
            if (bindings == null || bindings.CurrentBinding == null)
            {
                return false;
            }
            return true;
        }
    }
}
