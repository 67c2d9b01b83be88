/*
 * A WPF control that lets the user choose an add-on's x86 executable and pick, in a checkbox tree
 * of that executable's folder, which files to include. Load or the Browse button writes the
 * executable path into the shared AddonTag's X86Config. Clear then removes the tag's 32-bit
 * entries through AddonTagBuilder, and the tree is rebuilt from currentDir. The normal tree
 * pre-checks files listed in Installation.Files, which RecordAllSelectTree copies into selectTree
 * before each rebuild. In command mode with no listed files, every file not excluded by extension
 * is checked and locked instead. Each load, browse and checkbox change sets IsFileSelectionChanged
 * to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using Microsoft.Win32;
using ARDGenerator.ARDViewModel;
using ARDGenerator.ARDTemplate;
using ARDGenerator.Globalization;
using ARDGenerator.Tools;

using ARDGenerator.FormWindow;
using System.Windows.Media;
using Ionic.Zip;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// SBOFileView.xaml 的交互逻辑
    /// </summary>
    public partial class SBOFileView : UserControl, INotifyPropertyChanged
    {
        // X86File checkbox all default check bool
        public bool IsFileSelectionChanged = false;
        //HashSetFilePath
        HashSet<string> selectTree = new HashSet<string>();

        /// <summary>
        /// The tag given to Load; FilePath and all tree building read its X86Config, so until Load
        /// runs FilePath reads as empty.
        /// </summary>
        private AddonTag addon;
        public SBOFileView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty FilePath is returned as it is. A bare name such as "Addon.exe" is first
        /// looked up under MainWindow.ardFilePath plus AppMain.StrFileX86, and that folder is used
        /// if the file exists there. Otherwise FileInfo resolves the path, so a bare name falls
        /// back to the process working directory.
        /// </summary>
        public string currentDir
        {
            get
            {
                if (FilePath == string.Empty || FilePath == null)
                    return FilePath;
                FileInfo fe = new FileInfo(FilePath);
                if (Path.GetDirectoryName(FilePath) == "")
                {
                    String path = Path.Combine(MainWindow.ardFilePath, AppMain.StrFileX86, FilePath);
                    if (File.Exists(path))
                        return Path.GetDirectoryName(path);
                }
                return fe.DirectoryName;
            }
        }

        /// <summary>
        /// Reads and writes addon.X86Config.AddonExe, and reads as empty when there is no tag or no
        /// X86Config. The setter raises PropertyChanged even when the value is unchanged.
        /// </summary>
        public string FilePath
        {
            get
            {
                if (addon == null)
                    return string.Empty;
                if (addon.X86Config == null)
                    return string.Empty;
                return addon.X86Config.AddonExe;

            }
            set
            {
                if (value != addon.X86Config.AddonExe)
                {
                    addon.X86Config.AddonExe = value;
                }
                OnPropertyChanged("FilePath");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <param name="forceLoad">
        /// 强制重新执行加载操作
        /// </param>
        public void Load(AddonTag add, bool forceLoad)
        {
            // A non-empty global x86 folder from AppMain.FileFolderX86 is written into FilePath
            // before anything else, even when forceLoad is false.
            addon = add;

            if (!(AppMain.FileFolderX86 == null || AppMain.FileFolderX86 == string.Empty))
                FilePath = AppMain.FileFolderX86;

            // Without forceLoad only the tag and FilePath change; the existing tree is left as it
            // is.
            if (forceLoad)
            {
                _filePath.Text = "";
                IsFileSelectionChanged = true;

                treeView.Items.Clear();
                // Clear deletes the tag's 32-bit entries, but only when installation files are
                // listed.
                Clear();
                if (addon == null)
                    throw new ArgumentNullException("AddonTag is null");

                if (addon.X86Config == null)
                    throw new ArgumentNullException("X86Congif is null");

                // A null or empty AddonExe ends the load with an empty tree.
                if ((addon.X86Config.AddonExe ?? "") == string.Empty)
                    return;

                #region 
                // Only the file name of AddonExe is kept and it is re-rooted. For example,
                // currentFolder "C:\pkg" and AddonExe "D:\old\Addon.exe" give
                // "C:\pkg\X86Client\Addon.exe". With no currentFolder, currentDir is used.
                string dir = MainWindow.currentFolder == string.Empty ? currentDir : Path.Combine(MainWindow.currentFolder, "X86Client");
                FilePath = Path.Combine(dir, Path.GetFileName(addon.X86Config.AddonExe));
                try
                {
                    // Command mode with no listed files takes the lock-everything path. Otherwise,
                    // in either command mode, select-all is unchecked so only listed files start
                    // checked.
                    if (add.X86Config.Installation.Files.Length == 0 && AppMain.isOnCommandMode)
                    {
                        select_all.IsChecked = false;
                        LoadTreeWithNofile(FilePath);
                    }
                    else
                    {
                        if (AppMain.GUIonCommand || AppMain.isOnCommandMode)
                        {
                            select_all.IsChecked = false;
                        }
                        LoadTree(FilePath);
                    }
                    treeView.Visibility = Visibility.Visible;
                }
                catch (System.Exception)
                {
                    treeView.Visibility = Visibility.Hidden;
                }
                #endregion
            }
        }

        //RootTreeView
        public void LoadTree(string Path)
        {
            // The listed files must be captured before the rebuild, because InitTree removes each
            // entry from selectTree as it matches it. The Path argument is not read; the tree
            // always comes from currentDir.
            RecordAllSelectTree();

            treeView.Items.Clear();

            // A hidden, disabled placeholder root collects the top-level items, and only its
            // children are placed in treeView.
            var tem = new CustomTreeViewItem();
            tem.FileName = "";
            tem.Visibility = Visibility.Collapsed;
            tem.IsEnabled = false;

            var reItem = InitTree(tem, currentDir);
            InitTree(reItem);

        }

        public void InitTree(CustomTreeViewItem reItem)
        {
            // Initialize runs on the filled root before its children are moved into treeView.
            reItem.Initialize();
            foreach(var item in reItem.Children)
            {
                treeView.Items.Add(item);
            }
            treeView.Visibility = Visibility.Visible;
        }
        //sboTreeView
        private void RecordAllSelectTree()
        {
            // Throws if any link from the tag to Files is null. With zero files it returns early
            // without clearing selectTree.
            if (addon == null)
                throw new ArgumentNullException("AddonTag is null");
            if (addon.X86Config == null)
                throw new ArgumentNullException("X86Congif is null");
            if (addon.X86Config.Installation == null)
                throw new ArgumentNullException("Installation Tag is null");
            if (addon.X86Config.Installation.Files == null)
                throw new ArgumentNullException("Installation File Tag is null");
            if (addon.X86Config.Installation.Files.Length == 0)
                return;
            // Entries become absolute paths, based on currentFolder or else currentDir, so they
            // can be compared with Directory.GetFiles results.
            selectTree.Clear();
            string dir = MainWindow.currentFolder == string.Empty ? currentDir : MainWindow.currentFolder;
            foreach (var file in addon.X86Config.Installation.Files)
            {
                selectTree.Add(Path.Combine(dir, file.FileName));
            }
        }
        //ARDTM_X32file
        private void Clear()
        {
            // Same null checks as RecordAllSelectTree; the 32-bit entries are deleted only when at
            // least one installation file is listed.
            if (addon == null)
                throw new ArgumentNullException("AddonTag is null");
            if (addon.X86Config == null)
                throw new ArgumentNullException("X86Congif is null");
            if (addon.X86Config.Installation == null)
                throw new ArgumentNullException("Installation Tag is null");
            if (addon.X86Config.Installation.Files == null)
                throw new ArgumentNullException("Installation File Tag is null");
            if (addon.X86Config.Installation.Files.Length == 0)
                return;
            var builder = TagBuilderService.GetBuilder<AddonTagBuilder>(addon);
            builder.Delete32Bit();
        }

        //Browse
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = ResourceEN.ARDCODE_EXE_FILTER;
            DeploymentFileTag filetag = null, filetag1 = null;
            if (dlg.ShowDialog() == true)
            {
                try
                {
                    // FilePath is set first so that currentDir points at the chosen executable's
                    // folder. The old entries are then deleted and the tree rebuilt before the new
                    // install and uninstall file tags are created.
                    FilePath = dlg.FileName;
                    IsFileSelectionChanged = true;
                    treeView.Items.Clear();
                    Clear();
                    LoadTree(dlg.FileName);

                    filetag = TagBuilderService.GetBuilder<AddonTagBuilder>(addon)
                        .CreateX86InstallFiles();
                    filetag1 = TagBuilderService.GetBuilder<AddonTagBuilder>(addon)
                        .CreateX86UnInstallFiles();


                    // SafeFileName is the name without a directory, so both tags hold a path
                    // relative to the folder.
                    filetag.FileName = dlg.SafeFileName;
                    filetag1.FileName = dlg.SafeFileName;

                    TagBuilderService.UpdateTags();
                    // Emptying currentFolder makes later loads and RecordAllSelectTree resolve
                    // paths through currentDir.
                    MainWindow.currentFolder = string.Empty;
                }
                #region 
                catch (System.Exception e1)
                {
                    ARDMessageBox.ShowError(ResourceEN.ERROR_IMPORT_NODATA);
                    LogInfo.WriteLogInfo(ResourceEN.LOGINFO_INPORTERROR + e1.Message);
                }
                #endregion
            }
        }

        //ToTreeNodeARGSDirPath
        private CustomTreeViewItem InitTree(CustomTreeViewItem t, String DirPath)
        {
            // Recursive: adds one item per file, named relative to currentDir, then one node per
            // subdirectory. A subdirectory is added only if it has at least one descendant file.
            foreach (string file in 
                Directory.GetFiles(DirPath))
            {
                var f = new FileInfo(file);
                var item = new CustomTreeViewItem();
                item.FileName = Tools.GetReleativePath(currentDir, file);

                // In command mode a listed DLL or EXE is locked as checked only when PEparser
                // reports x86. A non-x86 one gets a warning in the log and console, but the
                // selectTree check below still checks it.
                if (AppMain.isOnCommandMode)
                {
                    if (f.Extension.ToLower() == ".dll" || f.Extension.ToLower() == ".exe")
                    {

                        foreach (var path in selectTree)
                        {
                            if (file.Equals(path))
                            {
                                PEparser pe = new PEparser();
                                pe.PEParser(file, false);
                                if (pe.x86)
                                {
                                    item.IsEnabled = false;
                                    item.IsChecked = true;
                                }
                                else
                                {
                                    LogInfo.WriteLogInfo("Warning:" + f.FullName + " in the directory is not x86 dll");
                                    Console.WriteLine("Warning:" + f.FullName + " in the directory is not x86 dll");
                                }
                            }
                        }
                    }
                }

                //ExeTreeView
                if (file.Equals(FilePath))
                {
                    item.IsEnabled = false;
                    item.IsChecked = true;
                }

                // Matching uses exact string equality (case-sensitive), so a path that differs in
                // case or separators stays unchecked. A match is removed so each path is consumed
                // once.
                if (selectTree.Contains(file))
                {
                    item.IsChecked = true;
                    selectTree.Remove(file);
                    
                }

                t.Children.Add(item);
            }

            //TreeViewTreeView
            foreach (string subdir in Directory.GetDirectories(DirPath))
            {
                var item = new CustomTreeViewItem();
                item.FileName = Tools.GetReleativePath(currentDir, subdir);
                item.Visibility = Visibility.Visible;

                var items = InitTree(item, subdir);
                if (items.Children.Count != 0)
                    t.Children.Add(items);
            }
            //TreeView
            if (select_all.IsChecked == true)
            {
                t.IsChecked = true;
            }

            return t;
        }

        /// <summary>
        /// Unlike LoadTree, the root here is visible, enabled and named "Root", but still only its
        /// children go into treeView.
        /// </summary>
        private void LoadTreeWithNofile(string Path)
        {
            RecordAllSelectTree();

            treeView.Items.Clear();

            var tem = new CustomTreeViewItem();
            tem.FileName = "Root";
            tem.Visibility = Visibility.Visible;
            tem.IsEnabled = true;

            var reItem = InitTreeWithNofile(tem, currentDir);
            reItem.Initialize();
            foreach (var item in reItem.Children)
            {
                treeView.Items.Add(item);
            }
            treeView.Visibility = Visibility.Visible;
        }

        private CustomTreeViewItem InitTreeWithNofile(CustomTreeViewItem t, String DirPath)
        {
            foreach (string file in
                Directory.GetFiles(DirPath))
            {
                var f = new FileInfo(file);
                // Extensions in AppMain.exfilelist are skipped; they are compared lowercased with
                // the leading dot that FileInfo.Extension gives.
                if (AppMain.exfilelist != null && AppMain.exfilelist.Contains(f.Extension.ToLower()))
                {
                    continue;
                }
                var item = new CustomTreeViewItem();
                // Every kept file is checked and locked; the PE check below only logs a warning.
                item.IsEnabled = false;
                item.IsChecked = true;
                t.Children.Add(item);
                item.FileName = Tools.GetReleativePath(currentDir, file);

                if (f.Extension.ToLower() == ".dll" || f.Extension.ToLower() == ".exe")
                {
                    PEparser pe = new PEparser();
                    pe.PEParser(file,false);
                    if (!pe.x86)
                    {
                        LogInfo.WriteLogInfo("Warning:" + f.FullName + "  is not x86 dll");
                        Console.WriteLine("Warning:" + f.FullName + "  is not x86 dll");
                    }
                }
            }

            //TreeViewTreeView
            foreach (string subdir in Directory.GetDirectories(DirPath))
            {
                var item = new CustomTreeViewItem();
                item.FileName = Tools.GetReleativePath(currentDir, subdir);
                item.Visibility = Visibility.Visible;

                var items = InitTreeWithNofile(item, subdir);
                if (items.Children.Count != 0)
                    t.Children.Add(items);
            }

            return t;
        }

        /// <summary>
        /// Walks the visual tree depth-first and writes each descendant's type to the console.
        /// </summary>
        public void EnumVisual(Visual myVisual)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
            {
                Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
                Console.WriteLine(childVisual.GetType());
                EnumVisual(childVisual);
            }

        }

        private void select_check(object sender, RoutedEventArgs e)
        {
            // Applies select-all's state to each top-level item except the one named like the
            // executable's file name, which stays checked. Only top-level items are set here.
            var temp = new CustomTreeViewItem();
            foreach (var item in treeView.Items)
            {
                temp.Children.Add((CustomTreeViewItem)item);
            }
            foreach (var var in temp.Children)
            {
                if (!var.FileName.Equals(Path.GetFileName(FilePath)))
                    var.IsChecked = select_all.IsChecked;
            }
            IsFileSelectionChanged = true;
        }

        //checkbox treeview
        public void CheckCheckBox(CheckBox item, bool? isChecked)
        {
            // The arguments are ignored; the only effect is marking the selection as changed.
            IsFileSelectionChanged = true;
        }

        //checkbox
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {

            // The checkbox is assumed to sit directly in a StackPanel, whose row is then
            // highlighted.
            CheckBox checkbox = (CheckBox)sender;

            CheckCheckBox(checkbox, checkbox.IsChecked);

            StackPanel textBlock = (StackPanel)(checkbox.Parent);
            UpdateColor(textBlock);
        }

        internal void UpdateColor(StackPanel panel)
        {
            // Only one row is highlighted at a time: the previous panel's background is cleared
            // before the new panel is painted and remembered.
            if (previousTextBlock != null)
            {
                previousTextBlock.Background = null;
            }
            previousTextBlock = panel;
            BrushConverter converter = new BrushConverter();
            Brush brush = (Brush)converter.ConvertFromString("#FCDD82");
            panel.Background = brush;
        }

        /// <summary>
        /// The last highlighted row; null until the first click.
        /// </summary>
        StackPanel previousTextBlock;
        //stackpanelcheckbox
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock textBlock = (TextBlock)sender;//textblock
            StackPanel panel = (StackPanel)(textBlock.Parent);
            UpdateColor(panel);

            // The checkbox is taken to be the panel's first visual child. Setting IsChecked in
            // code does not raise Click, so CheckCheckBox is called directly.
            CheckBox checkbox = (CheckBox)VisualTreeHelper.GetChild(panel, 0);//checkbox
            checkbox.IsChecked = !checkbox.IsChecked;
            CheckCheckBox(checkbox, checkbox.IsChecked);
        }
    }
}
