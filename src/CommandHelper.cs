/*
 * Wraps a pair of delegates as an ICommand so view models can expose bindable commands. CanExecute
 * and Execute pass the parameter unchanged to the delegates given at construction.
 */
using System;
using System.Windows.Input;

namespace SeltaVik
{
    public class CommandHelper : ICommand
    {
        Action<object> _execute;
        Func<object, bool> _canExecute;

        public CommandHelper(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        bool ICommand.CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        /// <summary>
        /// Has no event of its own: WPF's CommandManager decides when bound controls query
        /// CanExecute again, for example after input or focus changes.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        void ICommand.Execute(object parameter)
        {
            _execute(parameter);
        }
        public static ICommand Create(Action<object> execute, Func<object, bool> canExecute)
        {
            return new CommandHelper(execute, canExecute);
        }
    }
}
