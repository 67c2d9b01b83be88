/*
 * Runs the main management window: tabbed grids for tasks, SAP tasks, customers and simple tasks,
 * plus menu actions and one shared search box. The constructor hands this window, its search box
 * and its grids to singleton view models. On each tab change the window rewires two events, so
 * search text from the box, the buttons or the Return key filters and highlights the grid of the
 * tab now shown. Loading starts a background refresh of SAP tasks from WebDAV, whose progress bar
 * goes in the template panel found in OnApplyTemplate. Menu handlers open dialogs, republish tasks
 * to WebDAV, or unpack a password-protected customized solution package and release it as a task.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Class.Task;
using BELTARIA.Studio.WPF.Dialog;
using BELTARIA.TaskManagement.Controllers;
using BELTARIA.TaskManagement.Models;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Views;
using BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement;
using BELTARIA.TaskManagement.Views.RSPForm;
using JalteVel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.TaskManagement
{
    /// <summary>
    /// Interaction logic for RSPManagementForm.xaml
    /// </summary>
    public partial class RSPManagementForm : ResizedWindow
    {
        #region Instances

        /// <summary>
        /// Singleton view model shared with the rest of the app; the constructor registers this
        /// window and its search box on it, and the window borrows its progress bar manager.
        /// </summary>
        private readonly ViewModels.RSPManagementViewModel rspManagementViewModel;

        /// <summary>
        /// Bound to ApplicationCommands.Help, so the Help command gesture follows the same path as
        /// the Help menu item.
        /// </summary>
        private ExecutedRoutedEventHandler helpEventHandler;

        #endregion Instances

        #region SearchDependencyProperty

        /// <summary>
        /// The search box's DataContext is this window, so its text reaches the handlers through
        /// this property; the default is an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
           DependencyProperty.Register("SearchText", typeof(string),
           typeof(RSPManagementForm), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Grid of the current tab, set in mainTabControl_SelectionChanged and passed to the
        /// highlight handlers; it stays null until a tab has been selected.
        /// </summary>
        private DataGrid searchDependencyObject;

        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }

        #endregion SearchDependencyProperty

        #region Delegate

        /// <summary>
        /// Matches the FilterCurrentTaskListBySearchText methods of the tab view models; tab
        /// changes move the subscription to the tab being shown.
        /// </summary>
        public delegate void RefreshSearchResultHandler(string searchText);

        public event RefreshSearchResultHandler OnResultChanged;

        /// <summary>
        /// Matches the DoSearch highlight methods, which get the current grid together with the
        /// search text.
        /// </summary>
        public delegate void HighLightResultHandler(DependencyObject SearchDependencyObject, string searchText);

        public event HighLightResultHandler OnHighLightChanged;

        #endregion Delegate

        /// <summary>
        /// Must run InitializeComponent first, because the lines after it read the named controls
        /// it creates.
        /// </summary>
        public RSPManagementForm()
        {
            InitializeComponent();

            helpEventHandler += ExecuteHelpCommand;
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, helpEventHandler));

            // Each grid is handed to its view model, so the tab switch code can later read it back
            // as searchDependencyObject.
            rspManagementViewModel = ViewModels.RSPManagementViewModel.Instance;
            rspManagementViewModel.CurrentMainConsole = this;
            rspManagementViewModel.SearchTextBox = searchBox;
            RSPTasksViewModel.Instance.DataGrid = taskGrid;
            RSPCustomersViewModel.Instance.DataGrid = customerGrid;
            RSPSimpleTasksViewModel.Instance.DataGrid = simpleTaskGrid;

            searchBox.DataContext = this;
            // Return fires filter, then highlight, with a one-second Thread.Sleep between them on
            // the thread handling the key press.
            searchBox.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    OnResultChanged(this.SearchText);
                    Thread.Sleep(1000);
                    OnHighLightChanged(searchDependencyObject, this.SearchText);
                }
            };
        }

        /// <summary>
        /// The refresh runs only if the window is already loaded. The config menu is hidden for
        /// every role except exactly "Admin", and for that role too unless the app was started in
        /// administrator mode ("-a").
        /// </summary>
        public void onLoadData()
        {
            if (IsLoaded)
            {
                Form_Loaded();
            }
            // Grid contents load whether or not the window is loaded yet.
            RSPTasksViewModel.Instance.InitializeContent();
            RSPCustomersViewModel.Instance.InitializeContent();

            var studioUserManager = new StudioUserManager();
            var userRole = studioUserManager.GetLoginUserRole();

            // Example: role "Admin" without the administrator start gives false || true, so the
            // config menu collapses; only "Admin" plus the administrator start leaves it as it is.
            if (userRole != "Admin" || !App.StartAsAdministrator)
            {
                ViewModels.RSPManagementViewModel.Instance.ConfigVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Progress bars requested by background work such as Form_Loaded appear in the template's
        /// mainProgressBarPanel; if the template lacks that panel, the as-cast yields null and that
        /// null is passed on.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ItemsControl progressBarPanel = this.Template.FindName("mainProgressBarPanel", this) as ItemsControl;
            this.rspManagementViewModel.ProgressBarManager.SetProgressPanel(progressBarPanel);
        }

        /// <summary>
        /// Passes nulls because MenuItem_Click_Help does not read its arguments.
        /// </summary>
        private void ExecuteHelpCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem_Click_Help(null,null);
        }

        /// <summary>
        /// Runs the WebDAV SAP task refresh on a new thread so the window keeps responding. The
        /// RefreshingSAPTasksFromWebDAV flag is set before the refresh and cleared in finally, so
        /// it drops even when the refresh throws; failures are only logged.
        /// </summary>
        private void Form_Loaded()
        {
            new Thread(() =>
            {
                try
                {
                    ViewModels.SAPTasksViewModel.Instance.RefreshingSAPTasksFromWebDAV = true;
                    // The progress bar is disposed when the using block ends, whether or not the
                    // refresh succeeds.
                    using (var pb = rspManagementViewModel.ProgressBarManager.RequestProgressBar())
                    {
                        TaskManagementUtility.RefreshSAPTasksFromWebDAV(pb);
                    }
                }
                catch (Exception exception)
                {
                    LogManager.Logger.Error("Refresh SAP tasks from WebDAV failed.", exception);
                }
                finally
                {
                    ViewModels.SAPTasksViewModel.Instance.RefreshingSAPTasksFromWebDAV = false;
                    // The requery is raised on the UI dispatcher, so command CanExecute states are
                    // checked again once the refresh flag is cleared.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    }));
                }
            }).Start();
        }

        /// <summary>
        /// Reloads the XAML into this same instance. It captures the selected tab, width and height
        /// first and restores them afterwards, and keeps the window collapsed while it reloads.
        /// </summary>
        public override void Reload()
        {
            int selectIndex = mainTabControl.SelectedIndex;
            double width = this.Width;
            double height = this.Height;

            // Names registered by the previous load are removed first; registering a name that is
            // already in the name scope throws, and LoadComponent registers these names again.
            this.UnregisterName("mainTabControl");
            this.UnregisterName("taskMng");
            this.UnregisterName("sapTaskMng");
            this.UnregisterName("customerMng");
            this.UnregisterName("simpleTaskMng");
            this.UnregisterName("search");
            this.UnregisterName("searchBox");
            this.UnregisterName("search_clearButton");
            this.UnregisterName("search_searchButton");
            this.UnregisterName("iconX");

            this.Visibility = System.Windows.Visibility.Collapsed;
            // The pack URI points at the views folder of the RSPStudio assembly.
            Application.LoadComponent(this, new Uri(@"/RSPStudio;component/views/RSPManagementForm.xaml", UriKind.Relative));
            this.Width = width;
            this.Height = height;

            // InitializeComponent runs again after LoadComponent, so the named fields get the
            // fresh controls.
            InitializeComponent();
            base.Reload();
            this.Visibility = System.Windows.Visibility.Visible;
            mainTabControl.SelectedIndex = selectIndex;
        }

        #region Menu

        private void MenuItem_Click_About(object sender, RoutedEventArgs e)
        {
            var aboutForm = new Views.RSPForm.RSPAboutForm();
            aboutForm.Owner = this;
            aboutForm.ShowDialog();
        }

        private void MenuItem_Click_Help(object sender, RoutedEventArgs e)
        {
            BELTARIA.Agent.Common.Utilities.LinkUtility.OpenHelpURL();
        }

        /// <summary>
        /// The clicked menu item's Tag picks the configuration page; Convert.ToInt32 turns a null
        /// Tag into 0 and throws on non-numeric text.
        /// </summary>
        private void MenuItem_Click_Configuration(object sender, RoutedEventArgs e)
        {
            ConfigurationViewModel.Instance.SelectedConfigIndex = Convert.ToInt32(((MenuItem)sender).Tag);

            RSPConfigurationForm _ConfigurationForm = new RSPConfigurationForm();
            _ConfigurationForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _ConfigurationForm.Owner = this;
            _ConfigurationForm.ShowDialog();
        }

        /// <summary>
        /// If the WebDAV check fails, one repair is tried; the error shows and the method stops
        /// only when that repair also fails. Republishing then needs a Yes answer.
        /// </summary>
        private void RepublicTaskMenu_Click(object sender, RoutedEventArgs e)
        {
            var webdav = RSPStudioController.Current.GetWebDAV();
            if (!WebDavUtility.CheckRSPWebDAV(webdav))
            {
                if(!WebDavUtility.RepairRSPWebDAV(webdav))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.MESSAGE_WEBDAV_NOT_CONFIGURED);
                    return;
                }
            }

            if (BELTARIAMessageBox.ShowQuestion(GeneralResources.MESSAGE_REPUBLISH) == WPFMessageBoxResult.Yes)
            {
                if (RSPStudioController.Current.RePublicTasks(webdav))
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.MESSAGE_REPUBLISH_SUCCESS);
                }
                else
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.MESSAGE_REPUBLISH_Failed);
                }
            }
        }

        /// <summary>
        /// Imports a customized solution package. The user picks a .rsp file and enters its
        /// password, and the package is unzipped. The task is loaded, its stylesheets and, for
        /// SpecificHealthCheck, a key file are read from the unzip folder, then the task is
        /// released and the tasks grid is refreshed. Any exception in the outer try is logged and
        /// reported as a release failure.
        /// </summary>
        private void MenuItem_Click_ReleaseCustomerSolution(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.DefaultExt = "rsp";
            dialog.Filter = GeneralResources.MessageBox_SaveRSPFileType;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (File.Exists(dialog.FileName))
                {
                    try
                    {
                        var zip = new BELTARIA.Agent.Common.Utilities.ZipWrapper();
                        var dlg = new CustomizedSolutionPasswordForm();
                        dlg.ShowDialog();
                        string password = dlg.ZiPPassword;
                        string filename;
                        string tempFolder;
                        // A null password and a failed unzip take the same path: both are logged
                        // as a wrong password, and the method returns without any message box.
                        if (password != null)
                        {
                            if (zip.UnZipCustomizedSolutionPackage(dialog.FileName, password, out filename))
                            {
                                // tempFolder is the folder holding the unzipped task file;
                                // stylesheet URIs and the key file are resolved against it.
                                tempFolder = Path.GetDirectoryName(filename);
                            }
                            else
                            {
                                LogManager.Logger.Error("Parse customized solution package failed due to wrong password. File: {0}", dialog.FileName);
                                return;
                            }
                        }
                        else
                        {
                            LogManager.Logger.Error("Parse customized solution package failed due to wrong password. File: {0}", dialog.FileName);
                            return;
                        }
                        // CreateTask runs on the shared TaskHelper singleton before LoadTask fills
                        // it; a load error shows its own message and stops the import.
                        TaskHelper.Instance.CreateTask();
                        try
                        {
                            TaskHelper.Instance.LoadTask(filename);
                        }
                        catch (Exception exception)
                        {
                            BELTARIAMessageBox.ShowError(exception.Message);
                            return;
                        }

                        // A task whose Guid already exists is overwritten unless the user answers
                        // No.
                        if (Task.TaskExist(TaskHelper.Instance.Task.Guid))
                        {
                            if (BELTARIAMessageBox.ShowQuestion(GeneralResources.Studio_ImportTask_SameTask) == WPFMessageBoxResult.No)
                            {
                                return;
                            }
                        }
                        // Maps each stylesheet URI to its text for ReleaseTask; Add throws on a
                        // duplicate URI, and that exception lands in the outer catch.
                        Dictionary<string, string> stylesheetDictionary = new Dictionary<string, string>();

                        foreach (var stylesheet in TaskHelper.Instance.Task.Stylesheets)
                        {
                            string templateFileName = Path.Combine(tempFolder, stylesheet.URI);
                            // One missing stylesheet stops the whole import before anything is
                            // released.
                            if (!File.Exists(templateFileName))
                            {
                                BELTARIAMessageBox.ShowError(string.Format(GeneralResources.Studio_StyleSheet_NotExist, templateFileName));
                                return;
                            }

                            StreamReader reader = File.OpenText(templateFileName);
                            string stylesheetContent = reader.ReadToEnd();
                            reader.Close();

                            stylesheetDictionary.Add(stylesheet.URI, stylesheetContent);
                        }
                        // Cleared first so that a key from an earlier import on the singleton does
                        // not stay on a task that has none.
                        TaskHelper.Instance.SecurityKey = "";
                        if (TaskHelper.Instance.Task.Category == TaskCategory.SpecificHealthCheck)
                        {
                            // The key file sits next to the task file and shares its base name;
                            // for example tmp/Foo.xml gives tmp/Foo.key.
                            string keyFileName = Path.Combine(tempFolder, string.Format("{0}.key", Path.GetFileNameWithoutExtension(filename)));
                            if (File.Exists(keyFileName))
                            {
                                string securityKey = string.Empty;

                                using (FileStream keyFile = new FileStream(keyFileName, FileMode.Open))
                                {
                                    StreamReader reader = new StreamReader(keyFile);
                                    securityKey = reader.ReadToEnd();
                                    reader.Close();

                                    // Trimmed before the check, so a trailing newline in the file
                                    // does not count toward the 32-character length.
                                    securityKey = securityKey.Trim();
                                    TaskHelper.Instance.SecurityKey = securityKey;
                                }

                                // After trimming, exactly 32 characters are required; an empty
                                // file also fails here.
                                if (string.IsNullOrEmpty(securityKey) || securityKey.Length != 32)
                                {
                                    BELTARIAMessageBox.ShowError(GeneralResources.Studio_Main_InvalidKeyFile);
                                    return;
                                }

                                //检查密钥
                                foreach (var step in TaskHelper.Instance.Steps)
                                {
                                    // Only CurInformationStep steps are decrypted, and only after
                                    // SecurityKey has been set on TaskHelper above.
                                    if (step.TechType == "CurInformationStep")
                                    {
                                        BELTARIA.Studio.TaskForm.Instance.DecryptCurInformationStep(step);
                                    }
                                }
                            }
                            else
                            {
                                // A SpecificHealthCheck task without its key file is refused.
                                BELTARIAMessageBox.ShowError(GeneralResources.Studio_ImportTask_NoKeyFile);
                                return;
                            }
                        }
                        // The XML is read only now, after any step decryption above.
                        string xml = TaskHelper.Instance.XMLDocument.InnerXml;
                        TaskManagementUtility.ReleaseTask(
                          TaskHelper.Instance.Task.Guid,
                          xml,
                          stylesheetDictionary,
                          true,
                          true,
                          false);
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Studio_ReleaseCS_Success);
                        // Reloads the tasks grid and clears the search text after the release
                        // succeeds.
                        RSPTasksViewModel.Instance.InitializeContent();
                        RSPManagementViewModel.Instance.ClearSearchText();

                    }
                    catch (Exception exception)
                    {
                        LogManager.Logger.Error("Release Customization solution failed.", exception);
                        BELTARIAMessageBox.ShowError(GeneralResources.Studio_ReleaseCS_Fail);
                    }
                }
            }
        }

        #endregion Menu

        #region MainWindow EventHandler

        /// <summary>
        /// With ManualSize set, the saved resolution is applied again only when the primary screen
        /// size differs from the stored one. For example, a saved 1920x1080 on a 1920x1080 screen
        /// applies nothing. Without ManualSize, ApplyResolution() runs with no arguments.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Properties.Settings.Default.ManualSize)
            {
                if (SystemParameters.PrimaryScreenWidth != Properties.Settings.Default.LastScreenWidth ||
                    SystemParameters.PrimaryScreenHeight != Properties.Settings.Default.LastScreenHeight)
                    ApplyResolution(Properties.Settings.Default.LastScreenWidth, Properties.Settings.Default.LastScreenHeight);
            }
            else
                ApplyResolution();
        }

        /// <summary>
        /// For the tab being left, clears the search text and detaches its filter and highlight
        /// handlers. For the tab being shown, points searchDependencyObject at its grid and
        /// attaches its handlers. The simple-task and customer tabs attach
        /// RSPTasksViewModel.DoSearch for highlighting, as the task tab does.
        /// </summary>
        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Contains(simpleTaskMng))
            {
                this.SearchText = string.Empty;
                OnResultChanged -= RSPSimpleTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged -= ViewModels.RSPTasksViewModel.Instance.DoSearch;
            }
            else if (e.RemovedItems.Contains(taskMng))
            {
                this.SearchText = string.Empty;
                OnResultChanged -= RSPTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged -= ViewModels.RSPTasksViewModel.Instance.DoSearch;
            }
            else if (e.RemovedItems.Contains(customerMng))
            {
                this.SearchText = string.Empty;
                OnResultChanged -= RSPCustomersViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged -= ViewModels.RSPTasksViewModel.Instance.DoSearch;
            }
            else if (e.RemovedItems.Contains(sapTaskMng))
            {
                this.SearchText = string.Empty;
                OnResultChanged -= SAPTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged -= SAPTasksViewModel.Instance.DoSearch;
            }
            if (e.AddedItems.Contains(simpleTaskMng))
            {
                searchDependencyObject = RSPSimpleTasksViewModel.Instance.DataGrid;
                OnResultChanged += RSPSimpleTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged += ViewModels.RSPTasksViewModel.Instance.DoSearch;
                // Only the simple-task tab notifies the results view model and reloads its content
                // each time it is selected.
                ViewModels.RSPResultsViewModel.Instance.OnTabSelectedChanged();
                BELTARIA.TaskManagement.ViewModels.RSPSimpleTasksViewModel.Instance.InitializeContent();
            }
            else if (e.AddedItems.Contains(customerMng))
            {
                searchDependencyObject = RSPCustomersViewModel.Instance.DataGrid;
                OnResultChanged += RSPCustomersViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged += ViewModels.RSPTasksViewModel.Instance.DoSearch;
            }
            else if (e.AddedItems.Contains(taskMng))
            {
                searchDependencyObject = RSPTasksViewModel.Instance.DataGrid;
                OnResultChanged += RSPTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged += ViewModels.RSPTasksViewModel.Instance.DoSearch;
            }
            else if (e.AddedItems.Contains(sapTaskMng))
            {
                searchDependencyObject = SAPTasksViewModel.Instance.DataGrid;
                OnResultChanged += SAPTasksViewModel.Instance.FilterCurrentTaskListBySearchText;
                OnHighLightChanged += SAPTasksViewModel.Instance.DoSearch;
            }
        }

        #endregion MainWindow EventHandler

        #region Search

        /// <summary>
        /// The search button swaps to the clear button only when there is text; filter and
        /// highlight run either way.
        /// </summary>
        private void Button_Click_SearchButton(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                search_searchButton.Visibility = Visibility.Collapsed;
                search_clearButton.Visibility = Visibility.Visible;
            }

            OnResultChanged(this.SearchText);
            OnHighLightChanged(searchDependencyObject, this.SearchText);
        }

        /// <summary>
        /// Empties the text, restores the search button, and fires both events with the empty
        /// string.
        /// </summary>
        private void Button_Click_ClearButton(object sender, RoutedEventArgs e)
        {
            this.SearchText = string.Empty;
            search_searchButton.Visibility = Visibility.Visible;
            search_clearButton.Visibility = Visibility.Collapsed;

            OnResultChanged(this.SearchText);
            OnHighLightChanged(searchDependencyObject, this.SearchText);
        }

        /// <summary>
        /// Runs on every text change, so filtering follows the typing; the two buttons follow
        /// whether any text is present.
        /// </summary>
        private void searchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                search_searchButton.Visibility = Visibility.Collapsed;
                search_clearButton.Visibility = Visibility.Visible;
            }
            else
            {
                search_searchButton.Visibility = Visibility.Visible;
                search_clearButton.Visibility = Visibility.Collapsed;
            }

            OnResultChanged(this.SearchText);
            OnHighLightChanged(searchDependencyObject, this.SearchText);

            // After filtering, a grid that has rows but no selection gets its first row selected.
            if (searchDependencyObject.Items.Count > 0 && searchDependencyObject.SelectedIndex < 0)
            {
                searchDependencyObject.SelectedIndex = 0;
            }
        }

        #endregion Search

        // The customer window adds a customer, or edits the selected one.
        private void Button_Click_Customer(object sender, RoutedEventArgs e)
        {
            // The edit button passes the selected customer; the add button, or any other sender,
            // passes null.
            Customer customer = sender == customerEditButton ? customerGrid.SelectedItem as Customer : null;
            // Add opens the form with null and true; edit with no selected customer opens nothing.
            // The grid reloads only when the dialog returns true.
            if ((customer != null || sender == customerAddButton) && new RSPCustomerForm(customer, customer == null) { Owner = this }.ShowDialog() == true)
                RSPCustomersViewModel.Instance.InitializeContent();
        }
    }
}
