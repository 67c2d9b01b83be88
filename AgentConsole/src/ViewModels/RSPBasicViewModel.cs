using System.ComponentModel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Base of the console's view models and UI items: raises PropertyChanged for bindings.
    /// </summary>
    public class RSPBasicViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True inside a XAML designer, where no service can be called.
        /// </summary>
        protected bool IsInDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
