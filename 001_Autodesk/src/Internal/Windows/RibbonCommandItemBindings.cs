/*
 * Stores optional binding overrides for a ribbon command item's checked state and command handler.
 * The overrides live on a bindings object reached through the item's Bindings property. That
 * object is created through CreateBindings only when a setter runs; readers never create it. When
 * a binding is stored, TryGetIsChecked and TrySetIsChecked route the value through the IsChecked
 * dependency property using that binding. The Get…Binding helpers always return a binding: either
 * the stored one or a new Binding whose source is the item itself.
 */
using System.Windows;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    internal class RibbonCommandItemBindings : RibbonItemBindings
    {
        #region IsChecked

        /// <summary>
        /// Internal, unlike the private CommandHandler binding, so other code in the assembly can
        /// reach it directly. Null means no override has been set.
        /// </summary>
        internal BindingBase IsCheckedBinding { get; set; }
        /// <summary>
        /// Registered with default false and BindsTwoWayByDefault, so a stored binding left in
        /// Default mode also carries writes from TrySetIsChecked back to its source.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(RibbonCommandItemBindings), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDependencyPropertyChanged));

        /// <summary>
        /// Returns true only when an IsChecked binding has been stored. The value then comes from
        /// the base GetValue helper with that binding and is unboxed to bool. A false result tells
        /// the caller to use the item's own value.
        /// </summary>
        public static bool TryGetIsChecked(RibbonCommandItem o, out bool value)
        {
            // An explicit cast, so a Bindings object of any other type throws InvalidCastException
            // instead of yielding null.
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings != null && bindings.IsCheckedBinding != null)
            {
                value = (bool)GetValue(bindings, IsCheckedProperty, bindings.IsCheckedBinding);

                return true;
            }
            else
            {
                // An out parameter must be assigned on every path, so the miss path reports false
                // here as well.
                value = false;
                return false;
            }
        }

        /// <summary>
        /// Pushes the value through the stored binding and returns true. If no binding is stored,
        /// nothing is written and the call returns false.
        /// </summary>
        public static bool TrySetIsChecked(RibbonCommandItem o, bool value)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings != null && bindings.IsCheckedBinding != null)
            {
                SetValue(bindings, IsCheckedProperty, bindings.IsCheckedBinding, value);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The fallback binds to the item's own IsChecked path with the item as source, so callers
        /// can bind UI to the item the same way whether or not an override exists.
        /// </summary>
        public static BindingBase GetIsCheckedBinding(RibbonCommandItem o)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings == null || bindings.IsCheckedBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Source = o;
                newBinding.Path = new PropertyPath("IsChecked");

                return newBinding;
            }
            else
            {
                return bindings.IsCheckedBinding;
            }
        }

        /// <summary>
        /// Creates the bindings object only when none exists yet. Passing null clears the override,
        /// so HasIsCheckedBinding then returns false.
        /// </summary>
        public static void SetIsCheckedBinding(RibbonCommandItem o, BindingBase bind)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonCommandItemBindings)o.CreateBindings();

            bindings.IsCheckedBinding = bind;
        }

        public static bool HasIsCheckedBinding(RibbonCommandItem o)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings == null || bindings.IsCheckedBinding == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region CommandHandler

        private BindingBase CommandHandlerBinding { get; set; }

        /// <summary>
        /// CommandHandler has no dependency property here, so its binding is only stored and handed
        /// back, never evaluated by this class.
        /// </summary>
        public static BindingBase GetCommandHandlerBinding(RibbonCommandItem o)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings == null || bindings.CommandHandlerBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Source = o;
                newBinding.Path = new PropertyPath("CommandHandler");

                return newBinding;
            }
            else
            {
                return bindings.CommandHandlerBinding;
            }
        }

        /// <summary>
        /// Like the IsChecked setter, the binding goes onto the existing bindings object or onto
        /// the one returned by CreateBindings.
        /// </summary>
        public static void SetCommandHandlerBinding(RibbonCommandItem o, BindingBase bind)
        {
            RibbonCommandItemBindings bindings = (RibbonCommandItemBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonCommandItemBindings)o.CreateBindings();

            bindings.CommandHandlerBinding = bind;
        }

        #endregion
    }
}
