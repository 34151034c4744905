/*
 * Keeps optional bindings for four slider properties, Value, TextBox1Text, Minimum and Maximum, on
 * a bindings object created on demand. Set methods store a binding, and Get methods return the
 * stored one or a new binding on the slider's own property of the same name. The Try methods move
 * no value in either direction. They throw InvalidOperationException when the matching binding is
 * stored and otherwise return false with a default result. No dependency property is registered
 * here and there is no Has method, so a stored binding shows up only through the Try methods'
 * exception or through Get.
 */
using System;
using System.Windows.Controls;
using Autodesk.Media.ManagedMC.Windows;
using Autodesk.Media.ManagedMC.Windows.Extensions;
using Autodesk.Media.ManagedMC.Windows.Command;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonSliderBindings : RibbonItemBindings
    {
        /// <summary>
        /// Null until SetValueBinding stores a binding; any non-null value makes TryGetValue and
        /// TrySetValue throw.
        /// </summary>
        private BindingBase ValueBinding { get; set; }

        public static bool TryGetValue(Autodesk.Windows.RibbonSlider o, out System.Double value)
        {
            // Direct cast: a null Bindings reaches the default path, while bindings of another
            // type throw InvalidCastException.
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.ValueBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            // The out parameter must be assigned on every return path; 0.0 is the result reported
            // with false.
            value = 0.0;
            return false;
        }

        public static bool TrySetValue(Autodesk.Windows.RibbonSlider o, System.Double value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.ValueBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }

        public static BindingBase GetValueBinding(Autodesk.Windows.RibbonSlider o)
        {
            // Example: for a slider without bindings, the result is a new Binding with Source = o
            // and Path = "Value", and each call creates a separate instance.
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null || bindings.ValueBinding == null)
            {
                var binding = new Binding();
                binding.Source = o;
                binding.Path = new PropertyPath("Value");
                return binding;
            }
            return bindings.ValueBinding;
        }

        public static void SetValueBinding(Autodesk.Windows.RibbonSlider o, BindingBase bind)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            // The bindings object is created on the first Set; the cast throws
            // InvalidCastException if CreateBindings returns another type.
            if (bindings == null)
            {
                bindings = (RibbonSliderBindings)o.CreateBindings();
            }
            // Storing null clears the binding, after which the Try pair returns false again
            // instead of throwing.
            bindings.ValueBinding = bind;
        }

        /// <summary>
        /// Binding for the slider's TextBox1Text property, handled the same way as ValueBinding.
        /// </summary>
        private BindingBase TextBox1TextBinding { get; set; }

        public static bool TryGetTextBox1Text(Autodesk.Windows.RibbonSlider o, out System.String value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.TextBox1TextBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            // Null is the result reported with false, where the numeric properties report 0.0.
            value = null;
            return false;
        }

        public static bool TrySetTextBox1Text(Autodesk.Windows.RibbonSlider o, System.String value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.TextBox1TextBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }

        public static BindingBase GetTextBox1TextBinding(Autodesk.Windows.RibbonSlider o)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null || bindings.TextBox1TextBinding == null)
            {
                var binding = new Binding();
                binding.Source = o;
                binding.Path = new PropertyPath("TextBox1Text");
                return binding;
            }
            return bindings.TextBox1TextBinding;
        }

        public static void SetTextBox1TextBinding(Autodesk.Windows.RibbonSlider o, BindingBase bind)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonSliderBindings)o.CreateBindings();
            }
            bindings.TextBox1TextBinding = bind;
        }

        /// <summary>
        /// Minimum and Maximum bindings are stored independently; nothing here relates one to the
        /// other.
        /// </summary>
        private BindingBase MinimumBinding { get; set; }

        public static bool TryGetMinimum(Autodesk.Windows.RibbonSlider o, out System.Double value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.MinimumBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            value = 0.0;
            return false;
        }

        public static bool TrySetMinimum(Autodesk.Windows.RibbonSlider o, System.Double value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.MinimumBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }

        public static BindingBase GetMinimumBinding(Autodesk.Windows.RibbonSlider o)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null || bindings.MinimumBinding == null)
            {
                var binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "Minimum".
                binding.Path = new PropertyPath("Minimum");
                return binding;
            }
            return bindings.MinimumBinding;
        }

        public static void SetMinimumBinding(Autodesk.Windows.RibbonSlider o, BindingBase bind)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonSliderBindings)o.CreateBindings();
            }
            bindings.MinimumBinding = bind;
        }

        private BindingBase MaximumBinding { get; set; }

        public static bool TryGetMaximum(Autodesk.Windows.RibbonSlider o, out System.Double value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.MaximumBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            value = 0.0;
            return false;
        }

        public static bool TrySetMaximum(Autodesk.Windows.RibbonSlider o, System.Double value)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings != null && bindings.MaximumBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }

        public static BindingBase GetMaximumBinding(Autodesk.Windows.RibbonSlider o)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null || bindings.MaximumBinding == null)
            {
                var binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "Maximum".
                binding.Path = new PropertyPath("Maximum");
                return binding;
            }
            return bindings.MaximumBinding;
        }

        public static void SetMaximumBinding(Autodesk.Windows.RibbonSlider o, BindingBase bind)
        {
            RibbonSliderBindings bindings = (RibbonSliderBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonSliderBindings)o.CreateBindings();
            }
            bindings.MaximumBinding = bind;
        }
    }
}
