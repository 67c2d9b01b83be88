/*
 * Credential prompt for one host: the constructor fills in the user name and password, and the OK
 * and Cancel buttons close the dialog by setting DialogResult. Bindings read UserName and
 * Description from the window itself. Password is copied back from the password box only when OK
 * is clicked.
 */
using System;
using System.ComponentModel;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPAuthForm.xaml 的交互逻辑
    /// </summary>
    public partial class RSPAuthForm : JalteVel.FixedWindow, INotifyPropertyChanged
    {
        private string host;

        public RSPAuthForm(string host, string userName, string password)
        {
            InitializeComponent();
            // The window is its own binding source, so XAML bindings resolve against UserName,
            // Password and Description here.
            this.DataContext = this;
            this.host = host;
            this.UserName = userName;
            this.Password = password;
            // The box is filled by hand as well as through the property; after this, Password
            // changes only when OK is clicked.
            this.txtPassword.Password = password;
        }


        public string UserName
        {
            get;
            set;
        }


        public string Password
        {
            get;
            set;
        }


        public string Description
        {
            get
            {
                // This is built on every read from the resource format and the host given to the
                // constructor. Host never changes afterwards, so no change notification is raised
                // for it.
                return string.Format(GeneralResources.Auth_Text_GeneralDescription, this.host);
            }
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {

            // A password box cannot be bound, so its text is taken back here.
            this.Password = this.txtPassword.Password;
            this.DialogResult = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Cancel leaves Password at the value passed to the constructor, even if the box was
            // edited.
            this.DialogResult = false;
        }

        #region INotifyPropertyChanged成员


        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }



        #endregion
    }
}
