using System.ComponentModel;
using System.Windows.Controls;

namespace Autodesk.Windows
{
    /// <summary>
    /// A button on the ribbon: its image and text are laid out side by side or one above the
    /// other.
    /// </summary>
    [PublicApi]
    public class RibbonButton : RibbonCommandItem
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Orientation"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string OrientationPropertyName = "Orientation";

        /// <summary>
        /// The name of the <see cref="SupportedSubPanel"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string SupportedSubPanelPropertyName = "SupportedSubPanel";

        /// <summary>
        /// The name of the <see cref="AllowDragDropResize"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string AllowDragDropResizePropertyName = "AllowDragDropResize";
        #endregion

        #region Private Data
        // this is backing data for the Orientation property
        private Orientation mnOrientation = Orientation.Horizontal;

        // this is backing data for the SupportedSubPanel property
        private RibbonSupportedSubPanelStyle mnSupportedSubPanel = RibbonSupportedSubPanelStyle.RibbonFlowPanel | RibbonSupportedSubPanelStyle.RibbonFoldPanel;

        // this is backing data for the AllowDragDropResize property
        private bool mbAllowDragDropResize = true;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether the text is beside the image (Horizontal) or below it (Vertical).
        /// </summary>
        [PublicApi]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get
            {
                return mnOrientation;
            }
            set
            {
                if (mnOrientation == value)
                    return;

                mnOrientation = value;
                NotifyPropertyChanged(OrientationPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the kinds of sub-panel in which ribbon customization may resize the button;
        /// None keeps its size everywhere.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonSupportedSubPanelStyle.RibbonFlowPanel | RibbonSupportedSubPanelStyle.RibbonFoldPanel)]
        public RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            get
            {
                return mnSupportedSubPanel;
            }
            set
            {
                if (mnSupportedSubPanel == value)
                    return;

                mnSupportedSubPanel = value;
                NotifyPropertyChanged(SupportedSubPanelPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether ribbon customization shows a resize grip on the button.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool AllowDragDropResize
        {
            get
            {
                return mbAllowDragDropResize;
            }
            set
            {
                if (mbAllowDragDropResize == value)
                    return;

                mbAllowDragDropResize = value;
                NotifyPropertyChanged(AllowDragDropResizePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonButton item = source as RibbonButton;
            if (item == null)
                return;

            Orientation = item.Orientation;
            SupportedSubPanel = item.SupportedSubPanel;
            AllowDragDropResize = item.AllowDragDropResize;
        }
        #endregion
    }
}
