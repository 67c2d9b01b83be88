using System;
using System.Windows.Input;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// A routed command whose handlers it holds itself; a view binds it with
    /// <c>new CommandBinding(cmd, cmd.ExecutedEventHandler, cmd.CanExecuteEventHandler)</c>. The view
    /// model supplies what it does and when it is enabled.
    /// </summary>
    public class ViewModelCommand : RoutedUICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public ViewModelCommand(string name, Action<object> execute, Func<object, bool> canExecute = null)
            : base(name, name, typeof(ViewModelCommand))
        {
            this.execute = execute;
            this.canExecute = canExecute;
            this.ExecutedEventHandler = (sender, e) => this.execute(e.Parameter);
            this.CanExecuteEventHandler = (sender, e) => e.CanExecute = this.canExecute == null || this.canExecute(e.Parameter);
        }

        public ExecutedRoutedEventHandler ExecutedEventHandler { get; private set; }

        public CanExecuteRoutedEventHandler CanExecuteEventHandler { get; private set; }
    }
}
