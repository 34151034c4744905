/*
 * Guards reads and writes of a check box's checked state. Both methods look up the item's
 * bindings, throw InvalidOperationException when an IsChecked binding is stored, and otherwise
 * return false with no value.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Internal.Windows
{
    internal class RibbonCheckBoxBindings : RibbonCommandItemBindings
    {
        public static bool TryGetIsChecked(Autodesk.Windows.RibbonCheckBox o, out System.Nullable<System.Boolean> value)
        {
            // The as cast turns a bindings object of another type into null, which counts as no
            // binding rather than as an error.
            RibbonCheckBoxBindings bindings = o.Bindings as RibbonCheckBoxBindings;
            if (bindings != null && bindings.IsCheckedBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            value = null;
            return false;
        }

        public static bool TrySetIsChecked(Autodesk.Windows.RibbonCheckBox o, System.Nullable<System.Boolean> value)
        {
            RibbonCheckBoxBindings bindings = o.Bindings as RibbonCheckBoxBindings;
            if (bindings != null && bindings.IsCheckedBinding != null)
            {
                throw new InvalidOperationException("Binding is already set.");
            }
            return false;
        }
    }
}
