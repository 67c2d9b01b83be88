/*
 * A modal message dialog. The static Show helpers use Dispatcher.Invoke to run IShowMessageBox on
 * the application's UI thread, which blocks the caller until the dialog closes. IShowMessageBox
 * builds the window; the constructor collapses the buttons that the chosen option does not use,
 * loads an icon, and binds the window to itself so the XAML follows the visibility, message and
 * image properties through PropertyChanged. The owner is the given window or, failing that, the
 * first active application window. Button_Click stores Result and closes the window, which ends
 * ShowDialog so the result can be read; any exception during creation or display returns Cancel.
 */
#region using

using System;
using System.ComponentModel;
using System.Media;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BELTARIA.Agent.Console.Globalization;

#endregion

namespace JalteVel
{
    public partial class BELTARIAMessageBox : FixedWindow, INotifyPropertyChanged
    {
        #region fields

        private string titleString;

        private string message;

        private ImageSource messageImageSource;

        /// <summary>
        /// Button_Click sets this before closing. If the window closes any other way, it keeps the
        /// enum's default value.
        /// </summary>
        public WPFMessageBoxResult Result;

        /// <summary>
        /// ThreadStatic gives each thread its own slot. IShowMessageBox runs on the dispatcher
        /// thread and stores the latest box in that thread's slot.
        /// </summary>
        [ThreadStatic] private static BELTARIAMessageBox MessageBox;

        #endregion

        #region ctor

        public BELTARIAMessageBox(string title, string message, BELTARIAMessageBoxButtons buttonOption,
            BELTARIAMessageBoxImage imageOption)
        {
            InitializeComponent();

            // Sets the Window's own Title. TitleString is a separate bound property and the
            // constructor does not set it.
            Title = title ?? string.Empty;
            Message = message;

            // All five button visibilities start Visible, so each case only collapses the buttons
            // it does not use. YesNo keeps Yes and No; YesNoCancel adds Cancel; OK keeps OK alone;
            // OKClose keeps OK and Close; OKCancel keeps OK and Cancel.
            switch (buttonOption)
            {
                case BELTARIAMessageBoxButtons.YesNo:
                    CloseVisibility = CancelVisibility = OkVisibility = Visibility.Collapsed;
                    yesButton.Focus();

                    break;

                case BELTARIAMessageBoxButtons.YesNoCancel:
                    CloseVisibility = OkVisibility = Visibility.Collapsed;
                    yesButton.Focus();

                    break;

                case BELTARIAMessageBoxButtons.OK:
                    CloseVisibility = CancelVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();

                    break;

                case BELTARIAMessageBoxButtons.OKClose:
                    CancelVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();

                    break;

                case BELTARIAMessageBoxButtons.OKCancel:
                    CloseVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();

                    break;

                // This case covers every other option, including the Close option used by
                // ShowError, and leaves only the Close button visible.
                default:
                    NoVisibility = YesVisibility = CancelVisibility = OkVisibility = Visibility.Collapsed;
                    closeButton.Focus();

                    break;
            }


            // Only Alert and Error change this. Information, OK, Question and any other value all
            // use the information icon.
            string uriStr = "/JalteVel;component/Resources/icons/information.png";
            switch (imageOption)
            {
                case BELTARIAMessageBoxImage.Alert:
                    uriStr = "/JalteVel;component/Resources/icons/warning.png";
                    break;

                case BELTARIAMessageBoxImage.Error:
                    uriStr = "/JalteVel;component/Resources/icons/error.png";
                    break;

                case BELTARIAMessageBoxImage.Information:
                    uriStr = "/JalteVel;component/Resources/icons/information.png";
                    break;

                case BELTARIAMessageBoxImage.OK:
                    uriStr = "/JalteVel;component/Resources/icons/information.png";
                    break;

                case BELTARIAMessageBoxImage.Question:
                    uriStr = "/JalteVel;component/Resources/icons/information.png";
                    break;

                default:
                    uriStr = "/JalteVel;component/Resources/icons/information.png";
                    break;
            }

            // The pack path names the JalteVel assembly, so the icons must be compiled into it as
            // resources.
            Uri uri = new Uri(uriStr, UriKind.RelativeOrAbsolute);

            // The icon is set through the property, so its change notification reaches the XAML
            // binding.
            MessageImageSource = new BitmapImage(uri);
            // Bindings in the XAML resolve against this window's own properties, such as Message
            // and the visibility flags.
            DataContext = this;
        }

