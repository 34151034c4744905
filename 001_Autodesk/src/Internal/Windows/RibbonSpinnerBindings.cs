/*
 * Routes a spinner's Change and Value through an optional bindings object. Each property has an
 * object-typed dependency property registered on this type with the shared change callback, and a
 * private stored binding. Its Try methods call RibbonItemBindings.GetValue or SetValue only while
 * that binding is stored. Its Get method falls back to a new binding on the spinner's property of
 * the same name, and its Set method creates the bindings object on first use.
 */
using System.Windows.Controls;
using Autodesk.Media.ManagedMC.Windows;
using Autodesk.Media.ManagedMC.Windows.Extensions;
using Autodesk.Media.ManagedMC.Windows.Command;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonSpinnerBindings : RibbonItemBindings
    {
        /// <summary>
        /// Typed object, so the Try methods return the value uncast; changes run
        /// OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ChangeProperty = DependencyProperty.Register("Change", typeof(object), typeof(RibbonSpinnerBindings), new PropertyMetadata(RibbonItemBindings.OnDependencyPropertyChanged));

        private BindingBase ChangeBinding { get; set; }

        public static bool TryGetChange(Autodesk.Windows.RibbonSpinner o, out object value)
        {
            // Direct cast: a null Bindings gives false with a null result, while bindings of
            // another type throw InvalidCastException.
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings != null && bindings.ChangeBinding != null)
            {
                value = RibbonItemBindings.GetValue(bindings, RibbonSpinnerBindings.ChangeProperty, bindings.ChangeBinding);
                return true;
            }
            value = default(object);
            return false;
        }

        public static bool TrySetChange(Autodesk.Windows.RibbonSpinner o, object value)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings != null && bindings.ChangeBinding != null)
            {
                RibbonItemBindings.SetValue(bindings, RibbonSpinnerBindings.ChangeProperty, bindings.ChangeBinding, value);
                // True only when the stored binding received the value; false means nothing was
                // written.
                return true;
            }
            return false;
        }
        public static BindingBase GetChangeBinding(Autodesk.Windows.RibbonSpinner o)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings == null || bindings.ChangeBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with no stored binding, the result is a new Binding with Source = o and
                // Path = "Change", and each call creates a new one.
                binding.Path = new PropertyPath("Change");
                return binding;
            }
            return bindings.ChangeBinding;
        }
        public static void SetChangeBinding(Autodesk.Windows.RibbonSpinner o, BindingBase bind)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonSpinnerBindings)o.CreateBindings();
            }
            // Storing null clears the binding and sends the Try pair back to returning false.
            bindings.ChangeBinding = bind;
        }

        /// <summary>
        /// Independent of ChangeProperty; storing one binding leaves the other untouched.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(RibbonSpinnerBindings), new PropertyMetadata(RibbonItemBindings.OnDependencyPropertyChanged));

        private BindingBase ValueBinding { get; set; }

        public static bool TryGetValue(Autodesk.Windows.RibbonSpinner o, out object value)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings != null && bindings.ValueBinding != null)
            {
                value = RibbonItemBindings.GetValue(bindings, RibbonSpinnerBindings.ValueProperty, bindings.ValueBinding);
                return true;
            }
            value = default(object);
            return false;
        }

        public static bool TrySetValue(Autodesk.Windows.RibbonSpinner o, object value)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings != null && bindings.ValueBinding != null)
            {
                RibbonItemBindings.SetValue(bindings, RibbonSpinnerBindings.ValueProperty, bindings.ValueBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetValueBinding(Autodesk.Windows.RibbonSpinner o)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings == null || bindings.ValueBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "Value".
                binding.Path = new PropertyPath("Value");
                return binding;
            }
            return bindings.ValueBinding;
        }
        public static void SetValueBinding(Autodesk.Windows.RibbonSpinner o, BindingBase bind)
        {
            RibbonSpinnerBindings bindings = (RibbonSpinnerBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonSpinnerBindings)o.CreateBindings();
            }
            bindings.ValueBinding = bind;
        }
    }
}
