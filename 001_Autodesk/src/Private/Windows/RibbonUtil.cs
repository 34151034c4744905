using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Helpers shared by the ribbon classes.
    /// </summary>
    [PrivateUseOnly]
    public static class RibbonUtil
    {
        /// <summary>
        /// Finds the first item with the given Id in the collection or, depth first, in the Items
        /// of the item sources it holds. Returns null when there is none or the id is empty.
        /// </summary>
        public static RibbonItem FindItem(string id, RibbonItemCollection items)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            foreach (RibbonItem item in items)
            {
                if (string.CompareOrdinal(item.Id, id) == 0)
                    return item;

                IRibbonItemSource source = item as IRibbonItemSource;
                RibbonItem found = source != null ? FindItem(id, source.Items) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        #region Generic resources

        // a ResourceDictionary, held as object: a field of a WPF type would make loading this
        // class load WPF, also for the helpers that need none (UidGenerator's)
        private static object mGenericResources;

        /// <summary>
        /// This library's generic resource dictionary, Themes/Generic.xaml, loaded once. The
        /// ribbon and the windows outside it merge this one instance into their resources, so that
        /// the styles keyed by type apply inside them.
        /// </summary>
        internal static ResourceDictionary GenericResources
        {
            get
            {
                if (mGenericResources == null)
                {
                    ResourceDictionary resources = new ResourceDictionary();
                    resources.Source = new Uri("/AlneRa;component/Themes/Generic.xaml", UriKind.Relative);
                    mGenericResources = resources;
                }
                return (ResourceDictionary)mGenericResources;
            }
        }

        /// <summary>
        /// Looks the key (a name or a type) up in this library's generic resource dictionary,
        /// Themes/Generic.xaml. Throws when the key is not there.
        /// </summary>
        public static object GetGenericResourceStrict(object key)
        {
            if (!GenericResources.Contains(key))
                throw new ArgumentException("The generic resources hold no entry for key " + key + ".", "key");
            return GenericResources[key];
        }

        #endregion

        #region Visual tree

        /// <summary>
        /// Returns the visual parent, or the logical parent where there is no visual one.
        /// </summary>
        public static DependencyObject GetVisualParent(DependencyObject element)
        {
            if (element == null)
                return null;
            DependencyObject parent = (element is Visual || element is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        /// <summary>
        /// Returns the nearest ancestor of the element that is of the given type, or null. With
        /// crossPopups the walk also goes from a popup's content to the popup itself.
        /// </summary>
        public static DependencyObject GetAncestor(DependencyObject element, Type type, bool crossPopups = false)
        {
            DependencyObject current = element;
            while (current != null)
            {
                FrameworkElement fe = current as FrameworkElement;
                current = (crossPopups && fe != null && fe.Parent is Popup) ? fe.Parent : GetVisualParent(current);
                if (current != null && type.IsInstanceOfType(current))
                    return current;
            }
            return null;
        }

        /// <summary>
        /// Returns the element itself or its first visual descendant, depth first, that is of the
        /// given type (a class or an interface), or null.
        /// </summary>
        public static DependencyObject GetDescendantByType(DependencyObject element, Type type)
        {
            if (element == null)
                return null;
            if (type.IsInstanceOfType(element))
                return element;
            int count = (element is Visual) ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (int i = 0; i < count; i++)
            {
                DependencyObject found = GetDescendantByType(VisualTreeHelper.GetChild(element, i), type);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns the element itself or its nearest visual ancestor of type T, or null.
        /// </summary>
        public static T FindVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            for (DependencyObject current = element; current != null; current = GetVisualParent(current))
            {
                T found = current as T;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns the first visual descendant of type T, depth first, or null.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject element) where T : DependencyObject
        {
            foreach (DependencyObject child in EnumerateVisualChildren(element))
            {
                T found = (child as T) ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns every visual descendant of type T, depth first.
        /// </summary>
        public static IEnumerable<T> FindAllVisualChildren<T>(this DependencyObject element) where T : DependencyObject
        {
            List<T> found = new List<T>();
            ApplyOnVisualChildren(element, (FrameworkElement fe) => { if (fe is T) found.Add((T)(object)fe); });
            return found;
        }

        /// <summary>
        /// Returns the first visual descendant whose DataContext is the given object (the
        /// outermost one of those that share it), or null; null for a null root.
        /// </summary>
        public static FrameworkElement FindVisualChildByDataContext(this DependencyObject element, object dataContext)
        {
            if (element == null)
                return null;
            foreach (DependencyObject child in EnumerateVisualChildren(element))
            {
                FrameworkElement fe = child as FrameworkElement;
                if (fe != null && fe.DataContext == dataContext)
                    return fe;
                FrameworkElement found = FindVisualChildByDataContext(child, dataContext);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns the outermost element, the element itself or a visual ancestor, whose DataContext
        /// is a T, or null. The walk ends at an item's view, a <see cref="RibbonItemControl"/>: the
        /// container that an items control wraps the view in is not counted. It stays in the
        /// element's visual tree: in the content of a popup it ends at the popup's root, whose
        /// logical parent is the popup.
        /// </summary>
        public static FrameworkElement FindTopVisualParentByDataContextType<T>(this DependencyObject element)
        {
            FrameworkElement top = null;
            for (DependencyObject current = element; current != null && !(top is RibbonItemControl); current = VisualTreeHelper.GetParent(current))
            {
                FrameworkElement fe = current as FrameworkElement;
                if (fe != null && fe.DataContext is T)
                    top = fe;
            }
            return top;
        }

        /// <summary>
        /// Returns the outermost element, the element itself or a visual ancestor, that has the
        /// same DataContext as the element, or null when the element has none. As above, the walk
        /// ends at an item's view, a <see cref="RibbonItemControl"/>.
        /// </summary>
        public static FrameworkElement FindTopVisualParentByDataContext(this DependencyObject element)
        {
            FrameworkElement start = element as FrameworkElement;
            if (start == null || start.DataContext == null)
                return null;
            FrameworkElement top = start;
            for (DependencyObject current = GetVisualParent(start); current != null && !(top is RibbonItemControl); current = GetVisualParent(current))
            {
                FrameworkElement fe = current as FrameworkElement;
                if (fe != null && fe.DataContext == start.DataContext)
                    top = fe;
            }
            return top;
        }

        /// <summary>
        /// Runs the action on every visual descendant that is a FrameworkElement, depth first.
        /// </summary>
        public static void ApplyOnVisualChildren(this DependencyObject element, Action<FrameworkElement> action)
        {
            foreach (DependencyObject child in EnumerateVisualChildren(element))
            {
                FrameworkElement fe = child as FrameworkElement;
                if (fe != null)
                    action(fe);
                ApplyOnVisualChildren(child, action);
            }
        }

        private static IEnumerable<DependencyObject> EnumerateVisualChildren(DependencyObject element)
        {
            int count = (element is Visual || element is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (int i = 0; i < count; i++)
                yield return VisualTreeHelper.GetChild(element, i);
        }

        #endregion

        #region Buttons and key tips

        /// <summary>
        /// Activates the button as a click or its key tip does; a null button, or one that cannot
        /// be activated from the keyboard, is left alone.
        /// </summary>
        public static void ActivateButton(UIElement button)
        {
            IKeyboardActivatable activatable = button as IKeyboardActivatable;
            if (activatable != null)
                activatable.Activate();
        }

        /// <summary>
        /// Places the key tip of a button in the ribbon's tab bar: below the middle of the button
        /// while the whole ribbon shows at the top with its panels, so that the tip does not cover
        /// the first row of panels; at the middle when the ribbon is docked at the left or floats,
        /// as the minimize button of the tab bar places its own. Outside a ribbon the rect is
        /// returned as it is.
        /// </summary>
        public static Rect AdjustKeyTipLocationForButtonInTabBar(PanelTitleBarDock dock, Rect keyTipRect, FrameworkElement button)
        {
            UnreferencedParameter(dock);

            Rect rect = keyTipRect;
            RibbonControl ribbon = GetAncestor(button, typeof(RibbonControl)) as RibbonControl;
            if (ribbon != null)
            {
                if (!ribbon.IsTruncated && ribbon.Dock == RibbonDock.Top && ribbon.AutoHideMode != RibbonAutoHideMode.HidePanelBar)
                    rect.Y = button.ActualHeight / 2d + TextElement.GetFontSize(button) / 2d;
                else if (ribbon.Dock == RibbonDock.Left || ribbon.Dock == RibbonDock.Floating)
                    rect.Y = button.ActualHeight / 2d;
            }
            return rect;
        }

        /// <summary>
        /// Returns the transform of the key tip of a button in the ribbon's tab bar: the tab bar
        /// of a ribbon docked at a side runs upright, so the tip turns with it about the middle of
        /// the button. Null when no transform is needed.
        /// </summary>
        public static Transform GetTransformForButtonInTabBar(PanelTitleBarDock dock, FrameworkElement button)
        {
            UnreferencedParameter(dock);

            RibbonControl ribbon = GetAncestor(button, typeof(RibbonControl)) as RibbonControl;
            if (ribbon == null)
                return null;
            switch (ribbon.Dock)
            {
                case RibbonDock.Left:
                case RibbonDock.Floating:
                    return new RotateTransform(90, button.ActualWidth / 2, button.ActualHeight / 2);
                case RibbonDock.Right:
                    return new RotateTransform(-90, button.ActualWidth / 2, button.ActualHeight / 2);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Returns the objects with, after each one, its children and their children: the items
        /// of an item source (a panel, a row panel, a list) and the panels of a tab.
        /// </summary>
        public static Collection<object> EnumerateChildren(Collection<object> objects)
        {
            Collection<object> all = new Collection<object>();
            foreach (object o in objects)
                AddWithChildren(o, all);
            return all;
        }

        private static void AddWithChildren(object o, Collection<object> all)
        {
            all.Add(o);
            RibbonTab tab = o as RibbonTab;
            IRibbonItemSource source = o as IRibbonItemSource;
            IEnumerable children = (tab != null) ? (IEnumerable)tab.Panels : (source != null ? source.Items : null);
            if (children == null)
                return;
            foreach (object child in children)
                AddWithChildren(child, all);
        }

        /// <summary>
        /// Marks a parameter as deliberately unused.
        /// </summary>
        public static void UnreferencedParameter(object parameter)
        {
        }
    }
}
