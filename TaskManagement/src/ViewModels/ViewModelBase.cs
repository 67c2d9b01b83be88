using System.ComponentModel;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// Raises PropertyChanged for the view models and row items of the task management app.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void UpdatePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            UpdatePropertyChanged(propertyName);
        }
    }
}
