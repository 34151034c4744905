/*
 * Routes three properties of a combo item, EditableText, CommandHandler and
 * SelectionBoxItemTemplate, through an optional bindings object on the item. For each property,
 * the Get method returns the stored binding or builds a new one aimed at the item's own property.
 * The Set method stores a binding and creates the bindings object on first use, and the Has method
 * reports whether a binding is stored. EditableText and SelectionBoxItemTemplate have dependency
 * properties on this type, and their Try methods read or write through the stored binding. The
 * CommandHandler Try methods pass no value.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonComboBindings : RibbonListBindings
    {
        /// <summary>
        /// Registered with this class as owner; every change of its value runs
        /// RibbonItemBindings.OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty EditableTextProperty = DependencyProperty.Register("EditableText", typeof(string), typeof(RibbonComboBindings), new PropertyMetadata(RibbonItemBindings.OnDependencyPropertyChanged));

        /// <summary>
        /// Stays null until SetEditableTextBinding stores a binding; while it is null the Try pair
        /// returns false and Get falls back to a self binding.
        /// </summary>
        private BindingBase EditableTextBinding { get; set; }

        public static bool TryGetEditableText(Autodesk.Windows.RibbonCombo o, out string value)
        {
            // Direct cast: a null Bindings leads to the false path, but a bindings object of
            // another type throws InvalidCastException.
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.EditableTextBinding != null)
            {
                // Reads through the base helper with the registered property and the stored
                // binding; the string cast lets null through and throws InvalidCastException on
                // any other type.
                value = (string)RibbonItemBindings.GetValue(bindings, RibbonComboBindings.EditableTextProperty, bindings.EditableTextBinding);
                return true;
            }
            value = default(string);
            return false;
        }

        public static bool TrySetEditableText(Autodesk.Windows.RibbonCombo o, string value)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.EditableTextBinding != null)
            {
                // Returns true only when a stored binding took the value; false means nothing was
                // written.
                RibbonItemBindings.SetValue(bindings, RibbonComboBindings.EditableTextProperty, bindings.EditableTextBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetEditableTextBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            // Without a stored binding, a new Binding is built on every call. For example, a combo
            // with no bindings gets Source = o and Path = "EditableText", and two calls give two
            // distinct instances.
            if (bindings == null || bindings.EditableTextBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                binding.Path = new PropertyPath("EditableText");
                return binding;
            }
            return bindings.EditableTextBinding;
        }
        public static void SetEditableTextBinding(Autodesk.Windows.RibbonCombo o, BindingBase bind)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            // The bindings object is created lazily; the cast expects CreateBindings to return a
            // RibbonComboBindings and throws InvalidCastException otherwise.
            if (bindings == null)
            {
                bindings = (RibbonComboBindings)o.CreateBindings();
            }
            // Passing null clears the binding, after which Has returns false and Get falls back to
            // a new self binding.
            bindings.EditableTextBinding = bind;
        }
        public static bool HasEditableTextBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null || bindings.EditableTextBinding == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// No dependency property backs this binding, so the Try methods below never move a value
        /// through it.
        /// </summary>
        private BindingBase CommandHandlerBinding { get; set; }

        public static bool TryGetCommandHandler(Autodesk.Windows.RibbonCombo o, out System.Windows.Input.ICommand value)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.CommandHandlerBinding != null)
            {
                // A stored handler binding makes both Try methods throw InvalidOperationException;
                // without one they return false and the out value is null.
                throw new InvalidOperationException("Binding is active.");
            }
            value = null;
            return false;
        }

        public static bool TrySetCommandHandler(Autodesk.Windows.RibbonCombo o, System.Windows.Input.ICommand value)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.CommandHandlerBinding != null)
            {
                throw new InvalidOperationException("Binding is active.");
            }
            return false;
        }
        public static BindingBase GetCommandHandlerBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null || bindings.CommandHandlerBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: a combo with nothing stored gets a new Binding with Source = o and Path
                // = "CommandHandler".
                binding.Path = new PropertyPath("CommandHandler");
                return binding;
            }
            return bindings.CommandHandlerBinding;
        }
        public static void SetCommandHandlerBinding(Autodesk.Windows.RibbonCombo o, BindingBase bind)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonComboBindings)o.CreateBindings();
            }
            bindings.CommandHandlerBinding = bind;
        }
        public static bool HasCommandHandlerBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null || bindings.CommandHandlerBinding == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Typed DataTemplate, with the same change callback as EditableTextProperty.
        /// </summary>
        public static readonly DependencyProperty SelectionBoxItemTemplateProperty = DependencyProperty.Register("SelectionBoxItemTemplate", typeof(System.Windows.DataTemplate), typeof(RibbonComboBindings), new PropertyMetadata(RibbonItemBindings.OnDependencyPropertyChanged));

        private BindingBase SelectionBoxItemTemplateBinding { get; set; }

        public static bool TryGetSelectionBoxItemTemplate(Autodesk.Windows.RibbonCombo o, out System.Windows.DataTemplate value)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.SelectionBoxItemTemplateBinding != null)
            {
                // The DataTemplate cast lets null through and throws InvalidCastException on any
                // other type.
                value = (System.Windows.DataTemplate)RibbonItemBindings.GetValue(bindings, RibbonComboBindings.SelectionBoxItemTemplateProperty, bindings.SelectionBoxItemTemplateBinding);
                return true;
            }
            value = default(System.Windows.DataTemplate);
            return false;
        }

        public static bool TrySetSelectionBoxItemTemplate(Autodesk.Windows.RibbonCombo o, System.Windows.DataTemplate value)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings != null && bindings.SelectionBoxItemTemplateBinding != null)
            {
                RibbonItemBindings.SetValue(bindings, RibbonComboBindings.SelectionBoxItemTemplateProperty, bindings.SelectionBoxItemTemplateBinding, value);
                return true;
            }
            return false;
        }
        public static BindingBase GetSelectionBoxItemTemplateBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null || bindings.SelectionBoxItemTemplateBinding == null)
            {
                Binding binding = new Binding();
                binding.Source = o;
                // Example: with nothing stored, the result is a new Binding with Source = o and
                // Path = "SelectionBoxItemTemplate".
                binding.Path = new PropertyPath("SelectionBoxItemTemplate");
                return binding;
            }
            return bindings.SelectionBoxItemTemplateBinding;
        }
        public static void SetSelectionBoxItemTemplateBinding(Autodesk.Windows.RibbonCombo o, BindingBase bind)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null)
            {
                bindings = (RibbonComboBindings)o.CreateBindings();
            }
            // Each of the three binding slots is set independently; storing this one leaves
            // EditableText and CommandHandler untouched.
            bindings.SelectionBoxItemTemplateBinding = bind;
        }
        public static bool HasSelectionBoxItemTemplateBinding(Autodesk.Windows.RibbonCombo o)
        {
            RibbonComboBindings bindings = (RibbonComboBindings)o.Bindings;
            if (bindings == null || bindings.SelectionBoxItemTemplateBinding == null)
            {
                return false;
            }
            return true;
        }
    }
}
