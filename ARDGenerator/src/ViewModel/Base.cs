/*
 * Shared INotifyPropertyChanged base; OnPropertyChanged copies the handler before the null check,
 * so an unsubscribe cannot null it between check and call.
 */
using System.ComponentModel;

namespace ARDGenerator.ViewModel
{
    public class Base : INotifyPropertyChanged
    {
        public void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
