using System.ComponentModel;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// Base of the studio's view models: raises PropertyChanged for bindings.
    /// </summary>
    public class BELTARIABasicViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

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
