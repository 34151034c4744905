/*
 * Routes a toggle button's CheckState through an optional bindings object. The Try methods read or
 * write through RibbonItemBindings and CheckStateProperty only while a binding is stored. Get
 * falls back to a new binding on the button's own CheckState, Set stores a binding, and Has
 * reports whether one is stored. Every lookup uses an as cast, so bindings of another type count
 * as none.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonToggleButtonBindings : RibbonCommandItemBindings
    {
        /// <summary>
        /// Nullable bool with a default of false. It binds two-way by default, so a Binding in
        /// Default mode that targets it writes back, and changes run OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty CheckStateProperty = DependencyProperty.Register("CheckState", typeof(bool?), typeof(RibbonToggleButtonBindings), new FrameworkPropertyMetadata((bool?)false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(RibbonItemBindings.OnDependencyPropertyChanged)));

        private BindingBase CheckStateBinding { get; set; }

        public static bool TryGetCheckState(Autodesk.Windows.RibbonToggleButton o, out System.Nullable<System.Boolean> value)
        {
            RibbonToggleButtonBindings bindings = o.Bindings as RibbonToggleButtonBindings;
            if (bindings != null && bindings.CheckStateBinding != null)
            {
                // Unboxing to bool? accepts null or a boxed bool; any other type throws
                // InvalidCastException.
                value = (bool?)RibbonItemBindings.GetValue(bindings, RibbonToggleButtonBindings.CheckStateProperty, bindings.CheckStateBinding);
                return true;
            }
            // default(bool?) is null, so a false return yields null rather than the property's
            // default of false.
            value = default(bool?);
            return false;
        }

        public static bool TrySetCheckState(Autodesk.Windows.RibbonToggleButton o, System.Nullable<System.Boolean> value)
        {
            RibbonToggleButtonBindings bindings = o.Bindings as RibbonToggleButtonBindings;
            if (bindings != null && bindings.CheckStateBinding != null)
            {
                // Returns true only after the stored binding has received the value; null is
                // passed on as a valid indeterminate state.
                RibbonItemBindings.SetValue(bindings, RibbonToggleButtonBindings.CheckStateProperty, bindings.CheckStateBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetCheckStateBinding(Autodesk.Windows.RibbonToggleButton o)
        {
            RibbonToggleButtonBindings bindings = o.Bindings as RibbonToggleButtonBindings;
            if (bindings == null || bindings.CheckStateBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, each call returns a new Binding with Source = o
                // and Path = "CheckState".
                binding.Path = new PropertyPath("CheckState");
                return binding;
            }
            return bindings.CheckStateBinding;
        }
        /// <summary>
        /// If the existing bindings are of another type, a new object is created; if CreateBindings
        /// returns another type, bindings is null and the assignment throws NullReferenceException.
        /// </summary>
        public static void SetCheckStateBinding(Autodesk.Windows.RibbonToggleButton o, BindingBase bind)
        {
            RibbonToggleButtonBindings bindings = o.Bindings as RibbonToggleButtonBindings;
            if (bindings == null)
            {
                bindings = o.CreateBindings() as RibbonToggleButtonBindings;
            }
            bindings.CheckStateBinding = bind;
        }
        public static bool HasCheckStateBinding(Autodesk.Windows.RibbonToggleButton o)
        {
            RibbonToggleButtonBindings bindings = o.Bindings as RibbonToggleButtonBindings;
            // A bindings object of another type gives false here even if it holds other bindings.
            if (bindings == null || bindings.CheckStateBinding == null)
            {
                return false;
            }
            return true;
        }
    }
}
