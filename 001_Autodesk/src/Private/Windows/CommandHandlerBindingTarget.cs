/*
 * Runs an ICommand that is reachable only through a WPF binding. Execute puts the binding on a
 * new, throwaway CommandHandlerBindingTarget each call and reads the bound value back through
 * CommandHandler. It then runs the command only when CanExecute agrees.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Autodesk.Private.Windows
{
    internal class CommandHandlerBindingTarget : DependencyObject
    {
        internal static readonly DependencyProperty CommandHandlerProperty =
            DependencyProperty.Register(
                "CommandHandler",
                typeof(ICommand),
                typeof(CommandHandlerBindingTarget),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        internal ICommand CommandHandler
        {
            get { return (ICommand)GetValue(CommandHandlerProperty); }
            set { SetValue(CommandHandlerProperty, value); }
        }

        /// <summary>
        /// Reads the command through the binding and runs it with the parameter, if it can run.
        /// </summary>
        internal static void Execute(BindingBase binding, object parameter)
        {
            CommandHandlerBindingTarget target = new CommandHandlerBindingTarget();
            // The binding is applied here, so the resolved command is ready to read on the next
            // line.
            BindingOperations.SetBinding(target, CommandHandlerProperty, binding);
            ICommand handler = target.CommandHandler;
            // The handler is null when the binding yields nothing. CanExecute and Execute get the
            // same parameter.
            if (handler != null && handler.CanExecute(parameter))
                handler.Execute(parameter);
        }
    }
}
