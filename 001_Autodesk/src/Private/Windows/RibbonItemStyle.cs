/*
 * Carries a bundle of ribbon styling values and pushes them onto a WPF element as inheritable
 * dependency properties, so every descendant of that element resolves the same brushes, sizes and
 * layout overrides through the static Get helpers. A RibbonItemStyle instance is either built in
 * code or fetched by key from the generic resources through the static Apply. Its CLR properties
 * fill fields, and the instance Apply copies those fields onto the element as local values; Clear
 * removes them so the element falls back to what its ancestors or the registered defaults supply.
 * Apply also makes the element its own HostControl and stores the style instance itself, which is
 * how the toggle-button brushes reach descendants through GetItemStyleProperties, since they have
 * no dependency property of their own. Because the CLR properties only write fields, a style must
 * be changed before Apply, or applied again, for the dependency-property values to follow.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
   /// <summary>
   /// This class allows defining attachable styling elements for ribbon items.  You can
   /// think of this class as analogous to the Style class, only with attachable attributes
   /// instead of a collection of setters.
   /// 
   /// RibbonItemStyle is stored as a generic resource - there is currently no XAML element
   /// defined for it so it must be constructed in C#.  Certain attributes will not propagate
   /// to downstream items (e.g. the full-size button attributes will not be seen by the
   /// small button in a row stack) unless the downstream item is actually in that state.
   /// Specific functions exist for certain attachable attributes to ensure the state is
   /// created (see for example, HostControl property).
   /// </summary>

   internal class RibbonItemStyle
   {
      #region Static Resources

      /// <summary>
      /// Text foreground of the ribbon item (proper for the current tab context)
      /// </summary>

      public readonly static System.Windows.DependencyProperty TextForegroundProperty =
         DependencyProperty.Register(
            "TextForeground",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender | 
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Disabled text foreground of the ribbon item (proper for the current tab context)
      /// </summary>

      public readonly static System.Windows.DependencyProperty DisabledTextForegroundProperty =
         DependencyProperty.Register(
            "DisabledTextForeground",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender | 
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Whether text is shown by default or not for a ribbon item which supports text
      /// - this value, when non-null, overrides the context
      /// (we need nullable value here so null means defer to context state)
      /// </summary>

      public readonly static System.Windows.DependencyProperty IsItemTextVisibleProperty =
         DependencyProperty.Register(
            "IsItemTextVisible",
            typeof(System.Nullable<bool>),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Size to use for display when the panel is collapsed
      /// </summary>

      public readonly static System.Windows.DependencyProperty CollapsedSizeProperty =
         DependencyProperty.Register(
            "CollapsedSize",
            typeof(System.Nullable<RibbonItemSize>),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// When present, overrides the desired size of an item
      /// (not all tab items support this - for example slideout items will ignore it,
      /// but row panel items respect it)
      /// </summary>

      public readonly static System.Windows.DependencyProperty ItemSizeProperty =
         DependencyProperty.Register(
            "ItemSize",
            typeof(System.Nullable<RibbonItemSize>),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// When present, overrides the orientation of an item
      /// (e.g. horizontal layout for a child of a stack panel)
      /// </summary>

      public readonly static System.Windows.DependencyProperty ItemOrientationProperty =
         DependencyProperty.Register(
            "ItemOrientation",
            typeof(System.Nullable<System.Windows.Controls.Orientation>),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Whether the ribbon item is in collapsed state (when true, will check the
      /// collapsed size dependency property rather than the item size to determine
      /// the size for display)
      /// </summary>

      public readonly static System.Windows.DependencyProperty IsCollapsedProperty =
         DependencyProperty.Register(
            "IsCollapsed",
            typeof(bool),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               false,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Can set the gallery panel display mode to be popup/slideout
      /// </summary>

      public readonly static System.Windows.DependencyProperty GalleryDisplayModeProperty =
         DependencyProperty.Register(
            "GalleryDisplayMode",
            typeof(System.Nullable<GalleryDisplayMode>),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsMeasure | 
               FrameworkPropertyMetadataOptions.AffectsArrange |
               FrameworkPropertyMetadataOptions.AffectsParentMeasure |
               FrameworkPropertyMetadataOptions.AffectsParentArrange |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Standard button border brush (dark/light/etc.)
      /// </summary>

      public readonly static System.Windows.DependencyProperty StandardButtonBorderBrushProperty =
         DependencyProperty.Register(
            "StandardButtonBorderBrush",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Standard button brush (dark/light/etc.)
      /// </summary>

      public readonly static System.Windows.DependencyProperty StandardButtonBackgroundProperty =
         DependencyProperty.Register(
            "StandardButtonBackground",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Standard button brush (dark/light/etc.) for with text - mostly we use a pinstriped texture
      /// </summary>

      public readonly static System.Windows.DependencyProperty StandardButtonWithTextBorderBrushProperty =
         DependencyProperty.Register(
            "StandardButtonWithTextBorderBrush",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Large button border brush (dark/light/etc.)
      /// </summary>

      public readonly static System.Windows.DependencyProperty LargeButtonBorderBrushProperty =
         DependencyProperty.Register(
            "LargeButtonBorderBrush",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Generic Combo box background brush for this context
      /// </summary>

      public readonly static System.Windows.DependencyProperty ComboBoxBackgroundBrushProperty =
         DependencyProperty.Register(
            "ComboBoxBackgroundBrush",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Combobox border brush for this context
      /// </summary>

      public readonly static System.Windows.DependencyProperty ComboBoxBorderBrushProperty =
         DependencyProperty.Register(
            "ComboBoxBorderBrush",
            typeof(System.Windows.Media.Brush),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               null,
               FrameworkPropertyMetadataOptions.AffectsRender |
               FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// Indicates that an item which is too narrow (vertical) to display should use its
      /// Min Width value rather than its actual width to determine if it shrinks at first
      /// when its container is not yet wide enough to show it.
      /// </summary>

      public readonly static System.Windows.DependencyProperty UseMinWidthAsStartingWidthProperty =
         DependencyProperty.Register(
            "UseMinWidthAsStartingWidth",
            typeof(bool),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               false,
               FrameworkPropertyMetadataOptions.AffectsMeasure |
               FrameworkPropertyMetadataOptions.Inherits));


      /// <summary>
      /// Whether ribbon panel itself is already expanded rather than in collapsed state
      /// </summary>

      public readonly static System.Windows.DependencyProperty IsPreviewingProperty =
         DependencyProperty.Register(
            "IsPreviewing",
            typeof(bool),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(
               false,
               FrameworkPropertyMetadataOptions.AffectsMeasure |
               FrameworkPropertyMetadataOptions.Inherits));


      /// <summary>
      /// This property goes on the container control which uses this ribbon item style.
      /// This actually forces an attached style to be created on the element, meaning
      /// that any child controls will be able to access any attached values set on a
      /// RibbonItemStyle that has been set on this control.
      /// </summary>

      public readonly static System.Windows.DependencyProperty HostControlProperty =
         DependencyProperty.Register(
            "HostControl",
            typeof(FrameworkElement),
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

      /// <summary>
      /// The style applied to the element or its nearest styled ancestor, as a whole; the toggle
      /// button brushes are read from it (see GetItemStyleProperties)
      /// </summary>

      public readonly static System.Windows.DependencyProperty ItemStylePropertiesProperty =
         DependencyProperty.Register(
            "ItemStyleProperties",
            typeof(RibbonItemStyle),
            typeof(System.Windows.FrameworkElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

      #endregion Static Resources


      #region Derived Resources

      /// <summary>
      /// Looks the style up by resource key and applies it to elem. The cast throws
      /// InvalidCastException when the resource under resKey is some other type, and a null lookup
      /// result fails at the instance Apply call. Like the instance Apply, this writes local
      /// values, so it replaces whatever elem had set directly before.
      /// </summary>
      public static void Apply(FrameworkElement elem, string resKey)
      {
         RibbonItemStyle style = 
            (RibbonItemStyle)ComponentManager.GetGenericResourceStrict(resKey);
         style.Apply(elem);
      }

      /// <summary>
      /// Removes the local values that Apply writes, seventeen properties in all. Afterwards elem
      /// again shows the value inherited from the nearest ancestor carrying one, or the registered
      /// default, which is null or false for the bool properties. IsPreviewingProperty is not part
      /// of this set, so a preview state set through SetIsPreviewing survives Clear.
      /// </summary>
      public static void Clear(FrameworkElement elem)
      {
         elem.ClearValue(TextForegroundProperty);
         elem.ClearValue(DisabledTextForegroundProperty);
         elem.ClearValue(IsItemTextVisibleProperty);
         elem.ClearValue(CollapsedSizeProperty);
         elem.ClearValue(IsCollapsedProperty);
         elem.ClearValue(ItemSizeProperty);
         elem.ClearValue(ItemOrientationProperty);
         elem.ClearValue(GalleryDisplayModeProperty);
         elem.ClearValue(StandardButtonBorderBrushProperty);
         elem.ClearValue(StandardButtonWithTextBorderBrushProperty);
         elem.ClearValue(StandardButtonBackgroundProperty);
         elem.ClearValue(LargeButtonBorderBrushProperty);
         elem.ClearValue(ComboBoxBackgroundBrushProperty);
         elem.ClearValue(ComboBoxBorderBrushProperty);
         elem.ClearValue(UseMinWidthAsStartingWidthProperty);
         // Clearing HostControl and ItemStyleProperties as well means descendants stop treating
         // elem as their host and look further up for a style. Where no ancestor has one,
         // GetItemStyleProperties reaches the default resource.
         elem.ClearValue(HostControlProperty);
         elem.ClearValue(ItemStylePropertiesProperty);
      } 

      /// <summary>
      /// Returns the effective value, which may be inherited from an ancestor rather than set on
      /// elem itself. Null means no size override is in force, either because nothing set one or
      /// because a local null masks an ancestor's value.
      /// </summary>
      public static RibbonItemSize? GetItemSize(FrameworkElement elem)
      {
         return (RibbonItemSize?)elem.GetValue(ItemSizeProperty);
      }

      /// <summary>
      /// Passing null stores a local null, which is not the same as ClearItemSize. The local null
      /// still wins over any size inherited from an ancestor, so elem and its descendants see no
      /// override even when a parent has one. The metadata flags make a change invalidate measure
      /// and arrange for both elem and its parent.
      /// </summary>
      public static void SetItemSize(FrameworkElement elem, RibbonItemSize? value)
      {
         elem.SetValue(ItemSizeProperty, value);
      }

      /// <summary>
      /// Drops only the local value, so elem resumes inheriting its ancestor's ItemSize, if there
      /// is one.
      /// </summary>
      public static void ClearItemSize(FrameworkElement elem)
      {
         elem.ClearValue(ItemSizeProperty);
      }

      /// <summary>
      /// Works the same way as GetItemSize, with its own property, so a single element can carry
      /// both a normal size and a collapsed size at once.
      /// </summary>
      public static RibbonItemSize? GetCollapsedSize(FrameworkElement elem)
      {
         return (RibbonItemSize?)elem.GetValue(CollapsedSizeProperty);
      }

      /// <summary>
      /// As with SetItemSize, null is stored as a local value that hides an inherited collapsed
      /// size. Use ClearCollapsedSize to let the ancestor's value through.
      /// </summary>
      public static void SetCollapsedSize(FrameworkElement elem, RibbonItemSize? value)
      {
         elem.SetValue(CollapsedSizeProperty, value);
      }

      public static void ClearCollapsedSize(FrameworkElement elem)
      {
         elem.ClearValue(CollapsedSizeProperty);
      }

      /// <summary>
      /// Null means no orientation override is in force. Because the property inherits, a value set
      /// on a container reaches every descendant that has no local value of its own.
      /// </summary>
      public static System.Windows.Controls.Orientation? 
      GetItemOrientation(FrameworkElement elem)
      {
         return 
         (System.Windows.Controls.Orientation?)elem.GetValue(ItemOrientationProperty);
      }

      /// <summary>
      /// A null value is stored locally and masks an orientation inherited from above.
      /// </summary>
      public static void SetItemOrientation(
         FrameworkElement elem, 
         System.Windows.Controls.Orientation? value
      )
      {
         elem.SetValue(ItemOrientationProperty, value);
      }

      public static void ClearItemOrientation(FrameworkElement elem)
      {
         elem.ClearValue(ItemOrientationProperty);
      }

      /// <summary>
      /// Three-state result: true or false forces the text on or off, and null leaves the decision
      /// to the context. A null here can mean nothing was set anywhere, or that Apply wrote a local
      /// null from a style whose field was unset.
      /// </summary>
      public static bool? GetIsItemTextVisible(FrameworkElement elem)
      {
         return (bool?)elem.GetValue(IsItemTextVisibleProperty);
      }

      /// <summary>
      /// The metadata flags make any change invalidate measure and arrange for both elem and its
      /// parent, so showing or hiding text triggers a fresh layout pass.
      /// </summary>
      public static void SetIsItemTextVisible(FrameworkElement elem, bool? value)
      {
         elem.SetValue(IsItemTextVisibleProperty, value);
      }

      public static void ClearIsItemTextVisible(FrameworkElement elem)
      {
         elem.ClearValue(IsItemTextVisibleProperty);
      }

      /// <summary>
      /// The cast can never meet null, because the property is a plain bool registered with a
      /// default of false. Elements with no setting anywhere above them therefore read false.
      /// </summary>
      public static bool GetIsCollapsed(FrameworkElement elem)
      {
         return (bool)elem.GetValue(IsCollapsedProperty);
      }

      /// <summary>
      /// Setting true on a panel is inherited by every descendant that has no local value, so one
      /// call marks a whole subtree as collapsed.
      /// </summary>
      public static void SetIsCollapsed(FrameworkElement elem, bool value)
      {
         elem.SetValue(IsCollapsedProperty, value);
      }

      /// <summary>
      /// Restores inheritance from above rather than forcing false.
      /// </summary>
      public static void ClearIsCollapsed(FrameworkElement elem)
      {
         elem.ClearValue(IsCollapsedProperty);
      }

      /// <summary>
      /// Returns null when neither elem nor any ancestor carries a mode, or when a local null masks
      /// one.
      /// </summary>
      public static GalleryDisplayMode? GetGalleryDisplayMode(FrameworkElement elem)
      {
         return (GalleryDisplayMode?)elem.GetValue(GalleryDisplayModeProperty);
      }

      /// <summary>
      /// A null value is written as a local value and hides any mode inherited from an ancestor.
      /// </summary>
      public static void SetGalleryDisplayMode(
         FrameworkElement elem,
         GalleryDisplayMode? value
      )
      {
         elem.SetValue(GalleryDisplayModeProperty, value);
      }

      public static void ClearGalleryDisplayMode(FrameworkElement elem)
      {
         elem.ClearValue(GalleryDisplayModeProperty);
      }

      /// <summary>
      /// This is a plain bool with a default of false. Unlike the size properties, it only
      /// invalidates measure, not arrange and not the parent's layout.
      /// </summary>
      public static bool GetUseMinWidthAsStartingWidth(FrameworkElement elem)
      {
         return (bool)elem.GetValue(UseMinWidthAsStartingWidthProperty);
      }

      /// <summary>
      /// There is no matching clear helper; the static Clear removes this value along with the
      /// others.
      /// </summary>
      public static void SetUseMinWidthAsStartingWidth(
         FrameworkElement elem,
         bool value
      )
      {
         elem.SetValue(UseMinWidthAsStartingWidthProperty, value);
      }

      /// <summary>
      /// IsPreviewing is written only through SetIsPreviewing. Neither Apply nor Clear touches it,
      /// so its value does not depend on any style placed on the element.
      /// </summary>
      public static bool GetIsPreviewing(FrameworkElement elem)
      {
         return (bool)elem.GetValue(IsPreviewingProperty);
      }

      /// <summary>
      /// Because the property inherits, setting it on a panel reaches every descendant that has no
      /// local value of its own. Measure is invalidated wherever the effective value changes.
      /// </summary>
      public static void SetIsPreviewing(FrameworkElement elem, bool value)
      {
         elem.SetValue(IsPreviewingProperty, value);
      }

      /// <summary>
      /// Returns the style applied to elem or its nearest styled ancestor; where none was applied,
      /// the generic resource "DefaultRibbonItemStyle".
      /// </summary>
      public static RibbonItemStyle GetItemStyleProperties(FrameworkElement elem)
      {
         // Looks in the generic resources on every call that finds no stored style, and the cast
         // throws InvalidCastException if that resource is some other type. Callers get the live
         // instance rather than a snapshot, so reading its fields shows any change made after
         // Apply.
         return (RibbonItemStyle)elem.GetValue(ItemStylePropertiesProperty) ??
            (RibbonItemStyle)ComponentManager.GetGenericResourceStrict("DefaultRibbonItemStyle");
      }

      #endregion Derived Resources


      #region Constructors

      /// <summary>
      /// Only the two text brushes get values here, both from the generic resources. Every other
      /// brush starts as null, the nullable settings as null and the bools as false, and Apply
      /// writes all of them exactly as they are. Building a style therefore depends on both
      /// resources being reachable through ComponentManager.
      /// </summary>
      public RibbonItemStyle()
      {
         TextForeground = (Brush)ComponentManager.GetGenericResourceStrict("RibbonTextForeground");
         DisabledTextForeground = 
            (Brush)ComponentManager.GetGenericResourceStrict("RibbonDisabledTextForeground");
      }

      #endregion Constructors


      #region Object Model

      /// <summary>
      /// Plain field accessor, like every CLR property in this class. Setting it after Apply does
      /// not update elements that are already styled; Apply must run again to push the new brush to
      /// TextForegroundProperty.
      /// </summary>
      public Brush TextForeground
      {
         get
         {
            return mTextForeground;
         }
         set
         {
            mTextForeground = value;
         }
      }

      /// <summary>
      /// Receives its starting value from the constructor, and Apply copies it to
      /// DisabledTextForegroundProperty.
      /// </summary>
      public Brush DisabledTextForeground
      {
         get
         {
            return mDisabledTextForeground;
         }
         set
         {
            mDisabledTextForeground = value;
         }
      }

      /// <summary>
      /// Returns the nearest element, elem included, on which the instance Apply ran or
      /// SetHostControl was called, found through property inheritance. Returns null when there is
      /// no such element.
      /// </summary>
      public static FrameworkElement GetHostControl(FrameworkElement elem)
      {
         return (FrameworkElement)elem.GetValue(HostControlProperty);
      }

      /// <summary>
      /// Writes only the host reference. None of the style values and no ItemStyleProperties
      /// instance are stored, so the other getters keep returning their inherited or default
      /// values.
      /// </summary>
      public static void SetHostControl(FrameworkElement elem, FrameworkElement value)
      {
         elem.SetValue(HostControlProperty, value);
      }

      /// <summary>
      /// Whether text is shown by default or not for a ribbon item which supports text
      /// - this value, when non-null, overrides the context
      /// </summary>

      public bool? IsItemTextVisible
      {
         // A null in this field is still written by Apply as a local value. It therefore hides any
         // IsItemTextVisible set on an ancestor instead of letting it through.
         get
         {
            return mbIsItemTextVisible;
         }
         set
         {
            mbIsItemTextVisible = value;
         }
      }

      /// <summary>
      /// Copied to ItemSizeProperty by Apply. When it is left null, the styled element blocks an
      /// ItemSize inherited from above rather than passing it on.
      /// </summary>
      public RibbonItemSize? ItemSize
      {
         get
         {
            return mnItemSize;
         }
         set
         {
            mnItemSize = value;
         }
      }

      /// <summary>
      /// Pairs with IsCollapsed, and Apply writes both, so one style object describes both the
      /// collapsed flag and the size to use in that state.
      /// </summary>
      public RibbonItemSize? CollapsedSize
      {
         get
         {
            return mnCollapsedSize;
         }
         set
         {
            mnCollapsedSize = value;
         }
      }

      /// <summary>
      /// Not nullable, so Apply always writes either true or false. An applied style therefore
      /// overrides an ancestor's collapsed state in both directions.
      /// </summary>
      public bool IsCollapsed
      {
         get
         {
            return mbIsCollapsed;
         }
         set
         {
            mbIsCollapsed = value;
         }
      }
 
      /// <summary>
      /// Copied to ItemOrientationProperty by Apply, where null masks an inherited orientation.
      /// </summary>
      public System.Windows.Controls.Orientation? ItemOrientation
      {
         get
         {
            return mnItemOrientation;
         }
         set
         {
            mnItemOrientation = value;
         }
      }

      /// <summary>
      /// Copied to GalleryDisplayModeProperty by Apply, with the same masking of inherited values
      /// when it is null.
      /// </summary>
      public GalleryDisplayMode? GalleryDisplayMode
      {
         get
         {
            return mnGalleryDisplayMode;
         }
         set
         {
            mnGalleryDisplayMode = value;
         }
      }

      /// <summary>
      /// Except for the two text brushes, every brush starts as null and stays null until it is
      /// assigned. Apply writes that null as a local value, so elements under this style get no
      /// brush of this kind from further up the tree.
      /// </summary>
      public System.Windows.Media.Brush StandardButtonBorderBrush
      {
         get
         {
            return mStandardButtonBorderBrush;
         }
         set
         {
            mStandardButtonBorderBrush = value;
         }
      }

      /// <summary>
      /// Copied to StandardButtonWithTextBorderBrushProperty by Apply.
      /// </summary>
      public System.Windows.Media.Brush StandardButtonWithTextBorderBrush
      {
         get
         {
            return mStandardButtonWithTextBorderBrush;
         }
         set
         {
            mStandardButtonWithTextBorderBrush = value;
         }
      }

      /// <summary>
      /// Copied to StandardButtonBackgroundProperty by Apply.
      /// </summary>
      public System.Windows.Media.Brush StandardButtonBackground
      {
         get
         {
            return mStandardButtonBackground;
         }
         set
         {
            mStandardButtonBackground = value;
         }
      }

      /// <summary>
      /// Copied to LargeButtonBorderBrushProperty by Apply.
      /// </summary>
      public System.Windows.Media.Brush LargeButtonBorderBrush
      {
         get
         {
            return mLargeButtonBorderBrush;
         }
         set
         {
            mLargeButtonBorderBrush = value;
         }
      }

      /// <summary>
      /// Copied to ComboBoxBackgroundBrushProperty by Apply.
      /// </summary>
      public System.Windows.Media.Brush ComboBoxBackgroundBrush
      {
         get
         {
            return mComboBoxBackgroundBrush;
         }
         set
         {
            mComboBoxBackgroundBrush = value;
         }
      }

      /// <summary>
      /// Copied to ComboBoxBorderBrushProperty by Apply.
      /// </summary>
      public System.Windows.Media.Brush ComboBoxBorderBrush
      {
         get
         {
            return mComboBoxBorderBrush;
         }
         set
         {
            mComboBoxBorderBrush = value;
         }
      }

      /// <summary>
      /// Copied to UseMinWidthAsStartingWidthProperty by Apply. It defaults to false, so applying
      /// an untouched style resets the flag for the subtree.
      /// </summary>
      public bool UseMinWidthAsStartingWidth
      {
         get
         {
            return mbUseMinWidthAsStartingWidth;
         }
         set
         {
            mbUseMinWidthAsStartingWidth = value;
         }
      }

      /// <summary>
      /// The toggle-button brushes, from here to the end of the property list, have no dependency
      /// property and are not written by Apply. Descendants reach them by calling
      /// GetItemStyleProperties and reading the returned instance, so a change made here shows up
      /// in later reads without applying the style again. They come as background and border pairs
      /// for each named state, and all of them are null until assigned.
      /// </summary>
      public System.Windows.Media.Brush ToggleButtonCheckedPressedBackgroundBrush
      {
         get
         {
            return mToggleButtonCheckedPressedBackgroundBrush;
         }
         set
         {
            mToggleButtonCheckedPressedBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonCheckedPressedBorderBrush
      {
         get
         {
            return mToggleButtonCheckedPressedBorderBrush;
         }
         set
         {
            mToggleButtonCheckedPressedBorderBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonCheckedRollOverBackgroundBrush
      {
         get
         {
            return mToggleButtonCheckedRollOverBackgroundBrush;
         }
         set
         {
            mToggleButtonCheckedRollOverBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonCheckedRollOverBorderBrush
      {
         get
         {
            return mToggleButtonCheckedRollOverBorderBrush;
         }
         set
         {
            mToggleButtonCheckedRollOverBorderBrush = value;
         }
      }

      /// <summary>
      /// This pair has no pressed or roll-over qualifier in its name, unlike the pairs before it.
      /// </summary>
      public System.Windows.Media.Brush ToggleButtonCheckedBackgroundBrush
      {
         get
         {
            return mToggleButtonCheckedBackgroundBrush;
         }
         set
         {
            mToggleButtonCheckedBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonCheckedBorderBrush
      {
         get
         {
            return mToggleButtonCheckedBorderBrush;
         }
         set
         {
            mToggleButtonCheckedBorderBrush = value;
         }
      }

      /// <summary>
      /// The indeterminate pairs follow the same pressed, roll-over and plain layout as the checked
      /// pairs, and they are likewise null until assigned.
      /// </summary>
      public System.Windows.Media.Brush ToggleButtonIndeterminatePressedBackgroundBrush
      {
         get
         {
            return mToggleButtonIndeterminatePressedBackgroundBrush;
         }
         set
         {
            mToggleButtonIndeterminatePressedBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonIndeterminatePressedBorderBrush
      {
         get
         {
            return mToggleButtonIndeterminatePressedBorderBrush;
         }
         set
         {
            mToggleButtonIndeterminatePressedBorderBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonIndeterminateRollOverBackgroundBrush
      {
         get
         {
            return mToggleButtonIndeterminateRollOverBackgroundBrush;
         }
         set
         {
            mToggleButtonIndeterminateRollOverBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonIndeterminateRollOverBorderBrush
      {
         get
         {
            return mToggleButtonIndeterminateRollOverBorderBrush;
         }
         set
         {
            mToggleButtonIndeterminateRollOverBorderBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonIndeterminateBackgroundBrush
      {
         get
         {
            return mToggleButtonIndeterminateBackgroundBrush;
         }
         set
         {
            mToggleButtonIndeterminateBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonIndeterminateBorderBrush
      {
         get
         {
            return mToggleButtonIndeterminateBorderBrush;
         }
         set
         {
            mToggleButtonIndeterminateBorderBrush = value;
         }
      }

      /// <summary>
      /// These last four carry neither a checked nor an indeterminate qualifier in their names.
      /// Like the rest, they are reachable only through the style instance.
      /// </summary>
      public System.Windows.Media.Brush ToggleButtonPressedBackgroundBrush
      {
         get
         {
            return mToggleButtonPressedBackgroundBrush;
         }
         set
         {
            mToggleButtonPressedBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonPressedBorderBrush
      {
         get
         {
            return mToggleButtonPressedBorderBrush;
         }
         set
         {
            mToggleButtonPressedBorderBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonRollOverBackgroundBrush
      {
         get
         {
            return mToggleButtonRollOverBackgroundBrush;
         }
         set
         {
            mToggleButtonRollOverBackgroundBrush = value;
         }
      }

      public System.Windows.Media.Brush ToggleButtonRollOverBorderBrush
      {
         get
         {
            return mToggleButtonRollOverBorderBrush;
         }
         set
         {
            mToggleButtonRollOverBorderBrush = value;
         }
      }

      #endregion Object Model

      #region Internal Methods

      /// <summary>
      /// Apply the style to an element
      /// </summary>
      public void Apply(FrameworkElement elem)
      {
         // Every value is written as a local value, including nulls and false. Whatever this style
         // leaves unset therefore replaces an ancestor's setting rather than inheriting it. For
         // example, applying a style whose ItemSize is null inside a panel whose own style set an
         // ItemSize gives elem, and its descendants without local values, a null ItemSize.
         elem.SetValue(TextForegroundProperty, mTextForeground);
         elem.SetValue(DisabledTextForegroundProperty, mDisabledTextForeground);
         elem.SetValue(IsItemTextVisibleProperty, mbIsItemTextVisible);
         elem.SetValue(CollapsedSizeProperty, mnCollapsedSize);
         elem.SetValue(IsCollapsedProperty, mbIsCollapsed);
         elem.SetValue(ItemSizeProperty, mnItemSize);
         elem.SetValue(ItemOrientationProperty, mnItemOrientation);
         elem.SetValue(GalleryDisplayModeProperty, mnGalleryDisplayMode);
         elem.SetValue(StandardButtonBorderBrushProperty, mStandardButtonBorderBrush);
         elem.SetValue(
            StandardButtonWithTextBorderBrushProperty,
            mStandardButtonWithTextBorderBrush
         );
         elem.SetValue(StandardButtonBackgroundProperty, mStandardButtonBackground);
         elem.SetValue(LargeButtonBorderBrushProperty, mLargeButtonBorderBrush);
         elem.SetValue(ComboBoxBackgroundBrushProperty, mComboBoxBackgroundBrush);
         elem.SetValue(ComboBoxBorderBrushProperty, mComboBoxBorderBrush);
         elem.SetValue(UseMinWidthAsStartingWidthProperty, mbUseMinWidthAsStartingWidth);

         // Pointing HostControl at elem itself lets every descendant find, through inheritance,
         // the element that carries the style. An Apply further down the tree replaces the host
         // only within its own subtree.
         elem.SetValue(HostControlProperty, elem);

         // The style itself travels down the tree too, for the values read through
         // GetItemStyleProperties.
         elem.SetValue(ItemStylePropertiesProperty, this);
      }

      #endregion Internal Methods


      /// <summary>
      /// Backing store for the CLR properties. The first fifteen fields are mirrored by Apply onto
      /// dependency properties; the remaining sixteen are not.
      /// </summary>
      private Brush mTextForeground;
      private Brush mDisabledTextForeground;
      private bool? mbIsItemTextVisible;
      private RibbonItemSize? mnItemSize;
      private System.Windows.Controls.Orientation? mnItemOrientation;
      private GalleryDisplayMode? mnGalleryDisplayMode;
      private System.Windows.Media.Brush mStandardButtonBorderBrush;
      private System.Windows.Media.Brush mStandardButtonWithTextBorderBrush;
      private System.Windows.Media.Brush mStandardButtonBackground;
      private System.Windows.Media.Brush mLargeButtonBorderBrush;
      private System.Windows.Media.Brush mComboBoxBackgroundBrush;
      private System.Windows.Media.Brush mComboBoxBorderBrush;
      private bool mbUseMinWidthAsStartingWidth;
      private RibbonItemSize? mnCollapsedSize;
      private bool mbIsCollapsed;
      /// <summary>
      /// The sixteen toggle-button fields have no dependency-property counterpart. They are read
      /// only through the instance that GetItemStyleProperties returns.
      /// </summary>
      private System.Windows.Media.Brush mToggleButtonCheckedPressedBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonCheckedPressedBorderBrush;
      private System.Windows.Media.Brush mToggleButtonCheckedRollOverBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonCheckedRollOverBorderBrush;
      private System.Windows.Media.Brush mToggleButtonCheckedBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonCheckedBorderBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminatePressedBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminatePressedBorderBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminateRollOverBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminateRollOverBorderBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminateBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonIndeterminateBorderBrush;
      private System.Windows.Media.Brush mToggleButtonPressedBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonPressedBorderBrush;
      private System.Windows.Media.Brush mToggleButtonRollOverBackgroundBrush;
      private System.Windows.Media.Brush mToggleButtonRollOverBorderBrush;
   }
}
