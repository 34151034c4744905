using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Theme for UI related to the Drag and drop.
    /// This provides a mechanism for adding styling in the form of brushes, cursors
    /// as well as the adorner visual that performs infringed area display.
    /// </summary>
    public class RibbonDragDropTheme : Freezable
    {
        /// <summary>
        /// Overlay background for Ribbon item on Drag over.
        /// </summary>
        public Brush RibbonOverlayBackground
        {
            // With no local value set, this returns the registered default, the shared
            // Brushes.Transparent. A value explicitly set to null comes back as null, so readers
            // get null rather than the default.
            get { return (Brush)GetValue(RibbonOverlayBackgroundProperty); }
            set { SetValue(RibbonOverlayBackgroundProperty, value); }
        }
        /// <summary>
        /// Background of RibbonPanelSection hosting container.
        /// </summary>
        public Brush RibbonPanelContainerBackground
        {
            get { return (Brush)GetValue(RibbonPanelContainerBackgroundProperty); }
            set { SetValue(RibbonPanelContainerBackgroundProperty, value); }
        }
        /// <summary>
        /// BorderBrush of RibbonPanelSection hosting container.
        /// </summary>
        public Brush RibbonPanelContainerBorderBrush
        {
            get { return (Brush)GetValue(RibbonPanelContainerBorderBrushProperty); }
            set { SetValue(RibbonPanelContainerBorderBrushProperty, value); }
        }
        /// <summary>
        /// Border border thickness for RibbonPanelSection hosting container.
        /// </summary>
        public double RibbonPanelContainerBorderThickness
        {
            // The property is registered as double, so a boxed int passed straight to SetValue
            // fails the type check. This wrapper converts an int argument first. The default, 0.0,
            // draws no border.
            get { return (double)GetValue(RibbonPanelContainerBorderThicknessProperty); }
            set { SetValue(RibbonPanelContainerBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Opacity for RibbonPanelSection hosting container.
        /// </summary>
        public double RibbonPanelContainerOpacity
        {
            // Defaults to 0.0, so the panel container is invisible until a theme supplies a value.
            // Nothing here keeps the value within 0.0 to 1.0.
            get { return (double)GetValue(RibbonPanelContainerOpacityProperty); }
            set { SetValue(RibbonPanelContainerOpacityProperty, value); }
        }
        /// <summary>
        /// Background for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public Brush RibbonItemContainerBackground
        {
            get { return (Brush)GetValue(RibbonItemContainerBackgroundProperty); }
            set { SetValue(RibbonItemContainerBackgroundProperty, value); }
        }
        /// <summary>
        /// BorderBrush for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public Brush RibbonItemContainerBorderBrush
        {
            get { return (Brush)GetValue(RibbonItemContainerBorderBrushProperty); }
            set { SetValue(RibbonItemContainerBorderBrushProperty, value); }
        }
        /// <summary>
        /// Border thickness for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public double RibbonItemContainerBorderThickness
        {
            // Also defaults to 0.0, so together with the transparent brushes the item container
            // shows nothing until a theme sets these values.
            get { return (double)GetValue(RibbonItemContainerBorderThicknessProperty); }
            set { SetValue(RibbonItemContainerBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Opacity for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public double RibbonItemContainerOpacity
        {
            // Same 0.0 default as the panel container opacity. Values outside 0.0 to 1.0 are
            // stored unchanged.
            get { return (double)GetValue(RibbonItemContainerOpacityProperty); }
            set { SetValue(RibbonItemContainerOpacityProperty, value); }
        }
        /// <summary>
        /// Background for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public Brush RibbonItemResizeBackground
        {
            // The resize values have no opacity property of their own, so any transparency has to
            // come from the brush colors.
            get { return (Brush)GetValue(RibbonItemResizeBackgroundProperty); }
            set { SetValue(RibbonItemResizeBackgroundProperty, value); }
        }
        /// <summary>
        /// BorderBrush for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public Brush RibbonItemResizeBorderBrush
        {
            get { return (Brush)GetValue(RibbonItemResizeBorderBrushProperty); }
            set { SetValue(RibbonItemResizeBorderBrushProperty, value); }
        }
        /// <summary>
        /// Border thickness for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public double RibbonItemResizeBorderThickness
        {
            // Defaults to 0.0 like the other thicknesses, so the resize border is not drawn until
            // set.
            get { return (double)GetValue(RibbonItemResizeBorderThicknessProperty); }
            set { SetValue(RibbonItemResizeBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Cursors for Ribbon item wrapping borders for drag over.
        /// NOTE: Note dictionary keys should be the same as Enum members of InvalidatedArea
        /// </summary>
        public Dictionary<string, CursorWrapper> Cursors
        {
            // XAML, bindings and direct SetValue calls store the value without passing through the
            // setter below, so they never dispose old wrappers.
            get { return (Dictionary<string, CursorWrapper>)GetValue(CursorsProperty); }
            set 
            {
                // The previous wrappers are disposed when the dictionary is cleared to null or
                // replaced by another one, except those the new one still holds; the old
                // dictionary itself is not emptied.
                if (this.Cursors != null && this.Cursors != value)
                {
                    // Dispose the old ones appropriately if we change the cursor dictionary
                    foreach (CursorWrapper cur in this.Cursors.Values)
                        if (value == null || !value.ContainsValue(cur))
                            cur.Dispose();
                }
                // Disposal has already happened when SetValue runs. If SetValue throws, as it does
                // on a frozen theme, the wrappers are disposed while the old dictionary stays set.
                // Adding or removing entries in place raises no property change; only assigning a
                // different dictionary does.
                SetValue(CursorsProperty, value);
            }
        }
        /// <summary>
        /// Background for initial placeholder for drag item.
        /// NOTE: This brush is applied only if drag item doesn't provide its own placeholder item.
        /// </summary>
        public Brush RibbonDragDropPlaceholderBackground
        {
            // These CLR wrappers hold no logic, so setting the property via SetValue or XAML
            // behaves the same as setting it here.
            get { return (Brush)GetValue(RibbonDragDropPlaceholderBackgroundProperty); }
            set { SetValue(RibbonDragDropPlaceholderBackgroundProperty, value); }
        }
        /// <summary>
        /// BorderBrush for initial placeholder for drag item.
        /// NOTE: This brush is applied only if drag item doesn't provide its own placeholder item.
        /// </summary>
        public Brush RibbonDragDropPlaceholderBorderBrush
        {
            get { return (Brush)GetValue(RibbonDragDropPlaceholderBorderBrushProperty); }
            set { SetValue(RibbonDragDropPlaceholderBorderBrushProperty, value); }
        }
        /// <summary>
        /// Background for placeholder hosting item in case its own placeholder is missed.
        /// </summary>
        public Brush RibbonPlaceholderBackground
        {
            get { return (Brush)GetValue(RibbonPlaceholderBackgroundProperty); }
            set { SetValue(RibbonPlaceholderBackgroundProperty, value); }
        }
        /// <summary>
        /// BorderBrush for placeholder hosting item in case its own placeholder is missed.
        /// </summary>
        public Brush RibbonPlaceholderBorderBrush
        {
            get { return (Brush)GetValue(RibbonPlaceholderBorderBrushProperty); }
            set { SetValue(RibbonPlaceholderBorderBrushProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonDragDropTheme"/> class.
        /// </summary>
        public RibbonDragDropTheme() : base()
        {
            // The registered default is null, so every instance gets its own dictionary here
            // instead of all instances sharing one mutable default value.
            this.Cursors = new Dictionary<string, CursorWrapper>();
        }

        /// <summary>
        /// When implemented in a derived class, initializes a new instance of the <see cref="T:System.Windows.Freezable"/> class.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable calls this for Clone and GetAsFrozen. A derived theme must override it
            // again, or its copies come back as this base type.
            return new RibbonDragDropTheme();
        }

        #region Dependency Properties

        /// <summary>
        /// Overlay background for Ribbon item on Drag over.
        /// </summary>
        public static readonly DependencyProperty RibbonOverlayBackgroundProperty =
            DependencyProperty.Register("RibbonOverlayBackground", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Background of RibbonPanelSection hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonPanelContainerBackgroundProperty =
            DependencyProperty.Register("RibbonPanelContainerBackground", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// BorderBrush of RibbonPanelSection hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonPanelContainerBorderBrushProperty =
            DependencyProperty.Register("RibbonPanelContainerBorderBrush", typeof(Brush)
            , typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Border border thickness for RibbonPanelSection hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonPanelContainerBorderThicknessProperty =
            DependencyProperty.Register("RibbonPanelContainerBorderThickness", typeof(double)
            , typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Opacity for RibbonPanelSection hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonPanelContainerOpacityProperty =
            DependencyProperty.Register("RibbonPanelContainerOpacity", typeof(double),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Background for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonItemContainerBackgroundProperty =
            DependencyProperty.Register("RibbonItemContainerBackground", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// BorderBrush for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonItemContainerBorderBrushProperty =
            DependencyProperty.Register("RibbonItemContainerBorderBrush", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Border thickness for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonItemContainerBorderThicknessProperty =
            DependencyProperty.Register("RibbonItemContainerBorderThickness", typeof(double),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Opacity for wrapping border for RibbonItem item hosting container.
        /// </summary>
        public static readonly DependencyProperty RibbonItemContainerOpacityProperty =
            DependencyProperty.Register("RibbonItemContainerOpacity", typeof(double),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));


        /// <summary>
        /// Background for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public static readonly DependencyProperty RibbonItemResizeBackgroundProperty =
            DependencyProperty.Register("RibbonItemResizeBackground", typeof(Brush), 
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// BorderBrush for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public static readonly DependencyProperty RibbonItemResizeBorderBrushProperty =
            DependencyProperty.Register("RibbonItemResizeBorderBrush", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Border thickness for wrapping border for RibbonItem item that is going to be resized during drag over (without opacity).
        /// </summary>
        public static readonly DependencyProperty RibbonItemResizeBorderThicknessProperty =
            DependencyProperty.Register("RibbonItemResizeBorderThickness", typeof(double),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Cursors for Ribbon item wrapping borders for drag over.
        /// NOTE: Note dictionary keys should be the same as Enum members of InvalidatedArea
        /// </summary>
        public static readonly DependencyProperty CursorsProperty =
            DependencyProperty.Register("Cursors", typeof(Dictionary<string, CursorWrapper>),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Background for initial placeholder for drag item.
        /// NOTE: This brush is applied only if drag item doesn't provide its own placeholder item.
        /// </summary>
        public static readonly DependencyProperty RibbonDragDropPlaceholderBackgroundProperty =
            DependencyProperty.Register("RibbonDragDropPlaceholderBackground", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// BorderBrush for initial placeholder for drag item.
        /// NOTE: This brush is applied only if drag item doesn't provide its own placeholder item.
        /// </summary>
        public static readonly DependencyProperty RibbonDragDropPlaceholderBorderBrushProperty =
            DependencyProperty.Register("RibbonDragDropPlaceholderBorderBrush", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Background for adorner in case dragging drag item is empty.
        /// </summary>
        public static readonly DependencyProperty RibbonPlaceholderBackgroundProperty =
            DependencyProperty.Register("RibbonPlaceholderBackground", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// BorderBrush for adorner in case dragging drag item is empty.
        /// </summary>
        public static readonly DependencyProperty RibbonPlaceholderBorderBrushProperty =
            DependencyProperty.Register("RibbonPlaceholderBorderBrush", typeof(Brush),
                typeof(RibbonDragDropTheme), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

    }
}
