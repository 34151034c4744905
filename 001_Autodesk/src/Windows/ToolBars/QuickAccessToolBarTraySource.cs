using Autodesk.Internal.Windows.ToolBars;
using Autodesk.Windows;
using System;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Represents an object that describes a quick access toolbar tray.
    /// </summary>
    [PublicApi]
    public class QuickAccessToolBarTraySource : ToolBarTraySource
    {
        /// <summary>
        /// Constructs an object that describes the quick access toolbar tray.
        /// </summary>
        [PublicApi]
        public QuickAccessToolBarTraySource()
            : base(1, 0)
        {
            // The tray is created holding exactly one toolbar, so Source can read index 0 without
            // a bounds check.
            QuickAccessToolBarSource toolBar = new QuickAccessToolBarSource();
            this.Items.Add(toolBar);

            this.Theme = ToolBarThemes.DarkQuickAccessToolBar;
        }

        #region Public Properties

        /// <summary>
        /// Gets the quick access toolbar.
        /// </summary>
        [PublicApi]
        public QuickAccessToolBarSource Source
        {
            // Returns null rather than throwing if slot 0 ever holds another type; insert and set
            // validation is what keeps that from happening.
            get { return this.Items[0] as QuickAccessToolBarSource; }
        }

        #endregion

        #region Protected Methods

        /// <inheritdoc />
        [InternalUseOnly]
        protected override void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
            // The base check runs first and ThrowException surfaces any failure it recorded, so
            // the type and duplicate-id checks only see items the base already accepted.
            base.OnCanInsertItem(sender, e);

            e.ThrowException();

            if (e.IsValid)
            {
                this.ValidateSource(e);
            }
        }

        /// <inheritdoc />
        [InternalUseOnly]
        protected override void OnCanSetItem(object sender, ValidateItemEventArgs e)
        {
            // Replacing an item goes through the same validation as inserting, so a set cannot
            // bring in a foreign type or a duplicate Id.
            base.OnCanSetItem(sender, e);

            e.ThrowException();

            if (e.IsValid)
            {
                this.ValidateSource(e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Throws ArgumentException when the item is not a QuickAccessToolBarSource or its Id
        /// already exists in Items, which keeps Source's cast and lookups unambiguous.
        /// </summary>
        private void ValidateSource(ValidateItemEventArgs e)
        {
            // Check new source for a duplicate ID
            QuickAccessToolBarSource newSource = e.Item as QuickAccessToolBarSource;
            if (newSource == null)
            {
                throw new ArgumentException("The toolbar tray source is not a QuickAccessToolBarSource object.");
            }
            else
            {
                if (this.Items.Find(newSource.Id) != null)
                {
                    throw new ArgumentException(string.Format("A toolbar tray source with the Id [{0}] already exists in the collection!", newSource.Id));
                }
            }
        }
        #endregion
    }
}

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Represents an object that describes a status bar.
    /// </summary>
    [PublicApi]
    public class StatusBarSource : ToolBarSource
    {
        /// <summary>
        /// Constructs an object that describes the status bar.
        /// </summary>
        [PublicApi]
        public StatusBarSource()
            : base()
        {
            // Status bar customize entries keep their order and no customize command is offered.
            this.AreCustomizeVisibilityItemPositionsFixed = true;
            this.HasCustomizeCommand = false;
            this.Height = 24.0; // Default height
        }

        /// <summary>
        /// Gets the object that specifies the placement of the overflow popup.
        /// </summary>
        [PublicApi]
        [System.ComponentModel.DefaultValue(ToolBarPopupPlacementMode.Top)] // StatusBars default placement to above the bar
        public override ToolBarPopupPlacementMode OverflowPopupPlacement
        {
            // The override has no setter, so the overflow pop-up always opens above the bar,
            // matching the DefaultValue attribute.
            get { return ToolBarPopupPlacementMode.Top; }
        }

        /// <summary>
        /// Gets a value that indicates the placement of the statusbar customize pop-up.
        /// </summary>
        [PublicApi]
        [System.ComponentModel.DefaultValue(ToolBarPopupPlacementMode.Top)] // StatusBars default placement to above the bar
        public override ToolBarPopupPlacementMode CustomizeMenuPlacement
        {
            get { return ToolBarPopupPlacementMode.Top; }

        }
    }
}
