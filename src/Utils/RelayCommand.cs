/*
 * Lets view models hand a delegate to WPF bindings as an ICommand, passing the binding's command
 * parameter straight to that delegate.
 */
using System;
using System.Windows.Input;

namespace 문서생성기.Utils
{
    /// <summary>
    /// Runs the given action with the command parameter; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }

        /// <summary>
        /// Subscribers are held by CommandManager.RequerySuggested rather than by this object;
        /// because CanExecute returns true, those requeries never disable a bound control.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
