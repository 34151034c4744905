/*
 * Holds optional binding overrides for a ribbon list. These cover the list's current value, its
 * items source, and the bindings used to build each item's template: images, text, id, tooltip and
 * overlay. Each setter fetches the bindings object from the list's Bindings property, creates it
 * through CreateBindings if it is missing, and stores the binding. Each getter returns the stored
 * binding or builds a default. Defaults for Current and ItemsSource use the list itself as source.
 * Defaults for the item template bindings have no Source, so WPF resolves them against the
 * DataContext of the element they are applied to, usually the item being shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    internal class RibbonListBindings : RibbonItemBindings
    {
        #region Current

        private BindingBase CurrentBinding { get; set; }
        /// <summary>
        /// Default value is null. Unlike IsChecked in the command item bindings, the metadata does
        /// not request two-way binding by default.
        /// </summary>
        public static readonly DependencyProperty CurrentProperty = DependencyProperty.Register("Current", typeof(object), typeof(RibbonListBindings), new System.Windows.PropertyMetadata(new PropertyChangedCallback(OnDependencyPropertyChanged)));

        /// <summary>
        /// Returns true and reads through the stored binding only when a Current binding exists.
        /// Otherwise it returns false with value null, so the caller falls back to the list's own
        /// value.
        /// </summary>
        public static bool TryGetCurrent(RibbonList o, out object value)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings != null && bindings.CurrentBinding != null)
            {
                // Returned as object without conversion, because Current can hold any item.
                value = GetValue(bindings, CurrentProperty, bindings.CurrentBinding);

                return true;
            }
            else
            {
                value = null;

                return false;
            }
        }

        /// <summary>
        /// Writes only when a Current binding is stored. It returns false and changes nothing when
        /// the bindings object or the binding is missing.
        /// </summary>
        public static bool TrySetCurrent(RibbonList o, object value)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings != null && bindings.CurrentBinding != null)
            {
                SetValue(bindings, CurrentProperty, bindings.CurrentBinding, value);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The default binding targets the list's own Current path with the list as source.
        /// </summary>
        public static BindingBase GetCurrentBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.CurrentBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Source = o;
                newBinding.Path = new PropertyPath("Current");

                return newBinding;
            }
            else
            {
                return bindings.CurrentBinding;
            }
        }

        public static void SetCurrentBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            // The cast throws if CreateBindings returns a bindings object of another type.
            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.CurrentBinding = bind;
        }

        /// <summary>
        /// Reports only whether an override is stored, not whether it currently resolves to a
        /// value.
        /// </summary>
        public static bool HasCurrentBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.CurrentBinding == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region ItemTemplateImage

        /// <summary>
        /// The shared image binding. It is the first fallback for both the standard and large image
        /// bindings below.
        /// </summary>
        private BindingBase ItemTemplateImageBinding { get; set; }

        /// <summary>
        /// Unlike the other getters, this one returns null rather than a default binding when
        /// nothing is stored.
        /// </summary>
        public static BindingBase GetItemTemplateImageBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
            {
                return null;
            }
            else
            {
                return bindings.ItemTemplateImageBinding;
            }
        }

        public static void SetItemTemplateImageBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateImageBinding = bind;
        }

        #endregion

        #region ItemTemplateStandardImage

        private BindingBase ItemTemplateStandardImageBinding { get; set; }

        /// <summary>
        /// Resolution order is the stored standard-image binding, then the shared image binding,
        /// then a new binding to the item's Image path. For example, if only
        /// SetItemTemplateImageBinding(b) was called, both this getter and the large-image getter
        /// return b. If nothing was set, this one returns a binding to "Image".
        /// </summary>
        public static BindingBase GetItemTemplateStandardImageBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateStandardImageBinding == null)
            {
                // Reached when the standard-specific binding is missing. The shared image binding
                // wins over the built-in default.
                if (bindings != null && bindings.ItemTemplateImageBinding != null)
                {
                    return bindings.ItemTemplateImageBinding;
                }
                else
                {
                    // No Source is set, so the path is read from the DataContext of the element
                    // that uses the binding.
                    Binding newBinding = new Binding();
                    newBinding.Path = new PropertyPath("Image");

                    return newBinding;
                }
            }
            else
            {
                return bindings.ItemTemplateStandardImageBinding;
            }
        }

        public static void SetItemTemplateStandardImageBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateStandardImageBinding = bind;
        }

        #endregion

        #region ItemTemplateLargeImage

        private BindingBase ItemTemplateLargeImageBinding { get; set; }

        /// <summary>
        /// Same order as the standard image getter, but the last fallback path is LargeImage. A
        /// single shared image binding therefore feeds both sizes unless either size is overridden.
        /// </summary>
        public static BindingBase GetItemTemplateLargeImageBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateLargeImageBinding == null)
            {
                if (bindings != null && bindings.ItemTemplateImageBinding != null)
                {
                    return bindings.ItemTemplateImageBinding;
                }
                else
                {
                    Binding newBinding = new Binding();
                    newBinding.Path = new PropertyPath("LargeImage");

                    return newBinding;
                }
            }
            else
            {
                return bindings.ItemTemplateLargeImageBinding;
            }
        }

        public static void SetItemTemplateLargeImageBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateLargeImageBinding = bind;
        }

        #endregion

        #region ItemTemplateText

        private BindingBase ItemTemplateTextBinding { get; set; }

        /// <summary>
        /// Falls back to the data item's Text path.
        /// </summary>
        public static BindingBase GetItemTemplateTextBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateTextBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Path = new PropertyPath("Text");

                return newBinding;
            }
            else
            {
                return bindings.ItemTemplateTextBinding;
            }
        }

        public static void SetItemTemplateTextBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateTextBinding = bind;
        }

        #endregion

        #region ItemTemplateId

        private BindingBase ItemTemplateIdBinding { get; set; }

        /// <summary>
        /// Falls back to the data item's Id path.
        /// </summary>
        public static BindingBase GetItemTemplateIdBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateIdBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Path = new PropertyPath("Id");

                return newBinding;
            }
            else
            {
                return bindings.ItemTemplateIdBinding;
            }
        }

        public static void SetItemTemplateIdBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateIdBinding = bind;
        }

        #endregion

        #region ItemTemplateToolTip

        private BindingBase ItemTemplateToolTipBinding { get; set; }

        /// <summary>
        /// The default reads ToolTipResolver rather than a property named ToolTip, so the per-item
        /// tooltip comes from that member of the data item.
        /// </summary>
        public static BindingBase GetItemTemplateToolTipBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateToolTipBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Path = new PropertyPath("ToolTipResolver");

                return newBinding;
            }
            else
            {
                return bindings.ItemTemplateToolTipBinding;
            }
        }

        public static void SetItemTemplateToolTipBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateToolTipBinding = bind;
        }

        #endregion

        #region ItemTemplateShowOverlayImage

        private BindingBase ItemTemplateShowOverlayImageBinding { get; set; }

        /// <summary>
        /// The default converts the item's ShowOverlayImage flag with BooleanToVisibilityConverter:
        /// true becomes Visible and false becomes Collapsed. A stored binding is returned
        /// unchanged, with no converter added.
        /// </summary>
        public static BindingBase GetItemTemplateShowOverlayImageBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateShowOverlayImageBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Path = new PropertyPath("ShowOverlayImage");
                newBinding.Converter = new BooleanToVisibilityConverter();

                return newBinding;
            }
            else
            {
                return bindings.ItemTemplateShowOverlayImageBinding;
            }
        }

        public static void SetItemTemplateShowOverlayImageBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateShowOverlayImageBinding = bind;
        }

        #endregion

        #region ItemTemplateOverlayImage

        /// <summary>
        /// Falls back to the data item's OverlayImage path.
        /// </summary>
        private BindingBase ItemTemplateOverlayImageBinding { get; set; }

        public static BindingBase GetItemTemplateOverlayImageBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemTemplateOverlayImageBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Path = new PropertyPath("OverlayImage");

                return newBinding;
            }
            else
            {
                return bindings.ItemTemplateOverlayImageBinding;
            }
        }

        public static void SetItemTemplateOverlayImageBinding(RibbonList o, BindingBase bind)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)o.CreateBindings();

            bindings.ItemTemplateOverlayImageBinding = bind;
        }

        #endregion

        #region ItemsSource

        private BindingBase ItemsSourceBinding { get; set; }

        /// <summary>
        /// The default binds to the list's own ItemsView with the list as source. A stored override
        /// replaces that view entirely.
        /// </summary>
        public static BindingBase GetItemsSourceBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemsSourceBinding == null)
            {
                Binding newBinding = new Binding();
                newBinding.Source = o;
                newBinding.Path = new PropertyPath("ItemsView");

                return newBinding;
            }
            else
            {
                return bindings.ItemsSourceBinding;
            }
        }

        /// <summary>
        /// Same create-then-store pattern as the other setters. Passing null removes the override,
        /// and the getter then returns the ItemsView default again.
        /// </summary>
        public static void SetItemsSourceBinding(RibbonList rl, BindingBase binding)
        {
            RibbonListBindings bindings = (RibbonListBindings)rl.Bindings;

            if (bindings == null)
                bindings = (RibbonListBindings)rl.CreateBindings();

            bindings.ItemsSourceBinding = binding;
        }

        /// <summary>
        /// Callers can use this to tell a stored items-source override apart from the default,
        /// which the getter would otherwise hide.
        /// </summary>
        public static bool HasItemsSourceBinding(RibbonList o)
        {
            RibbonListBindings bindings = (RibbonListBindings)o.Bindings;

            if (bindings == null || bindings.ItemsSourceBinding == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
