/*
 * Builds one message box instance. It sets the title and text, collapses the buttons the chosen
 * button option does not use and focuses the leading one, loads the icon picked by the image
 * option from the assembly's resources, and finally makes the window its own data context.
 */
namespace JalteVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using BELTARIA.Agent.Console.Globalization;
    using System.ComponentModel;

    public partial class BELTARIAMessageBox : FixedWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BELTARIAMessageBox"/> class.
        /// </summary>
        public BELTARIAMessageBox(string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption)
        {
            // InitializeComponent must run first, because the named buttons focused below only
            // exist after it.
            InitializeComponent();

            // 设置页面元素内容
            Title = title == null ? string.Empty : title;
            // Message is stored as given, null included, through its notifying setter.
            Message = message;

            //设置BUTTON的显示
            switch (buttonOption)
            {
                // Each case lists the buttons to hide. What stays visible: YesNo shows Yes and No;
                // YesNoCancel adds Cancel; OK shows only OK; OKClose shows OK and Close; OKCancel
                // shows OK and Cancel; ContinueCancel shows Continue and Cancel.
                case BELTARIAMessageBoxButtons.YesNo:
                    ContinueVisibility = CloseVisibility = CancelVisibility = OkVisibility = Visibility.Collapsed;
                    yesButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.YesNoCancel:   //三个按钮均显示出来
                    ContinueVisibility = CloseVisibility = OkVisibility = Visibility.Collapsed;
                    yesButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OK:
                    ContinueVisibility = CloseVisibility = CancelVisibility = CancelVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OKClose:
                    ContinueVisibility = CancelVisibility = CancelVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.OKCancel:
                    ContinueVisibility = CloseVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    okButton.Focus();
                    break;
                case BELTARIAMessageBoxButtons.ContinueCancel:
                    CloseVisibility = OkVisibility = NoVisibility = YesVisibility = Visibility.Collapsed;
                    continueButton.Focus();
                    break;
                // Any other option, including the Close option used by ShowError, leaves only the
                // Close button.
                default:
                    ContinueVisibility = NoVisibility = YesVisibility = CancelVisibility = OkVisibility = Visibility.Collapsed;
                    closeButton.Focus();
                    break;
            }
            // Starts at the information icon, which every image option other than Alert and Error
            // also ends up with.
            string path="/JalteVel;component/Resources/icons/information.png";
            // 用图标显示
            switch (imageOption)
            {
                case BELTARIAMessageBoxImage.Alert:
                    path = "/JalteVel;component/Resources/icons/warning.png";
                    break;
                case BELTARIAMessageBoxImage.Error:
                    path="/JalteVel;component/Resources/icons/error.png";
                    break;
                case BELTARIAMessageBoxImage.Information:
                    path = "/JalteVel;component/Resources/icons/information.png";
                    break;
                case BELTARIAMessageBoxImage.OK:
                    path = "/JalteVel;component/Resources/icons/information.png";
                    break;
                case BELTARIAMessageBoxImage.Question:
                    path = "/JalteVel;component/Resources/icons/information.png";
                    break;
                default:
                    path = "/JalteVel;component/Resources/icons/information.png";
                    break;
            }

            // The leading slash with ";component" forms a relative pack path into the JalteVel
            // assembly's resources, which RelativeOrAbsolute accepts.
            Uri uri = new Uri(path, UriKind.RelativeOrAbsolute);
            MessageImageSource = new System.Windows.Media.Imaging.BitmapImage(uri);
            // Set last, after every property holds its value, so data bindings in the window
            // resolve against this instance's own properties.
            DataContext = this;
        }
    }
}
