/*
 * A list box meant to sit inside a popup. It closes that popup whenever the left mouse button is
 * released over it, such as after an item is picked. The hosting popup must be assigned through
 * the Popup property before the first click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    #region PopupListBox

    internal class PopupListBox : ListBox
    {
        #region Properties

        /// <summary>
        /// Handles mouse up and closes its Popup parent
        /// </summary>
        /// <param name="e">Mouse Button Event Args</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // The base handler runs first, so the click's selection change is complete before the
            // popup closes.
            base.OnMouseLeftButtonUp(e);

            if (Popup != null)
            {
                Popup.IsOpen = false;
            }
            else
            {
                // A missing Popup is treated as a setup error: the mouse-up throws rather than
                // leaving the popup open.
                throw new InvalidOperationException(
                    "Did you forget to bind PopupListBox.Popup to the popup which contains this list box?");
            }
        }

        /// <summary>
        /// Gets or sets reference to the popup hosting this list box
        /// </summary>
        [Autodesk.Windows.PrivateUseOnly()]
        public Popup Popup
        {
            get { return (Popup)GetValue(PopupProperty); }
            // Changing which popup is referenced invalidates this list box's measure and arrange,
            // as set in the property's metadata.
            set { SetValue(PopupProperty, value); }
        }

        #endregion

        #region Dependency properties

        /// <summary>
        /// Popup property
        /// </summary>
        [Autodesk.Windows.PrivateUseOnly()]
        public static readonly DependencyProperty PopupProperty =
            DependencyProperty.Register(nameof(Popup), typeof(Popup), typeof(PopupListBox),
                                        new FrameworkPropertyMetadata(null,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion
    }

    #endregion PopupListBox
}
