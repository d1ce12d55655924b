// Stands in for the maker's AbCommons library: only the members that the project calls.
using System;
using System.Windows.Input;

namespace AbCommons.Commands
{
    /// <summary>
    /// A command that always can execute and runs the given action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
