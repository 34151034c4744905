/*
 * Holds a set of brushes for tab headers, panels, slide-out panels and the overflow tab panel as
 * dependency properties on a Freezable, so one object can carry a whole color scheme and be
 * shared, cloned or frozen as a unit. Each CLR property is a thin wrapper over GetValue and
 * SetValue on a static DependencyProperty field registered further down, so values live in the
 * dependency property system rather than in backing fields. Every registration defaults to null
 * and sets AffectsRender, and the type given at registration decides which kind of brush each slot
 * accepts. CreateInstanceCore supplies the empty instance that the Freezable copy machinery fills
 * when the theme is cloned.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Deriving from Freezable means a frozen TabTheme rejects writes with
    /// InvalidOperationException, and an unfrozen one raises its Changed event when one of its
    /// properties changes, so holders of the theme can react without polling every brush. Freezing
    /// succeeds only if each brush assigned to it can also be frozen, because Freezable freezes its
    /// Freezable-typed property values along with itself.
    /// </summary>
    [InternalUseOnly]
    public class TabTheme : Freezable
    {
        /// <summary>
        /// Freezable.Clone and CloneCurrentValue call this to get a blank instance, then copy the
        /// dependency property values onto it; a subclass that does not override this again would
        /// get a plain TabTheme back from Clone and lose its own type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // The new instance starts with every slot at its metadata default of null; copying
            // values is left to the Freezable base class.
            return new TabTheme();
        }

        /// <summary>
        /// DefaultValue(null) mirrors the null default passed to FrameworkPropertyMetadata in the
        /// registration below; designers and serializers compare against it to decide whether a
        /// value needs writing out, so the two must change together.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush TabHeaderBackground
        {
            // The cast holds for any stored value because the slot is registered as Brush and
            // SetValue rejects other types; with nothing set, GetValue returns the null default.
            // For example, reading TabHeaderBackground on a fresh theme gives null, not a
            // transparent brush, so callers must handle a missing brush.
            get => (Brush)GetValue(TabHeaderBackgroundProperty);
            // Writing through SetValue brings in change notification and the freezing rule: this
            // throws once the theme is frozen. Assigning null stores null as a local value rather
            // than clearing it, which reads back the same here only because the default is also
            // null.
            set => SetValue(TabHeaderBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush TabHeaderForeground
        {
            get => (Brush)GetValue(TabHeaderForegroundProperty);
            set => SetValue(TabHeaderForegroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush SelectedTabHeaderForeground
        {
            get => (Brush)GetValue(SelectedTabHeaderForegroundProperty);
            set => SetValue(SelectedTabHeaderForegroundProperty, value);
        }

        /// <summary>
        /// This slot, like the rollover header background, panel title background and panel content
        /// background, is typed GradientBrush, so a solid color brush set through SetValue or
        /// markup fails the registered type check rather than only the getter's cast.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public GradientBrush SelectedTabHeaderBackground
        {
            get => (GradientBrush)GetValue(SelectedTabHeaderBackgroundProperty);
            set => SetValue(SelectedTabHeaderBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush SelectedTabHeaderBorder
        {
            get => (Brush)GetValue(SelectedTabHeaderBorderProperty);
            set => SetValue(SelectedTabHeaderBorderProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush RolloverTabHeaderForeground
        {
            get => (Brush)GetValue(RolloverTabHeaderForegroundProperty);
            set => SetValue(RolloverTabHeaderForegroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public GradientBrush RolloverTabHeaderBackground
        {
            get => (GradientBrush)GetValue(RolloverTabHeaderBackgroundProperty);
            set => SetValue(RolloverTabHeaderBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush RolloverTabHeaderBorder
        {
            get => (Brush)GetValue(RolloverTabHeaderBorderProperty);
            set => SetValue(RolloverTabHeaderBorderProperty, value);
        }

        /// <summary>
        /// Like every slot, this one is independent: leaving it null does not make it fall back to
        /// any other brush in the theme.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelTitleBorderBrushVertical
        {
            get => (Brush)GetValue(PanelTitleBorderBrushVerticalProperty);
            set => SetValue(PanelTitleBorderBrushVerticalProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public GradientBrush PanelTitleBackground
        {
            get => (GradientBrush)GetValue(PanelTitleBackgroundProperty);
            set => SetValue(PanelTitleBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelTitleForeground
        {
            get => (Brush)GetValue(PanelTitleForegroundProperty);
            set => SetValue(PanelTitleForegroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public GradientBrush PanelContentBackground
        {
            get => (GradientBrush)GetValue(PanelContentBackgroundProperty);
            set => SetValue(PanelContentBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush OuterBorder
        {
            get => (Brush)GetValue(OuterBorderProperty);
            set => SetValue(OuterBorderProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush InnerBorder
        {
            get => (Brush)GetValue(InnerBorderProperty);
            set => SetValue(InnerBorderProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelBackground
        {
            get => (Brush)GetValue(PanelBackgroundProperty);
            set => SetValue(PanelBackgroundProperty, value);
        }

        /// <summary>
        /// The left and right vertical panel backgrounds are separate slots with their own null
        /// defaults; setting one never fills in the other.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelBackgroundVerticalLeft
        {
            get => (Brush)GetValue(PanelBackgroundVerticalLeftProperty);
            set => SetValue(PanelBackgroundVerticalLeftProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelBackgroundVerticalRight
        {
            get => (Brush)GetValue(PanelBackgroundVerticalRightProperty);
            set => SetValue(PanelBackgroundVerticalRightProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelBorder
        {
            get => (Brush)GetValue(PanelBorderProperty);
            set => SetValue(PanelBorderProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush PanelSeparatorBrush
        {
            get => (Brush)GetValue(PanelSeparatorBrushProperty);
            set => SetValue(PanelSeparatorBrushProperty, value);
        }

        /// <summary>
        /// The only slot typed DrawingBrush, so it takes drawing-based content rather than a plain
        /// color or gradient, and assigning a SolidColorBrush or GradientBrush here is rejected.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public DrawingBrush PanelDialogBoxLauncherBrush
        {
            get => (DrawingBrush)GetValue(PanelDialogBoxLauncherBrushProperty);
            set => SetValue(PanelDialogBoxLauncherBrushProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush SlideoutPanelBorder
        {
            get => (Brush)GetValue(SlideoutPanelBorderProperty);
            set => SetValue(SlideoutPanelBorderProperty, value);
        }

        /// <summary>
        /// This slot holds a Brush and is registered as Brush below, so a Color value must be
        /// wrapped in a brush before it is assigned.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush SlideoutPanelSeparatorColor
        {
            get => (Brush)GetValue(SlideoutPanelSeparatorColorProperty);
            set => SetValue(SlideoutPanelSeparatorColorProperty, value);
        }

        /// <summary>
        /// The three overflow tab panel slots (foreground, background, border) are plain Brush
        /// slots set and read separately from the tab header ones.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush OverflowTabPanelForeground
        {
            get => (Brush)GetValue(OverflowTabPanelForegroundProperty);
            set => SetValue(OverflowTabPanelForegroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush OverflowTabPanelBackground
        {
            get => (Brush)GetValue(OverflowTabPanelBackgroundProperty);
            set => SetValue(OverflowTabPanelBackgroundProperty, value);
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public Brush OverflowTabPanelBorderBrush
        {
            get => (Brush)GetValue(OverflowTabPanelBorderBrushProperty);
            set => SetValue(OverflowTabPanelBorderBrushProperty, value);
        }

        /// <summary>
        /// Each field registers one slot under its wrapper property's name via nameof, so renaming
        /// a property also renames the key that bindings, styles and markup use. These static
        /// fields are initialized when the type is first used, before any instance exists, which is
        /// why the wrappers above can reference them although they are declared later.
        /// AffectsRender is acted on by UIElement-derived owners; for this Freezable, changes reach
        /// listeners through its Changed event.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty TabHeaderBackgroundProperty = DependencyProperty.Register(nameof (TabHeaderBackground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty TabHeaderForegroundProperty = DependencyProperty.Register(nameof (TabHeaderForeground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty SelectedTabHeaderForegroundProperty = DependencyProperty.Register(nameof (SelectedTabHeaderForeground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// Registered as GradientBrush, which is the type check the getter's GradientBrush cast
        /// depends on; a mismatch between this type and the cast would make reads throw.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty SelectedTabHeaderBackgroundProperty = DependencyProperty.Register(nameof (SelectedTabHeaderBackground), typeof (GradientBrush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty SelectedTabHeaderBorderProperty = DependencyProperty.Register(nameof (SelectedTabHeaderBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty RolloverTabHeaderForegroundProperty = DependencyProperty.Register(nameof (RolloverTabHeaderForeground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// Same GradientBrush typing as the selected header background, so both header states
        /// accept the same kinds of brush.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty RolloverTabHeaderBackgroundProperty = DependencyProperty.Register(nameof (RolloverTabHeaderBackground), typeof (GradientBrush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty RolloverTabHeaderBorderProperty = DependencyProperty.Register(nameof (RolloverTabHeaderBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelTitleBorderBrushVerticalProperty = DependencyProperty.Register(nameof (PanelTitleBorderBrushVertical), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// The panel title background and panel content background are registered as GradientBrush,
        /// while the neighboring panel foreground and border slots accept any Brush.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty PanelTitleBackgroundProperty = DependencyProperty.Register(nameof (PanelTitleBackground), typeof (GradientBrush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelTitleForegroundProperty = DependencyProperty.Register(nameof (PanelTitleForeground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelContentBackgroundProperty = DependencyProperty.Register(nameof (PanelContentBackground), typeof (GradientBrush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty OuterBorderProperty = DependencyProperty.Register(nameof (OuterBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty InnerBorderProperty = DependencyProperty.Register(nameof (InnerBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelBackgroundProperty = DependencyProperty.Register(nameof (PanelBackground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelBackgroundVerticalLeftProperty = DependencyProperty.Register(nameof (PanelBackgroundVerticalLeft), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelBackgroundVerticalRightProperty = DependencyProperty.Register(nameof (PanelBackgroundVerticalRight), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelBorderProperty = DependencyProperty.Register(nameof (PanelBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty PanelSeparatorBrushProperty = DependencyProperty.Register(nameof (PanelSeparatorBrush), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// Registered as DrawingBrush to match the wrapper's cast; changing one without the other
        /// breaks reads or writes for this slot.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty PanelDialogBoxLauncherBrushProperty = DependencyProperty.Register(nameof (PanelDialogBoxLauncherBrush), typeof (DrawingBrush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty SlideoutPanelBorderProperty = DependencyProperty.Register(nameof (SlideoutPanelBorder), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// Registered as Brush, so any brush type is accepted here despite the slot's name.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty SlideoutPanelSeparatorColorProperty = DependencyProperty.Register(nameof (SlideoutPanelSeparatorColor), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty OverflowTabPanelForegroundProperty = DependencyProperty.Register(nameof (OverflowTabPanelForeground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        [InternalUseOnly]
        public static readonly DependencyProperty OverflowTabPanelBackgroundProperty = DependencyProperty.Register(nameof (OverflowTabPanelBackground), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        /// <summary>
        /// The last registration follows the same pattern as all the others: Brush type, null
        /// default and AffectsRender, so an unset overflow border reads back as null.
        /// </summary>
        [InternalUseOnly]
        public static readonly DependencyProperty OverflowTabPanelBorderBrushProperty = DependencyProperty.Register(nameof (OverflowTabPanelBorderBrush), typeof (Brush), typeof (TabTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
    }
}
