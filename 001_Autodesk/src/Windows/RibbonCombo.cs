using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.Windows
{
    /// <summary>
    /// A combo box: a list whose current item shows in a box that may also take typed text.
    /// </summary>
    [PublicApi]
    public class RibbonCombo : RibbonList
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="EditableText"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string EditableTextPropertyName = "EditableText";

        /// <summary>
        /// The name of the <see cref="CommandHandler"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string CommandHandlerPropertyName = "CommandHandler";

        /// <summary>
        /// The name of the <see cref="SelectionBoxItemTemplate"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string SelectionBoxItemTemplatePropertyName = "SelectionBoxItemTemplate";
        #endregion

        #region Private Data
        // this is backing data for the EditableText property
        private string mEditableText;

        // this is backing data for the CommandHandler property
        private ICommand mCommandHandler;

        // this is backing data for the SelectionBoxItemTemplate property
        private DataTemplate mSelectionBoxItemTemplate;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the text typed into the box. With an EditableText binding set, the value is
        /// read from and written to the binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string EditableText
        {
            get
            {
                string value;
                if (RibbonComboBindings.TryGetEditableText(this, out value))
                    return value;
                return mEditableText;
            }
            set
            {
                if (RibbonComboBindings.TrySetEditableText(this, value))
                    return;
                if (mEditableText == value)
                    return;

                mEditableText = value;
                NotifyPropertyChanged(EditableTextPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the command that runs when an item is chosen or text is entered; it gets the
        /// combo as parameter. While a CommandHandler binding is set, the binding is the only way to
        /// it.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ICommand CommandHandler
        {
            get
            {
                ICommand value;
                if (RibbonComboBindings.TryGetCommandHandler(this, out value))
                    return value;
                return mCommandHandler;
            }
            set
            {
                if (RibbonComboBindings.TrySetCommandHandler(this, value))
                    return;
                if (mCommandHandler == value)
                    return;

                mCommandHandler = value;
                NotifyPropertyChanged(CommandHandlerPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the template of the current item in the box. With a
        /// SelectionBoxItemTemplate binding set, the value is read from and written to the binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public DataTemplate SelectionBoxItemTemplate
        {
            get
            {
                DataTemplate value;
                if (RibbonComboBindings.TryGetSelectionBoxItemTemplate(this, out value))
                    return value;
                return mSelectionBoxItemTemplate;
            }
            set
            {
                if (RibbonComboBindings.TrySetSelectionBoxItemTemplate(this, value))
                    return;
                if (mSelectionBoxItemTemplate == value)
                    return;

                mSelectionBoxItemTemplate = value;
                NotifyPropertyChanged(SelectionBoxItemTemplatePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonCombo item = source as RibbonCombo;
            if (item == null)
                return;

            EditableText = item.EditableText;
            // the item's own handler: while a CommandHandler binding is set, the property throws
            CommandHandler = item.mCommandHandler;
            SelectionBoxItemTemplate = item.SelectionBoxItemTemplate;
        }

        /// <summary>
        /// Runs the command handler, read through its binding, with the combo as parameter, as
        /// choosing an item or entering text in its view does.
        /// </summary>
        internal void Execute()
        {
            CommandHandlerBindingTarget.Execute(RibbonComboBindings.GetCommandHandlerBinding(this), this);
        }
        #endregion

        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonComboBindings());
        }
        #endregion
    }
}
