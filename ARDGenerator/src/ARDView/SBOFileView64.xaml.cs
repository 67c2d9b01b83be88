/*
 * Code-behind for a user control that picks the 64-bit add-on executable and shows the files
 * around it as a checkable tree. Load and the browse button both set FilePath first, because
 * currentDir, and so the tree root, is derived from it. RecordAllSelectTree fills selectTree with
 * full paths from the installation tags, and InitTree then checks the matching tree items,
 * consuming each path as it is matched. In command mode with no installation files,
 * LoadTreeWithNofile builds a tree in which each file not excluded by extension is forced on. The
 * checkbox and text handlers only set IsFileSelectionChanged and move a single highlight between
 * item panels.
 */
using ARDGenerator.ARDTemplate;
using ARDGenerator.ARDViewModel;
using ARDGenerator.FormWindow;
using ARDGenerator.Globalization;
using ARDGenerator.Tools;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// SBOFileView64.xaml 的交互逻辑
    /// </summary>
    public partial class SBOFileView64 : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Add-on whose X64Config holds the executable path and installation file list; assigned by
        /// Load and read by nearly every member.
        /// </summary>
        AddonTag addon;
        /// <summary>
        /// Full paths of files already listed in the installation tags; InitTree removes each path
        /// when it checks the matching item.
        /// </summary>
        HashSet<string> selectTree = new System.Collections.Generic.HashSet<string>();
        /// <summary>
        /// Set to true on every reload, browse, select-all or item click; nothing in this control
        /// sets it back to false.
        /// </summary>
        public bool IsFileSelectionChanged = false;

        public SBOFileView64()
        {
            InitializeComponent();
        }

        /// <summary>
        /// get currrent path based on DependencyFile
        /// </summary>
        public string currentDir
        {
            get
            {
                // With no executable path there is no directory either, so the empty or null value
                // is returned as is.
                if (FilePath == string.Empty || FilePath == null)
                {
                    return FilePath;
                }
                else
                {
                    FileInfo fileinfo = new FileInfo(FilePath);
                    // A bare file name with no directory part is first looked up under the ARD
                    // file folder's x64 subfolder, e.g. "A.exe" is tried as
                    // ardFilePath\StrFileX64\A.exe.
                    if (Path.GetDirectoryName(FilePath) == "")
                    {
                        string string_format_consider_ards_dir = Path.Combine(MainWindow.ardFilePath, AppMain.StrFileX64, FilePath);

                        if (File.Exists(string_format_consider_ards_dir))
                        {
                            return Path.GetDirectoryName(string_format_consider_ards_dir);
                        }

                    }
                    // Otherwise the directory comes from FileInfo, which resolves a bare name
                    // against the process working directory.
                    return fileinfo.DirectoryName;

                }

            }

        }

        /// <summary>
        /// property container
        /// </summary>
        public string FilePath
        {
            get
            {
                // Returns an empty string instead of throwing while no add-on or x64 configuration
                // has been loaded.
                if (addon == null)
                {
                    return string.Empty;
                }

                if (addon.X64Config == null)
                {
                    return string.Empty;
                }

                return addon.X64Config.AddonExe;
            }
            set
            {
                // The setter writes straight into the add-on's configuration, so it needs addon
                // and X64Config to be set already.
                if (value != addon.X64Config.AddonExe)
                {
                    addon.X64Config.AddonExe = value;
                }

                // PropertyChanged is raised even when the value did not change, so bindings
                // refresh on every assignment.
                OnPropertyChanged("FilePath");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Binds the control to an add-on; the tree is rebuilt only when forceLoad is true,
        /// otherwise just the add-on and an optional preset path are taken over.
        /// </summary>
        public void Load(AddonTag add, bool forceLoad)
        {
            addon = add;

            // A non-empty FileFolderX64 overrides the executable path before any reload.
            if (!string.IsNullOrEmpty(AppMain.FileFolderX64))
            {
                //ForRuleTestOnly
                FilePath = AppMain.FileFolderX64;
            }

            // The reset below runs before the null checks, so the text box and tree are cleared
            // even if the add-on turns out to be invalid.
            if (forceLoad)
            {

                _filePath.Text = "";
                IsFileSelectionChanged = true;
                treeView.Items.Clear();
                // Clear checks the X86Config chain and, when its file list is not empty, asks the
                // tag builder to delete the 64-bit tags.
                Clear();

                if (addon == null)
                {
                    throw new ArgumentNullException("AddonTag is null");
                }

                if (addon.X64Config == null)
                {
                    throw new ArgumentNullException("X64Congif is null");
                }

                // With no executable configured the control is left reset and empty.
                if ((addon.X64Config.AddonExe ?? "") == string.Empty)
                {
                    return;
                }

                // When currentFolder is set, the executable is expected in its X64Client
                // subfolder; when it is empty, the folder derived from the current path is used.
                string filepath = MainWindow.currentFolder == string.Empty ? currentDir : Path.Combine(MainWindow.currentFolder, "X64Client");
                // Only the executable's file name is kept and joined to the chosen folder, e.g.
                // "X\A.exe" with folder "C:\p\X64Client" becomes "C:\p\X64Client\A.exe".
                FilePath = Path.Combine(filepath, Path.GetFileName(addon.X64Config.AddonExe));
                try
                {

                    // In command mode with an empty installation list, every eligible file is
                    // forced on instead of restoring earlier selections.
                    if (add.X64Config.Installation.Files.Length == 0 && AppMain.isOnCommandMode)
                    {
                        select_all.IsChecked = false;

                        LoadTreeWithNofile(FilePath);
                    }
                    else
                    {
                        // Select-all is cleared in command-driven runs, so InitTree does not mark
                        // every node checked.
                        if (AppMain.GUIonCommand || AppMain.isOnCommandMode)
                        {
                            select_all.IsChecked = false;
                        }
                        LoadTree(FilePath);

                    }

                }
                catch (Exception)
                {
                    // Any failure while reading folders or building the tree hides the tree
                    // instead of propagating.
                    treeView.Visibility = Visibility.Hidden;
                }
            }


        }

        /// <summary>
        /// Load the tree in the treeview 
        /// </summary>
        /// <param name="Path"></param>
        private void LoadTree(string Path)
        {
            // Selections must be recorded before the tree is built, because InitTree checks items
            // against selectTree.
            RecordAllSelectTree();

            treeView.Items.Clear();

            CustomTreeViewItem dir = new CustomTreeViewItem();
            dir.FileName = "";
            dir.Visibility = Visibility.Collapsed;
            dir.IsEnabled = false;

            // The root is a hidden, disabled placeholder; only its children become top-level tree
            // items.
            CustomTreeViewItem root = InitTree(dir, currentDir);
            // Initialize is called only once the whole hierarchy is built.
            root.Initialize();

            foreach (CustomTreeViewItem item in root.Children)
            {
                treeView.Items.Add(item);
            }

            treeView.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Turns the installation file names into full paths in selectTree, throwing if any level
        /// of the x64 configuration is missing.
        /// </summary>
        private void RecordAllSelectTree()
        {
            if (addon == null)
            {
                throw new ArgumentNullException("AddonTag is null");
            }

            if (addon.X64Config == null)
            {
                throw new ArgumentNullException("X64Congif is null");
            }

            if (addon.X64Config.Installation == null)
            {
                throw new ArgumentNullException("Installation Tag is null");
            }

            if (addon.X64Config.Installation.Files == null)
            {
                throw new ArgumentNullException("Installation File Tag is null");
            }

            // Returns before Clear, so paths left in selectTree from an earlier call stay in the
            // set.
            if (addon.X64Config.Installation.Files.Length == 0)
            {
                return;
            }

            selectTree.Clear();

            // Tag file names are joined to currentFolder when it is set, otherwise to currentDir,
            // giving full paths comparable with Directory.GetFiles results.
            string filepath = MainWindow.currentFolder == string.Empty ? currentDir : MainWindow.currentFolder;
            foreach (DeploymentFileTag tag in addon.X64Config.Installation.Files)
            {
                selectTree.Add(Path.Combine(filepath, tag.FileName));
            }
        }

        private void Clear()
        {
            if (addon == null)
            {
                throw new ArgumentNullException("AddonTag is null");
            }

            if (addon.X86Config == null)
            {
                throw new ArgumentNullException("X86Congif is null");
            }

            if (addon.X86Config.Installation == null)
            {
                throw new ArgumentNullException("Installation Tag is null");
            }

            if (addon.X86Config.Installation.Files == null)
            {
                throw new ArgumentNullException("Installation File Tag is null");
            }

            if (addon.X86Config.Installation.Files.Length == 0)
            {
                return;
            }

            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).Delete64Bit();
        }

        /// <summary>
        /// choose the exe in explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Lets the user pick a new executable, then rebuilds the tree and recreates the x64
            // install and uninstall file tags for it.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = ARDGenerator.Globalization.ResourceEN.ARDCODE_EXE_FILTER;

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    // FilePath is set first so that currentDir, and so the tree root, points at
                    // the chosen file's folder.
                    FilePath = dlg.FileName;
                    IsFileSelectionChanged = true;
                    treeView.Items.Clear();
                    Clear();
                    LoadTree(dlg.FileName);

                    DeploymentFileTag files = null, files_uninstal = null;
                    // Both new tags are named after the chosen file without its directory.
                    files = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX64InstallFiles();
                    files_uninstal = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX64UnInstallFiles();


                    files.FileName = dlg.SafeFileName;
                    files_uninstal.FileName = dlg.SafeFileName;

                    TagBuilderService.UpdateTags();
                    // Emptying currentFolder makes later loads and recordings use the folder
                    // derived from FilePath.
                    MainWindow.currentFolder = "";
                }
                catch (Exception e1)
                {
                    // Any error in the rebuild or tag update is shown to the user and logged with
                    // the exception message.
                    ARDMessageBox.ShowError(ResourceEN.ERROR_IMPORT_NODATA);

                    LogInfo.WriteLogInfo(ResourceEN.LOGINFO_INPORTERROR + e1.Message);
                }
            }

        }

        /// <summary>
        /// If the direcoty has been selected, the CheckBox will be set up to show the status
        /// </summary>
        /// <param name="t"></param>
        /// <param name="DirPath"></param>
        /// <returns></returns>
        private CustomTreeViewItem InitTree(CustomTreeViewItem t, string DirPath)
        {
            // collect all the files after ards file dir
            foreach (string item in Directory.GetFiles(DirPath))
            {
                FileInfo fileinfo = new FileInfo(item);
                {
                    CustomTreeViewItem fileItem = new CustomTreeViewItem();
                    // Items are named relative to currentDir, e.g. root "C:\p" and file
                    // "C:\p\sub\b.dll" give "sub\b.dll".
                    fileItem.FileName = Tools.GetReleativePath(currentDir, item);

                    // In command mode a recorded dll or exe is parsed as a PE file; only when the
                    // parser does not flag it as x86 is it locked in the checked state, otherwise
                    // a warning is logged and printed.
                    if (AppMain.isOnCommandMode)
                    {
                        if (fileinfo.Extension.ToLower() == ".dll" || fileinfo.Extension.ToLower() == ".exe")
                        {
                            if (selectTree.Contains(item))
                            {
                                PEparser PE = new PEparser();
                                PE.PEParser(item, false);
                                if (!PE.x86)
                                {
                                    //include those x64 files
                                    fileItem.IsEnabled = false;
                                    fileItem.IsChecked = true;
                                }
                                else
                                {
                                    LogInfo.WriteLogInfo("Warning:" + fileinfo.FullName + " in the directory is not x64 dll");
                                    Console.WriteLine("Warning:" + fileinfo.FullName + " in the directory is not x64 dll");
                                }

                            }
                        }
                    }


                    // The chosen executable itself is always checked and cannot be unchecked.
                    if (item.Equals(FilePath))
                    {
                        //A.exe must be selected, it not be show  
                        fileItem.IsEnabled = false;
                        fileItem.IsChecked = true;
                    }

                    if (selectTree.Contains(item))
                    {
                        fileItem.IsChecked = true;
                        // Each recorded path is removed once matched, so it checks at most one
                        // item.
                        selectTree.Remove(item);
                    }

                    t.Children.Add(fileItem);
                }
            }


            // Subfolders are walked recursively, and a folder is added only if it ends up with at
            // least one child, so empty branches never appear.
            foreach (string str in Directory.GetDirectories(DirPath))
            {
                CustomTreeViewItem dirItem = new CustomTreeViewItem();
                dirItem.FileName = Tools.GetReleativePath(currentDir, str);
                dirItem.Visibility = Visibility.Visible;

                CustomTreeViewItem t1 = InitTree(dirItem, str);

                if (t1.Children.Count != 0)
                {
                    t.Children.Add(t1);
                }
            }

            // With select-all checked, every node built here, including each folder node, is
            // marked checked.
            if (select_all.IsChecked == true)
            {
                t.IsChecked = true;
            }

            return t;
        }

        /// <summary>
        /// Builds the tree from currentDir like LoadTree but through InitTreeWithNofile, with a
        /// visible, enabled "Root" placeholder.
        /// </summary>
        private void LoadTreeWithNofile(string Path)
        {
            RecordAllSelectTree();

            treeView.Items.Clear();

            CustomTreeViewItem dir = new CustomTreeViewItem();
            dir.FileName = "Root";
            dir.Visibility = Visibility.Visible;
            dir.IsEnabled = true;

            CustomTreeViewItem root = InitTreeWithNofile(dir, currentDir);
            root.Initialize();

            foreach (CustomTreeViewItem item in root.Children)
            {
                treeView.Items.Add(item);
            }

            treeView.Visibility = Visibility.Visible;
        }

        private CustomTreeViewItem InitTreeWithNofile(CustomTreeViewItem t, string DirPath)
        {
            foreach (string item in Directory.GetFiles(DirPath))
            {
                FileInfo fileinfo = new FileInfo(item);
                // Files whose lower-cased extension appears in exfilelist are left out; when that
                // list is null nothing is excluded.
                if (AppMain.exfilelist == null || !AppMain.exfilelist.Contains(fileinfo.Extension.ToLower()))
                {
                    CustomTreeViewItem fileItem = new CustomTreeViewItem();
                    fileItem.IsEnabled = false;
                    fileItem.IsChecked = true;
                    t.Children.Add(fileItem);
                    fileItem.FileName = Tools.GetReleativePath(currentDir, item);
                    // Only the main executable is parsed; if the parser flags it as x86 a warning
                    // is logged and written to the console, but it stays in the tree.
                    if (item.Equals(FilePath))
                    {
                        PEparser PE = new PEparser();
                        PE.PEParser(item, false);
                        if (PE.x86)
                        {
                            LogInfo.WriteLogInfo("Warning:x64 executable file " + fileinfo.Name + " is not x64 platform");
                            Console.WriteLine("Warning:x64 executable file " + fileinfo.Name + " is not x64 platform");
                        }
                    }
                }

            }

            foreach (string str in Directory.GetDirectories(DirPath))
            {
                CustomTreeViewItem dirItem = new CustomTreeViewItem();
                dirItem.FileName = Tools.GetReleativePath(currentDir, str);
                dirItem.Visibility = Visibility.Visible;
                CustomTreeViewItem t1 = InitTreeWithNofile(dirItem, str);

                // As in InitTree, subfolders without any included file are dropped.
                if (t1.Children.Count != 0)
                {
                    t.Children.Add(t1);
                }
            }

            return t;
        }


        /// <summary>
        /// Select the corresponding item's child's check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void select_check(object sender, RoutedEventArgs e)
        {
            // Top-level items are gathered under a temporary container so they can be walked as
            // one list.
            CustomTreeViewItem fileList = new CustomTreeViewItem();

            foreach (var item in treeView.Items)
            {
                fileList.Children.Add((CustomTreeViewItem)item);
            }

            foreach (var item in fileList.Children)
            {
                // Top-level names are relative to currentDir, so a root-level executable's item
                // name equals its bare file name and the executable is skipped here.
                if (item.FileName == Path.GetFileName(FilePath))
                {
                    //A.exe must be selected, it not be show in file list
                    continue;
                }
                // Only top-level items are set here; whatever happens to their children is left to
                // CustomTreeViewItem.
                item.IsChecked = select_all.IsChecked;
            }

            IsFileSelectionChanged = true;
        }

        /// <summary>
        /// Check the item's checked
        /// </summary>
        /// <param name="item">the item</param>
        /// <param name="isChecked">checked state</param>
        private void CheckCheckBox(CheckBox item, bool? isChecked)
        {
            // The item and state are not used; any checkbox change only flags the selection as
            // changed.
            IsFileSelectionChanged = true;
        }

        /// <summary>
        /// checkbox button action realize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox item = (CheckBox)sender;
            CheckCheckBox(item, item.IsChecked);
            // Assumes each checkbox sits directly inside a StackPanel, which is then highlighted.
            StackPanel itemPanel = (StackPanel)item.Parent;
            UpdateColor(itemPanel);
        }

        /// <summary>
        /// The one panel currently highlighted, so the previous highlight can be cleared before a
        /// new one is set.
        /// </summary>
        StackPanel previousTextBlock;
        internal void UpdateColor(StackPanel panel)
        {
            if (previousTextBlock != null)
            {
                previousTextBlock.Background = null;
            }
            previousTextBlock = panel;

            BrushConverter brushConverter = new BrushConverter();
            // A fixed colour string is parsed into a new brush on every call.
            Brush customBackgroundBrush = (Brush)brushConverter.ConvertFromString("#FCDD82");
            panel.Background = customBackgroundBrush;
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock text = (TextBlock)sender;
            StackPanel itemPanel = (StackPanel)text.Parent;
            UpdateColor(itemPanel);

            // Assumes the checkbox is the panel's first visual child.
            CheckBox item = (CheckBox)VisualTreeHelper.GetChild(itemPanel, 0);
            // Toggles the checkbox, treating a null state as unchecked, so null becomes true.
            item.IsChecked = item.IsChecked == true ? false : true;
            CheckCheckBox(item, item.IsChecked);
        }
    }
}
