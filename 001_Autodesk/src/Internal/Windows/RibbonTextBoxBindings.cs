/*
 * Routes a text box's TextValue and CommandHandler through an optional bindings object on the
 * item. When a binding is stored, TextValue is read or written through RibbonItemBindings and its
 * dependency property. The CommandHandler Try methods throw InvalidOperationException when a
 * handler binding is stored and otherwise return false without passing a value. Get methods fall
 * back to a new binding on the text box's own property, Set methods create the bindings object on
 * first use, and Has methods report whether a binding is stored.
 */
using System;
using System.Windows.Controls;
using Autodesk.Media.ManagedMC.Windows;
using Autodesk.Media.ManagedMC.Windows.Extensions;
using Autodesk.Media.ManagedMC.Windows.Command;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonTextBoxBindings : RibbonItemBindings
    {
        /// <summary>
        /// Registered without metadata, so a change here does not run OnDependencyPropertyChanged;
        /// the declared type is object although the accessors use string.
        /// </summary>
        public static readonly DependencyProperty TextValueProperty = DependencyProperty.Register("TextValue", typeof(object), typeof(RibbonTextBoxBindings));

        private BindingBase TextValueBinding { get; set; }

        public static bool TryGetTextValue(Autodesk.Windows.RibbonTextBox o, out string value)
        {
            // Try and Get use a direct cast, which throws InvalidCastException on bindings of
            // another type. Set and Has use as, which treats such an object as no bindings.
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings != null && bindings.TextValueBinding != null)
            {
                // The string cast lets null through and throws InvalidCastException on any other
                // value type.
                value = (string)RibbonItemBindings.GetValue(bindings, RibbonTextBoxBindings.TextValueProperty, bindings.TextValueBinding);
                return true;
            }
            value = default(string);
            return false;
        }

        public static bool TrySetTextValue(Autodesk.Windows.RibbonTextBox o, string value)
        {
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings != null && bindings.TextValueBinding != null)
            {
                RibbonItemBindings.SetValue(bindings, RibbonTextBoxBindings.TextValueProperty, bindings.TextValueBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetTextValueBinding(Autodesk.Windows.RibbonTextBox o)
        {
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings == null || bindings.TextValueBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "TextValue".
                binding.Path = new PropertyPath("TextValue");
                return binding;
            }
            return bindings.TextValueBinding;
        }
        public static void SetTextValueBinding(Autodesk.Windows.RibbonTextBox o, BindingBase binding)
        {
            // Because of the as cast, an existing bindings object of another type is ignored and
            // CreateBindings is called. Its result must be a RibbonTextBoxBindings or the cast
            // throws.
            RibbonTextBoxBindings bindings = o.Bindings as RibbonTextBoxBindings;
            if (bindings == null)
            {
                bindings = (RibbonTextBoxBindings)o.CreateBindings();
            }
            bindings.TextValueBinding = binding;
        }
        public static bool HasTextValueBinding(Autodesk.Windows.RibbonTextBox o)
        {
            RibbonTextBoxBindings bindings = o.Bindings as RibbonTextBoxBindings;
            if (bindings == null || bindings.TextValueBinding == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Not backed by a dependency property; only whether it is null matters to the Try methods.
        /// </summary>
        private BindingBase CommandHandlerBinding { get; set; }

        public static bool TryGetCommandHandler(Autodesk.Windows.RibbonTextBox o, out System.Windows.Input.ICommand value)
        {
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings != null && bindings.CommandHandlerBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            value = null;
            return false;
        }

        public static bool TrySetCommandHandler(Autodesk.Windows.RibbonTextBox o, System.Windows.Input.ICommand value)
        {
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings != null && bindings.CommandHandlerBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }
        public static BindingBase GetCommandHandlerBinding(Autodesk.Windows.RibbonTextBox o)
        {
            RibbonTextBoxBindings bindings = (RibbonTextBoxBindings)o.Bindings;
            if (bindings == null || bindings.CommandHandlerBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "CommandHandler".
                binding.Path = new PropertyPath("CommandHandler");
                return binding;
            }
            return bindings.CommandHandlerBinding;
        }
        public static void SetCommandHandlerBinding(Autodesk.Windows.RibbonTextBox o, BindingBase binding)
        {
            RibbonTextBoxBindings bindings = o.Bindings as RibbonTextBoxBindings;
            if (bindings == null)
            {
                bindings = (RibbonTextBoxBindings)o.CreateBindings();
            }
            bindings.CommandHandlerBinding = binding;
        }
        public static bool HasCommandHandlerBinding(Autodesk.Windows.RibbonTextBox o)
        {
            RibbonTextBoxBindings bindings = o.Bindings as RibbonTextBoxBindings;
            if (bindings == null || bindings.CommandHandlerBinding == null)
            {
                return false;
            }
            return true;
        }
    }
}
