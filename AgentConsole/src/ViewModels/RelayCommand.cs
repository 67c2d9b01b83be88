// Copied from ARDGenerator/src/ARDCommand/RelayCommand.cs (the same delegated command), in the console's namespace.
namespace BELTARIA.Agent.Console.ViewModels
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Delegated command
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RelayCommand(Action<object> execute) : this(execute, null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null execute is rejected at construction so Execute never has to check for it.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this._execute = execute;
            this._canExecute = canExecute;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Executed method pointer
        /// </summary>
        private readonly Action<object> _execute;

        /// <summary>
        /// Can execuate method
        /// </summary>
        private readonly Predicate<object> _canExecute;

        #endregion

        #region ICommand methods

        /// <summary>
        /// Can execuate
        /// </summary>
        /// <param name="parameter">Method parameter</param>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            return this._canExecute == null ? true : this._canExecute(parameter);
        }

        /// <summary>
        /// Event
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Forwarding to CommandManager.RequerySuggested makes WPF query CanExecute again after
            // input and focus changes. No manual raise is needed or possible. RequerySuggested
            // keeps only weak references to handlers.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="parameter">Method parameter</param>
        public void Execute(object parameter)
        {
            this._execute(parameter);
        }

        #endregion
    }
}
