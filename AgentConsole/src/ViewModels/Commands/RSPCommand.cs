using System.Windows.Input;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// A routed command whose handlers the command itself holds; a window binds it with
    /// <c>new CommandBinding(cmd, cmd.ExecutedEventHandler, cmd.CanExecuteEventHandler)</c>.
    /// </summary>
    public abstract class RSPCommand : RoutedUICommand
    {
        protected RSPCommand()
        {
            this.ExecutedEventHandler = new ExecutedRoutedEventHandler(this.Executed);
            this.CanExecuteEventHandler = new CanExecuteRoutedEventHandler(this.CanExecute);
        }

        public ExecutedRoutedEventHandler ExecutedEventHandler { get; private set; }

        public CanExecuteRoutedEventHandler CanExecuteEventHandler { get; private set; }

        protected abstract void Executed(object sender, ExecutedRoutedEventArgs e);

        protected virtual void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }

    /// <summary>
    /// A plain ICommand whose state is re-queried with the rest of the UI.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
