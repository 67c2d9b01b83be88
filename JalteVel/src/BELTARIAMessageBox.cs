/*
 * Shows a modal message dialog and returns which button closed it; option enums choose the visible
 * buttons and the icon. Every static Show, ShowError, ShowInfo, ShowQuestion and ShowWarning
 * overload funnels into the five-argument Show. That overload runs IShowMessageBox synchronously
 * through the application dispatcher. IShowMessageBox builds the window, picks an owner, blocks in
 * ShowDialog and then reads Result, which Button_Click sets just before closing the window. The
 * window is its own DataContext, so bindings on it resolve to the Message, image and Visibility
 * properties, whose setters raise PropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using BELTARIA.Agent.Console.Globalization;

namespace JalteVel
{
    public partial class BELTARIAMessageBox : FixedWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// These backing fields start as Visibility.Visible, the enum's zero value. A button
        /// therefore stays shown unless the constructor collapses it.
        /// </summary>
        private Visibility noVisibility;
        private Visibility yesVisibility;
        private Visibility cancelVisibility;
        private Visibility okVisibility;
        private Visibility closeVisibility;
        private string titleString;
        private string message;
        private ImageSource messageImageSource;

        /// <summary>
        /// Button_Click sets this just before the window closes, and IShowMessageBox reads it after
        /// ShowDialog returns. If the window closes any other way, it keeps the enum's default
        /// value.
        /// </summary>
        public WPFMessageBoxResult Result;
        #region  Static Fields

        /// <summary>
        /// ThreadStatic gives each thread its own slot. IShowMessageBox stores the newest box here
        /// on the dispatcher thread it runs on.
        /// </summary>
        [ThreadStatic]
        private static BELTARIAMessageBox MessageBox;

        #endregion
        #region  Constructor
        public BELTARIAMessageBox(string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            // This must run first so that the named buttons such as yesButton and okButton exist
            // before the switch below focuses them.
            InitializeComponent();
            // The caption goes into the window's own Title, with null turned into an empty string.
            // The bindable TitleString property is not set here.
            this.Title = title != null ? title : string.Empty;
            this.Message = message;
            // Each case collapses the buttons that are not part of the option. For example,
            // YesNoCancel leaves Yes, No and Cancel visible, and OKClose leaves OK and Close. Any
            // other value, including Close, reaches the default branch and leaves only the Close
            // button.
            switch (buttonOption)
            {
                case BELTARIAMessageBoxButtons.YesNo:
                    this.CloseVisibility = System.Windows.Visibility.Collapsed;
                    this.OkVisibility = this.CancelVisibility = System.Windows.Visibility.Collapsed;
                    this.yesButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.YesNoCancel:
                    this.CloseVisibility = System.Windows.Visibility.Collapsed;
                    this.OkVisibility = System.Windows.Visibility.Collapsed;
                    this.yesButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OK:
                    this.CloseVisibility = System.Windows.Visibility.Collapsed;
                    this.YesVisibility = this.NoVisibility = this.CancelVisibility = System.Windows.Visibility.Collapsed;
                    okButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OKClose:
                    this.CancelVisibility = System.Windows.Visibility.Collapsed;
                    this.YesVisibility = this.NoVisibility = System.Windows.Visibility.Collapsed;
                    okButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OKCancel:
                    this.CloseVisibility = System.Windows.Visibility.Collapsed;
                    this.YesVisibility = this.NoVisibility = System.Windows.Visibility.Collapsed;
                    okButton.Focus();
                    break;
                default:
                    this.NoVisibility = System.Windows.Visibility.Collapsed;
                    this.OkVisibility = this.CancelVisibility = this.YesVisibility = System.Windows.Visibility.Collapsed;
                    this.closeButton.Focus();
                    break;
            }
            // Alert and Error get their own icons; every other image option falls back to the
            // information icon. The paths are pack URIs into the JalteVel assembly's resources.
            string uriString = "/JalteVel;component/Resources/icons/information.png";
            switch (imageOption)
            {
                case BELTARIAMessageBoxImage.Alert:
                    uriString = "/JalteVel;component/Resources/icons/warning.png";
                    break;
                case BELTARIAMessageBoxImage.Error:
                    uriString = "/JalteVel;component/Resources/icons/error.png";
                    break;
                case BELTARIAMessageBoxImage.Information:
                    uriString = "/JalteVel;component/Resources/icons/information.png";
                    break;
                case BELTARIAMessageBoxImage.OK:
                    uriString = "/JalteVel;component/Resources/icons/information.png";
                    break;
                case BELTARIAMessageBoxImage.Question:
                    uriString = "/JalteVel;component/Resources/icons/information.png";
                    break;
                default:
                    uriString = "/JalteVel;component/Resources/icons/information.png";
                    break;
            }

            Uri uri = new Uri(uriString, UriKind.RelativeOrAbsolute);
            this.MessageImageSource = new BitmapImage(uri);

            // With the window as its own DataContext, bindings reach Message, MessageImageSource
            // and the five Visibility properties without further setup.
            this.DataContext = this;
        }
        #endregion

        #region  Properties

        public string TitleString
        {
            get
            {
                return this.titleString;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so assigning the same value
                // again refreshes no bindings. The Message and Visibility setters follow the same
                // pattern.
                if (this.titleString != value)
                {
                    this.titleString = value;
                    OnPropertyChanged("TitleString");
                }
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                if (this.message != value)
                {
                    this.message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public ImageSource MessageImageSource
        {
            get
            {
                return messageImageSource;
            }
            set 
            {
                // Unlike the other setters, this one raises PropertyChanged on every assignment,
                // even when the same image is assigned again.
                messageImageSource = value;
                OnPropertyChanged("MessageImageSource");
            }
        }

        public Visibility NoVisibility
        {
            get
            {
                return noVisibility;
            }
            set
            {
                if (noVisibility != value)
                {
                    noVisibility = value;
                    OnPropertyChanged("NoVisibility");
                }
            }
        }

        public Visibility YesVisibility
        {
            get
            {
                return yesVisibility;
            }
            set
            {
                if (yesVisibility != value)
                {
                    yesVisibility = value;
                    OnPropertyChanged("YesVisibility");
                }
            }
        }

        public Visibility CancelVisibility
        {
            get
            {
                return cancelVisibility;
            }
            set
            {
                if (cancelVisibility != value)
                {
                    cancelVisibility = value;
                    OnPropertyChanged("CancelVisibility");
                }
            }
        }

        public Visibility OkVisibility
        {
            get
            {
                return okVisibility;
            }
            set
            {
                if (okVisibility != value)
                {
                    okVisibility = value;
                    OnPropertyChanged("OkVisibility");
                }
            }
        }

        public Visibility CloseVisibility
        {
            get
            {
                return closeVisibility;
            }
            set
            {
                if (closeVisibility != value)
                {
                    closeVisibility = value;
                    OnPropertyChanged("CloseVisibility");
                }
            }
        }
        #endregion

        #region  Event Handler

        // Handle the button click events.
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The sender is compared by reference against the named button fields. Any sender that
            // is not one of them is treated as Close.
            if (sender == yesButton)
            {
                Result = WPFMessageBoxResult.Yes;
            }
            else if (sender == noButton)
            {
                Result = WPFMessageBoxResult.No;
            }
            else if (sender == okButton)
            {
                Result = WPFMessageBoxResult.Ok;
            }
            else if (sender == cancelButton)
            {
                Result = WPFMessageBoxResult.Cancel;
            }
            else if (sender == closeButton)
            {
                Result = WPFMessageBoxResult.Close;
            }
            else
            {
                Result = WPFMessageBoxResult.Close;
            }
            // Closing the window ends the ShowDialog call in IShowMessageBox, which then returns
            // the Result set just above.
            Close();
        }
        #endregion

        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot lead to invoking a null delegate.
            PropertyChangedEventHandler tempHander = PropertyChanged;
            if (tempHander != null)
            {
                tempHander(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        #region  Static Method with which to create and show this MessageBox.
        public static WPFMessageBoxResult Show(string message)
        {
            // When no title is given, the literal caption "Message" is used, with only an OK
            // button and the Default image. The constructor maps Default to the information icon.
            return Show(null, "Message", message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Default);
        }

        public static WPFMessageBoxResult Show(string title, string message)
        {
            return Show(null, title, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Default);
        }

        public static WPFMessageBoxResult Show(string title, string message, BELTARIAMessageBoxButtons buttonOption)
        {
            return Show(null, title, message, buttonOption, BELTARIAMessageBoxImage.Default);
        }

        public static WPFMessageBoxResult Show(Window owner, string title, string message, BELTARIAMessageBoxImage imageOption)
        {
            return Show(owner, title, message, BELTARIAMessageBoxButtons.OK, imageOption);
        }

        public static WPFMessageBoxResult ShowError(string message)
        {
            return ShowError(null, message);
        }

        public static WPFMessageBoxResult ShowError(Window owner, string message)
        {
            // Error boxes use the Close button option, which the constructor's default branch
            // turns into a single Close button. A click therefore yields
            // WPFMessageBoxResult.Close.
            return Show(owner, GeneralResources.MessageBox_Title_Error, message, BELTARIAMessageBoxButtons.Close, BELTARIAMessageBoxImage.Error);
        }

        public static WPFMessageBoxResult ShowInfo(string message)
        {
            return ShowInfo(null, message);
        }

        public static WPFMessageBoxResult ShowInfo(Window owner, string message)
        {
            // Info boxes show a single OK button with the information icon; the title comes from
            // GeneralResources.
            return Show(owner, GeneralResources.MessageBox_Title_Information, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Information);
        }

        public static WPFMessageBoxResult ShowQuestion(string message)
        {
            return ShowQuestion(null, message);
        }

        public static WPFMessageBoxResult ShowQuestion(Window owner, string message)
        {
            // Questions show only Yes and No, so a button click yields Yes or No.
            return Show(owner, GeneralResources.MessageBox_Title_Confirmation, message, BELTARIAMessageBoxButtons.YesNo, BELTARIAMessageBoxImage.Question);
        }

        public static WPFMessageBoxResult ShowWarning(string message)
        {
            return ShowWarning(null, message);
        }

        public static WPFMessageBoxResult ShowWarning(Window owner, string message)
        {
            // The constructor maps Alert to the warning icon; the box shows a single OK button.
            return Show(owner, GeneralResources.MessageBox_Title_Warning, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Alert);
        }

        public static WPFMessageBoxResult Show(string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            return Show(null, title, message, buttonOption, imageOption);
        }

        public static WPFMessageBoxResult Show(Window owner, string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            // Dispatcher.Invoke runs IShowMessageBox on the application's dispatcher thread and
            // blocks the caller until the dialog closes, so Show can be called from any thread.
            // The boxed object is then unboxed back to the result enum.
            object result = Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ShowMessageBox(IShowMessageBox), owner, title, message, buttonOption, imageOption);
            return (WPFMessageBoxResult)result;
        }

        /// <summary>
        /// Creates the window, chooses its owner, shows it modally and returns the result of the
        /// clicked button. Any exception along the way is swallowed and reported as Cancel.
        /// </summary>
        protected static WPFMessageBoxResult IShowMessageBox(Window owner, string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            try
            {
                // The new box is kept both in a local and in the thread-static field. The owner is
                // set through the field, and the result is read through the local.
                BELTARIAMessageBox box = MessageBox = new BELTARIAMessageBox(title, message, buttonOption, imageOption);

                if (owner != null)
                    MessageBox.Owner = owner;
                else
                {
                    // Without an explicit owner, the first open window that reports IsActive
                    // becomes the owner. If no window is active, the box opens without an owner.
                    if (Application.Current != null)
                    {
                        if (Application.Current.Windows != null && Application.Current.Windows.Count > 0)
                        {
                            foreach (Window win in Application.Current.Windows)
                            {
                                if (win.IsActive)
                                {
                                    MessageBox.Owner = win;
                                    break;
                                }
                            }
                        }
                    }
                }

                // ShowDialog blocks until Button_Click or any other close ends the dialog. Only
                // then is Result read from the window created in this call.
                MessageBox.ShowDialog();
                return box.Result;
            }
            catch
            {
            }
            // This is reached only when an exception was caught above.
            return WPFMessageBoxResult.Cancel;
        }
        #endregion
    }
}
