using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using System.Runtime.Remoting.Messaging;

namespace BELTARIA.Studio.WPF.ViewModel
{
    /// <summary>
    /// 自定义表单CustomerForm功能测试
    /// </summary>
    public class CustomerFormViewModel : BELTARIABasicViewModel
    {
        private string customerName = string.Empty;
        public string CustomerName
        {
            get { return customerName; }
            // The change notice is raised on every assignment, even when the new value equals the
            // old one.
            set
            {
                customerName = value;
                OnPropertyChanged("CustomerName");
            }
        }
        private string systemNumber = string.Empty;
        public string SystemNumber
        {
            get { return systemNumber; }
            set
            {
                systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }
        private string installNumber = string.Empty;
        public string InstallNumber
        {
            get { return installNumber; }
            set
            {
                installNumber = value;
                OnPropertyChanged("InstallNumber");
            }
        }
    }
}
