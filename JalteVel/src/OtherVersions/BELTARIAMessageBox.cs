/*
 * Shows a modal message dialog and reports which button closed it. The static Show, ShowError,
 * ShowInfo, ShowQuestion and ShowWarning overloads fill in defaults and all end in the
 * five-argument Show. That overload marshals onto the application's UI dispatcher and runs
 * IShowMessageBox there. IShowMessageBox builds a new instance, picks an owner window, and blocks
 * in ShowDialog until Button_Click records a Result and closes the window. The bindable properties
 * raise PropertyChanged so bindings to them follow later changes.
 */
namespace JalteVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using BELTARIA.Agent.Console.Globalization;
    using System.ComponentModel;

    public partial class BELTARIAMessageBox : FixedWindow, INotifyPropertyChanged
    {
        ///<summary>
        /// 消息框标题
        ///</summary>
        private string titleString;

        ///<summary>
        /// 消息框内容
        ///</summary>
        private string message;

        ///<summary>
        /// 显示的icon
        ///</summary>
        private ImageSource messageImageSource;

        // 以下BUTTON的显示控制
        private Visibility noVisibility = Visibility.Visible;
        /// <summary>
        /// Every button flag starts Visible, so the constructor only has to collapse the buttons
        /// that a given button option does not use.
        /// </summary>
        private Visibility yesVisibility = Visibility.Visible;
        private Visibility cancelVisibility = Visibility.Visible;
        private Visibility okVisibility = Visibility.Visible;
        private Visibility closeVisibility = Visibility.Visible;
        private Visibility continueVisibility = Visibility.Visible;

        ///<summary>
        /// 消息框显示结果
        ///</summary>
        public WPFMessageBoxResult Result;

        /// <summary>
        /// The message box window, one per thread.
        /// </summary>
        [ThreadStatic]
        private static BELTARIAMessageBox MessageBox = null;


        #region 属性

        public string TitleString
        {
            get
            {
                return this.titleString;
            }
            set
            {
                // The value is stored and PropertyChanged raised only when it differs by string
                // equality, so assigning the same text twice notifies once.
                if (this.titleString != value)
                {
                    this.titleString = value;
                    this.OnPropertyChanged("TitleString");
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
                    this.OnPropertyChanged("Message");
                }
            }
        }

        public ImageSource MessageImageSource
        {
            get
            {
                return this.messageImageSource;
            }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment raises
                // PropertyChanged, even with the same image.
                this.messageImageSource = value;
                this.OnPropertyChanged("MessageImageSource");
            }
        }

        public Visibility NoVisibility
        {
            get
            {
                return this.noVisibility;
            }
            set
            {
                if (this.noVisibility != value)
                {
                    this.noVisibility = value;
                    this.OnPropertyChanged("NoVisibility");
                }
            }
        }

        public Visibility YesVisibility
        {
            get
            {
                return this.yesVisibility;
            }
            set
            {
                if (this.yesVisibility != value)
                {
                    this.yesVisibility = value;
                    this.OnPropertyChanged("YesVisibility");
                }
            }
        }

        public Visibility CancelVisibility
        {
            get
            {
                return this.cancelVisibility;
            }
            set
            {
                if (this.cancelVisibility != value)
                {
                    this.cancelVisibility = value;
                    this.OnPropertyChanged("CancelVisibility");
                }
            }
        }

        public Visibility OkVisibility
        {
            get
            {
                return this.okVisibility;
            }
            set
            {
                if (this.okVisibility != value)
                {
                    this.okVisibility = value;
                    this.OnPropertyChanged("OkVisibility");
                }
            }
        }

        public Visibility CloseVisibility
        {
            get
            {
                return this.closeVisibility;
            }
            set
            {
                if (this.closeVisibility != value)
                {
                    this.closeVisibility = value;
                    this.OnPropertyChanged("CloseVisibility");
                }
            }
        }

        public Visibility ContinueVisibility
        {
            get
            {
                return this.continueVisibility;
            }
            set
            {
                if (this.continueVisibility != value)
                {
                    this.continueVisibility = value;
                    this.OnPropertyChanged("ContinueVisibility");
                }
            }
        }

        #endregion



        #region Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Maps the clicked button to its result by reference comparison, and any other sender
            // counts as Close. Only this handler sets Result, so a window closed without a button
            // click leaves Result at its default enum value.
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
            else if (sender == this.continueButton)
                this.Result = WPFMessageBoxResult.Continue;
            else
                this.Result = WPFMessageBoxResult.Close;
            // Result is set before closing so that ShowDialog in IShowMessageBox returns with the
            // choice already recorded.
            this.Close();
        }

        #region Property Changed Notification

        /// <summary>
        /// Notifies clients that a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is called by the Set accessor of each property to raise <see cref="PropertyChanged"/> for the named property.
        /// </summary>        
        protected void OnPropertyChanged(string info)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot make the call fail.
            PropertyChangedEventHandler handler = this.PropertyChanged; ;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// 显示MessageBox
        /// 默认Button样式是OK
        /// defauly Icon 是 Information
        /// </summary>
        public static WPFMessageBoxResult Show(string message)
        {
            // Uses the literal title "Message" rather than a localized resource, with OK only and
            // the Default image, which the constructor maps to the information icon.
            return Show(null, "Message", message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Default);
        }

        /// <summary>
        /// 显示MessageBox
        /// 默认Button样式是OK
        /// defauly Icon 是 Information
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message)
        {
            return Show(null, title, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Default);
        }

        /// <summary>
        /// 显示MessageBox
        /// 默认Icon 是 Information
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, BELTARIAMessageBoxButtons buttonOption)
        {
            return Show(null, title, message, buttonOption, BELTARIAMessageBoxImage.Default);
        }

        /// <summary>
        /// 显示MessageBox
        /// </summary>
        public static WPFMessageBoxResult Show(System.Windows.Window owner, string title, string message, BELTARIAMessageBoxImage imageOption)
        {
            // Forces the OK-only button layout but lets the caller choose the owner and the icon.
            return Show(owner, title, message, BELTARIAMessageBoxButtons.OK, imageOption);
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public static WPFMessageBoxResult ShowError(string message)
        {
            // Every single-argument helper passes a null owner, which leaves IShowMessageBox to
            // pick the active window.
            return ShowError(null, message);
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public static WPFMessageBoxResult ShowError(System.Windows.Window owner, string message)
        {
            // The Close option has no case of its own in the constructor's switch, so it falls to
            // the default branch, which leaves only the Close button visible and focused.
            return Show(owner, GeneralResources.MessageBox_Title_Error, message, BELTARIAMessageBoxButtons.Close, BELTARIAMessageBoxImage.Error);
        }
        /// <summary>
        /// 提示消息
        /// </summary>
        public static WPFMessageBoxResult ShowInfo(string message)
        {
            return ShowInfo(null, message);
        }

        /// <summary>
        /// 提示消息
        /// </summary>
        public static WPFMessageBoxResult ShowInfo(System.Windows.Window owner, string message)
        {
            // Information image with a single OK button, so a click returns Ok.
            return Show(owner, GeneralResources.MessageBox_Title_Information, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Information);
        }
        /// <summary>
        /// 是/否消息
        /// </summary>
        public static WPFMessageBoxResult ShowQuestion(string message)
        {
            return ShowQuestion(null, message);
        }

        /// <summary>
        /// 是/否消息
        /// </summary>
        public static WPFMessageBoxResult ShowQuestion(System.Windows.Window owner, string message)
        {
            // YesNo leaves exactly Yes and No visible, so a button click returns Yes or No.
            return Show(owner, GeneralResources.MessageBox_Title_Confirmation, message, BELTARIAMessageBoxButtons.YesNo, BELTARIAMessageBoxImage.Question);
        }
        /// <summary>
        /// 警告消息
        /// </summary>
        public static WPFMessageBoxResult ShowWarning(string message)
        {
            return ShowWarning(null, message);
        }


        /// <summary>
        /// 警告消息
        /// </summary>
        public static WPFMessageBoxResult ShowWarning(System.Windows.Window owner, string message)
        {
            // Warnings use the Alert image, which loads the warning icon, with a single OK button.
            return Show(owner, GeneralResources.MessageBox_Title_Warning, message, BELTARIAMessageBoxButtons.OK, BELTARIAMessageBoxImage.Alert);
        }

        /// <summary>
        /// 显示MessageBox
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            return Show(null, title, message, buttonOption, imageOption);
        }

        /// <summary>
        /// 显示MessageBox
        /// </summary>
        public static WPFMessageBoxResult Show(System.Windows.Window owner, string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            // Dispatcher.Invoke runs IShowMessageBox synchronously on the UI thread, so a worker
            // thread may call this and still blocks until the dialog closes. The owner goes as the
            // first delegate argument, and the array supplies the remaining four in the order of
            // IShowMessageBox's parameters.
            object obj = System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ShowMessageBox(IShowMessageBox), owner, new object[] { title, message, buttonOption, imageOption });
            // Invoke hands back the delegate's return value boxed as object, and the cast unboxes
            // it to the enum.
            return (WPFMessageBoxResult)obj;
        }

        /// <summary>
        /// Runs on the dispatcher thread. Each call creates a fresh window and stores it in the
        /// thread-static MessageBox field. The local box keeps its own reference, so the result is
        /// read from the instance that was shown even if a nested call on the same thread replaces
        /// the field while the dialog is open.
        /// </summary>
        protected static WPFMessageBoxResult IShowMessageBox(Window owner, string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            try
            {
                //显示
                BELTARIAMessageBox box = MessageBox = new BELTARIAMessageBox(title, message, buttonOption, imageOption);
                //设置父窗体
                if (owner != null)
                {
                    MessageBox.Owner = owner;
                }
                else
                {
                    // With no owner given, the first window in Application.Current.Windows that is
                    // active becomes the owner. If none is active, the dialog is shown without an
                    // owner.
                    if (Application.Current != null && Application.Current.Windows != null && Application.Current.Windows.Count > 0)
                    {
                        foreach (Window item in Application.Current.Windows)
                        {
                            if (item.IsActive)
                            {
                                MessageBox.Owner = item;
                                break;
                            }
                        }
                    }
                }
                // ShowDialog blocks this thread in a nested message loop until Button_Click, or
                // any other close, ends the dialog.
                MessageBox.ShowDialog();
                //return the result 
                return box.Result;
            }
            catch
            { //防止异步线程已经进来了，且线程阻塞没有释放掉
                // Any exception while building, owning or showing the dialog is caught and
                // reported as Cancel, the same value a Cancel click returns.
                return WPFMessageBoxResult.Cancel;
            }

        }
        #endregion  Methods
    }
}
