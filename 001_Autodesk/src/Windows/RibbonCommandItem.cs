using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;
using System.ComponentModel;
using System.Windows.Input;

namespace Autodesk.Windows
{
    /// <summary>
    /// An item that runs a command: buttons, check boxes, menu items.
    /// </summary>
    [PublicApi]
    public class RibbonCommandItem : RibbonItem
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="IsCheckable"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsCheckablePropertyName = "IsCheckable";

        /// <summary>
        /// The name of the <see cref="IsChecked"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsCheckedPropertyName = "IsChecked";

        /// <summary>
        /// The name of the <see cref="CommandHandler"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string CommandHandlerPropertyName = "CommandHandler";
        #endregion

        #region Private Data
        // this is backing data for the IsCheckable property
        private bool mbIsCheckable;

        // this is backing data for the IsChecked property
        private bool mbIsChecked;

        // this is backing data for the CommandHandler property
        private ICommand mCommandHandler;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether running the item toggles <see cref="IsChecked"/>.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsCheckable
        {
            get
            {
                return mbIsCheckable;
            }
            set
            {
                if (mbIsCheckable == value)
                    return;

                mbIsCheckable = value;
                NotifyPropertyChanged(IsCheckablePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the item is checked. With an IsChecked binding set, the value is
        /// read from and written to the binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsChecked
        {
            get
            {
                bool value;
                if (RibbonCommandItemBindings.TryGetIsChecked(this, out value))
                    return value;
                return mbIsChecked;
            }
            set
            {
                if (RibbonCommandItemBindings.TrySetIsChecked(this, value))
                    return;
                if (mbIsChecked == value)
                    return;

                mbIsChecked = value;
                NotifyPropertyChanged(IsCheckedPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the command that runs when the item is clicked; it gets the item as
        /// parameter.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ICommand CommandHandler
        {
            get
            {
                return mCommandHandler;
            }
            set
            {
                if (mCommandHandler == value)
                    return;

                mCommandHandler = value;
                NotifyPropertyChanged(CommandHandlerPropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonCommandItem item = source as RibbonCommandItem;
            if (item == null)
                return;

            IsCheckable = item.IsCheckable;
            IsChecked = item.IsChecked;
            CommandHandler = item.CommandHandler;
        }

        /// <summary>
        /// Runs the item as a click on it does: a checkable item toggles <see cref="IsChecked"/>, a
        /// list button that is synchronized with its current item makes the item its Current, and
        /// the command handler, read through its binding, runs with the item as parameter.
        /// </summary>
        /// <param name="isToggled">Whether the view, a check box, toggled IsChecked already.</param>
        internal void Execute(bool isToggled = false)
        {
            if (IsCheckable && !isToggled)
                IsChecked = !IsChecked;

            RibbonListButton listButton = Parent as RibbonListButton;
            if (listButton != null && listButton.IsSynchronizedWithCurrentItem)
                listButton.Current = this;

            CommandHandlerBindingTarget.Execute(RibbonCommandItemBindings.GetCommandHandlerBinding(this), this);
        }
        #endregion

        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonCommandItemBindings());
        }
        #endregion
    }
}