        #endregion

        #region properties

        /// <summary>
        /// Raises PropertyChanged only when the new value differs, so setting the same string twice
        /// notifies once.
        /// </summary>
        public string TitleString
        {
            get => titleString;

            set
            {
                if (titleString != value)
                {
                    titleString = value;
                    OnPropertyChanged("TitleString");
                }
            }
        }

        public string Message
        {
            get => message;

            set
            {
                if (message != value)
                {
                    message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public ImageSource MessageImageSource
        {
            get => messageImageSource;

            set
            {
                messageImageSource = value;
                OnPropertyChanged("MessageImageSource");
            }
        }

        #endregion

        #region binding Visibility

        /// <summary>
        /// Each button is Visible by default, and the constructor collapses the unused ones.
        /// </summary>
        private Visibility noVisibility = Visibility.Visible;

        public Visibility NoVisibility
        {
            get => noVisibility;

            set
            {
                if (this.noVisibility != value)
                {
                    this.noVisibility = value;
                    this.OnPropertyChanged("NoVisibility");
                }
            }
        }

        private Visibility yesVisibility = Visibility.Visible;

        public Visibility YesVisibility
        {
            get => yesVisibility;

            set
            {
                if (this.yesVisibility != value)
                {
                    this.yesVisibility = value;
                    this.OnPropertyChanged("YesVisibility");
                }
            }
        }

        private Visibility cancelVisibility = Visibility.Visible;

        public Visibility CancelVisibility
        {
            get => cancelVisibility;

            set
            {
                if (this.cancelVisibility != value)
                {
                    this.cancelVisibility = value;
                    this.OnPropertyChanged("CancelVisibility");
                }
            }
        }

        private Visibility okVisibility = Visibility.Visible;

        public Visibility OkVisibility
        {
            get => okVisibility;

            set
            {
                if (this.okVisibility != value)
                {
                    this.okVisibility = value;
                    this.OnPropertyChanged("OkVisibility");
                }
            }
        }

        private Visibility closeVisibility = Visibility.Visible;

        public Visibility CloseVisibility
        {
            get => closeVisibility;

            set
            {
                if (this.closeVisibility != value)
                {
                    this.closeVisibility = value;
                    this.OnPropertyChanged("CloseVisibility");
                }
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Matches the clicked button by reference to choose Result. A sender that matches no
        /// button is treated as Close. Close() then ends the ShowDialog call in IShowMessageBox.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == this.yesButton)
                this.Result = WPFMessageBoxResult.Yes;
            else if (sender == this.noButton)
                this.Result = WPFMessageBoxResult.No;
            else if (sender == this.okButton)
                this.Result = WPFMessageBoxResult.Ok;
            else if (sender == this.cancelButton)
                this.Result = WPFMessageBoxResult.Cancel;
            else if (sender == this.closeButton)
                this.Result = WPFMessageBoxResult.Close;
            else
                this.Result = WPFMessageBoxResult.Close;

            this.Close();
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            // The handler is copied into a local first, so a subscriber that detaches between the
            // null check and the call cannot make the invocation hit null.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;

            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #region static method

        public static WPFMessageBoxResult Show(string message)
        {
            // Uses the literal title "Message", an OK button and the Default image, which the
            // constructor maps to the information icon.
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

        public static WPFMessageBoxResult Show(Window owner, string title, string message,
            BELTARIAMessageBoxImage imageOption)
        {
            return Show(owner, title, message, BELTARIAMessageBoxButtons.OK, imageOption);
        }

        public static WPFMessageBoxResult ShowError(string message)
        {
            return ShowError(null, message);
        }

        public static WPFMessageBoxResult ShowError(Window owner, string message)
        {
            // The Close option has no case of its own in the constructor, so it reaches the
            // default branch and shows only the Close button, with the error icon.
            return Show(owner, GeneralResources.MessageBox_Title_Error, message, BELTARIAMessageBoxButtons.Close,
                BELTARIAMessageBoxImage.Error);
        }

        public static WPFMessageBoxResult ShowInfo(string message)
        {
            return ShowInfo(null, message);
        }

        public static WPFMessageBoxResult ShowInfo(Window owner, string message)
        {
            // Shows the OK button with the information icon and a localized title.
            return Show(owner, GeneralResources.MessageBox_Title_Information, message, BELTARIAMessageBoxButtons.OK,
                BELTARIAMessageBoxImage.Information);
        }

        public static WPFMessageBoxResult ShowQuestion(string message)
        {
            return ShowQuestion(null, message);
        }

        public static WPFMessageBoxResult ShowQuestion(Window owner, string message)
        {
            // Yes and No are shown. The Question image has no icon of its own and falls back to
            // the information icon.
            return Show(owner, GeneralResources.MessageBox_Title_Confirmation, message, BELTARIAMessageBoxButtons.YesNo,
                BELTARIAMessageBoxImage.Question);
        }

        public static WPFMessageBoxResult ShowWarning(string message)
        {
            return ShowWarning(null, message);
        }

        public static WPFMessageBoxResult ShowWarning(Window owner, string message)
        {
            // Alert is the image option that maps to the warning icon.
            return Show(owner, GeneralResources.MessageBox_Title_Warning, message, BELTARIAMessageBoxButtons.OK,
                BELTARIAMessageBoxImage.Alert);
        }

        public static WPFMessageBoxResult Show(string title, string message, BELTARIAMessageBoxButtons buttonOption,
            BELTARIAMessageBoxImage imageOption)
        {
            return Show(null, title, message, buttonOption, imageOption);
        }

        public static WPFMessageBoxResult Show(Window owner, string title, string message,
            BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            // Needs a running Application. The Invoke overload passes owner as the first argument
            // and the array as the rest, matching IShowMessageBox's five parameters. The call runs
            // synchronously, so the calling thread waits until the dialog closes.
            object result = Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new ShowMessageBox(IShowMessageBox), owner, new object[] {title, message, buttonOption, imageOption});

            // Invoke returns the delegate's return value as an object, which is cast back to the
            // result enum.
            return (WPFMessageBoxResult) result;
        }

        protected static WPFMessageBoxResult IShowMessageBox(Window owner, string title, string message,
            BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            WPFMessageBoxResult rtn;

            try
            {
                // The local variable shadows the static field of the same name; this line assigns
                // the new window to both.
                BELTARIAMessageBox MessageBox = BELTARIAMessageBox.MessageBox =
                    new BELTARIAMessageBox(title, message, buttonOption, imageOption);

                // An explicit owner wins. Otherwise the first window whose IsActive is true
                // becomes the owner, and if no window is active the dialog has no owner.
                if (owner != null)
                    MessageBox.Owner = owner;
                else if (Application.Current != null &&
                         Application.Current.Windows != null &&
                         Application.Current.Windows.Count > 0)
                {
                    foreach (Window window in Application.Current.Windows)
                    {
                        if (window.IsActive)
                        {
                            MessageBox.Owner = window;
                            break;
                        }
                    }
                }

                // Blocks until Button_Click or any other close ends the dialog.
                MessageBox.ShowDialog();

                rtn = MessageBox.Result;
            }
            catch
            {
                // Any exception from building or showing the dialog is reported as Cancel, so
                // callers cannot tell a failure apart from a user choosing Cancel.
                rtn = WPFMessageBoxResult.Cancel;
            }

            return rtn;
        }

        #endregion
    }
}
