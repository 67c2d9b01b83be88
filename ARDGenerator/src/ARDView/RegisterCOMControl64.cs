/*
 * Shows a tree of DLLs found under the folder of the selected package file, where checked nodes
 * mark files for 64-bit COM registration. Checking or unchecking a node writes that choice into
 * the add-on's X64 install and uninstall file tags. On a forced load, RecordAllSelectTree first
 * fills selectTree with the full paths that count as selected. Then InitTree or InitTreeWithNofile
 * walks the folder recursively and uses PEparser to decide which DLLs appear. selectTree links
 * these two steps, so recording must come before building. A click on a checkbox or its label goes
 * to CheckCheckBox, and UpdateColor highlights that row.
 */
using ARDGenerator.ARDTemplate;
using ARDGenerator.ARDViewModel;
using ARDGenerator.Controls;
using ARDGenerator.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// Interaction logic for RegisterCOMControl.xaml
    /// </summary>
    public partial class RegisterCOMControl64 : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by every call to Load, even when the file view is null. The tree builders and
        /// checkbox handlers read its X64Config.
        /// </summary>
        private AddonTag addon;
        /// <summary>
        /// Source of FilePath and currentDir; while it is null both return an empty string.
        /// </summary>
        private SBOFileView64 sboFile;
        /// <summary>
        /// The row panel highlighted last. UpdateColor clears it before painting a new row, so at
        /// most one row stays coloured.
        /// </summary>
        private StackPanel previousTextBlock;
        /// <summary>
        /// Folder of the selected file, for example C:\pkg\setup.exe gives C:\pkg. Tree item names
        /// are made relative to it, and InitTree joins it with the file names of the install tags.
        /// </summary>
        public string currentDir
        {
            get
            {

                if (sboFile == null || sboFile.FilePath == string.Empty)
                {
                    return string.Empty;
                }
                FileInfo fi = new FileInfo(FilePath);

                return fi.DirectoryName;
            }
        }


        public string FilePath
        {
            get
            {
                if (sboFile == null)
                    return string.Empty;
                else
                    return sboFile.FilePath;
            }
        }
        /// <summary>
        /// Full paths treated as selected. RecordAllSelectTree fills it and InitTree reads it. In
        /// interactive mode InitTree also removes each entry it places, so each recorded path is
        /// used once per build.
        /// </summary>
        private HashSet<string> selectTree = new HashSet<string>();
        public RegisterCOMControl64()
        {
            InitializeComponent();
        }


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs Args = new PropertyChangedEventArgs(propertyName);
                handler(this, Args);
            }
        }
        #endregion

        /// <summary>
        /// A null file view only stores the arguments. An empty or null path clears the tree.
        /// Without forceLoad the current tree is kept. In command mode, an add-on with no 64-bit
        /// installation files takes the no-file path, which marks every qualifying DLL. Otherwise
        /// LoadTree filters the DLLs by the recorded selection.
        /// </summary>
        public void Load(AddonTag add, bool forceLoad, SBOFileView64 sbo)
        {
            sboFile = sbo;

            addon = add;
            if (sbo == null)
            {
                return;
            }
            if (sbo.FilePath == string.Empty || sbo.FilePath == null)
            {
                treeView.Items.Clear();
                return;
            }
            if (forceLoad)
            {
                if (addon == null)
                {
                    throw new ArgumentNullException("AddonTag is null");
                }

                if (addon.X64Config == null)
                {
                    throw new ArgumentNullException("X64Congif is null");
                }
                if (sbo.FilePath != string.Empty && AppMain.isOnCommandMode && add.X64Config.Installation.Files.Length == 0)
                {
                    LoadTreeWithNofile(FilePath, sbo);
                }
                else
                {
                    LoadTree(FilePath, sbo);
                }

                treeView.Visibility = Visibility.Visible;

            }
        }

        /// <summary>
        /// Records the selection first, which also checks the add-on's Installation and Files tags.
        /// It then fills a synthetic Root item and adds only Root's children to the view, so Root
        /// itself never appears.
        /// </summary>
        private void LoadTreeWithNofile(string Path, SBOFileView64 sbo)
        {
            RecordAllSelectTree(sbo);

            treeView.Items.Clear();

            CustomTreeViewItem tree = new CustomTreeViewItem();
            tree.FileName = "Root";
            tree.Visibility = Visibility.Visible;
            tree.IsEnabled = true;
            CustomTreeViewItem returnTree = InitTreeWithNofile(tree, currentDir);
            returnTree.Initialize();
            foreach (CustomTreeViewItem item in returnTree.Children)
            {
                treeView.Items.Add(item);
            }

            treeView.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same shape as LoadTreeWithNofile, but InitTree keeps only DLLs that are in selectTree or
        /// are the package file itself. That is why RecordAllSelectTree must run before InitTree.
        /// </summary>
        private void LoadTree(string Path, SBOFileView64 sbo)
        {
            RecordAllSelectTree(sbo);

            treeView.Items.Clear();

            CustomTreeViewItem tree = new CustomTreeViewItem();
            tree.FileName = "Root";
            tree.Visibility = Visibility.Visible;
            tree.IsEnabled = true;
            CustomTreeViewItem returnTree = InitTree(tree, currentDir);
            returnTree.Initialize();
            foreach (CustomTreeViewItem item in returnTree.Children)
            {
                treeView.Items.Add(item);
            }



            treeView.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Adds each checked descendant, recursing to any depth. Every level joins its name with
        /// the same baseDir rather than the parent's path, so this relies on item names already
        /// being relative to that base. An indeterminate (null) state does not count as checked.
        /// </summary>
        private void LoadSubTreeview(CustomTreeViewItem treeitem, string baseDir)
        {
            if (treeitem.IsChecked == true && treeitem.IsChecked != null)
            {
                selectTree.Add(Path.Combine(baseDir, treeitem.FileName));
            }

            if (treeitem.Children.Count > 0)
            {
                foreach (CustomTreeViewItem item in treeitem.Children)
                {
                    LoadSubTreeview(item, baseDir);
                }

            }
        }

        /// <summary>
        /// Throws ArgumentNullException if the add-on, its X64Config, its Installation tag or its
        /// Files tag is missing. These checks happen before selectTree is cleared.
        /// </summary>
        private void RecordAllSelectTree(SBOFileView64 sbo)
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

            selectTree.Clear();
            // MainWindow.currentFolder is used whenever it is non-empty. Only an empty value falls
            // back to the folder of this control's file.
            string path = MainWindow.currentFolder == string.Empty ? currentDir : MainWindow.currentFolder;
            // Interactive mode copies the checks from the file view's tree. Command mode has no
            // clicks, so the selection comes from files whose actions already hold Register64bit.
            if (!AppMain.isOnCommandMode)
            {
                foreach (object item in sbo.treeView.Items)
                {
                    // Every top-level item of the file view's tree must be a CustomTreeViewItem,
                    // or this cast throws.
                    CustomTreeViewItem item_ = (CustomTreeViewItem)item;
                    if (item_.IsChecked == true && item_.IsChecked != null)
                    {
                        selectTree.Add(Path.Combine(path, item_.FileName));
                    }

                    if (item_.Children.Count > 0)
                    {
                        foreach (CustomTreeViewItem childItem in item_.Children)
                        {
                            LoadSubTreeview(childItem, path);
                        }

                    }
                }
            }
            else
            {
                foreach (DeploymentFileTag file in addon.X64Config.Installation.Files)
                {
                    if (file.Actions.Register64bit != null)
                    {
                        selectTree.Add(System.IO.Path.Combine(path, file.FileName));
                    }
                }
            }
        }

        /// <summary>
        /// Walks DirPath recursively and adds, as checked and disabled items, all DLLs that
        /// PEparser reports as not x86 and with flag set; selectTree is not consulted. A
        /// subdirectory is attached only if it yields at least one item. For example, folder A
        /// holding a qualifying DLL and a subfolder B with no DLLs gives A's item but no B.
        /// </summary>
        private CustomTreeViewItem InitTreeWithNofile(CustomTreeViewItem t, string DirPath)
        {
            string[] FilesPath = Directory.GetFiles(DirPath);
            foreach (string file in FilesPath)
            {
                FileInfo fi = new FileInfo(file);
                // The extension is compared in lower case, so .DLL and .Dll match as well.
                if (fi.Extension.ToLower() == ".dll")
                {
                    PEparser peparser = new PEparser();
                    peparser.PEParser(file, true);
                    if (!peparser.x86 && peparser.flag)
                    {
                        CustomTreeViewItem item = new CustomTreeViewItem();
                        item.IsEnabled = false;
                        item.IsChecked = true;
                        t.Children.Add(item);
                        // The name comes from GetReleativePath against currentDir rather than
                        // DirPath, matching how RecordAllSelectTree and LoadSubTreeview join names
                        // to one base folder.
                        item.FileName = Tools.GetReleativePath(currentDir, file);
                        LogInfo.WriteLogInfo("Info:" + fi.FullName + "  is marked to register.");
                        Console.WriteLine("Info:" + fi.FullName + "  is marked to register.");
                    }
                }
            }

            string[] SubDirs = Directory.GetDirectories(DirPath);
            //遍历subDirs中的所有子文件夹
            foreach (string subDir in SubDirs)
            {
                CustomTreeViewItem item = new CustomTreeViewItem();
                item.FileName = Tools.GetReleativePath(currentDir, subDir);
                item.Visibility = Visibility.Visible;
                CustomTreeViewItem subTreeView = InitTreeWithNofile(item, subDir);
                if (subTreeView.Children.Count != 0)
                {
                    t.Children.Add(subTreeView);
                }
            }
            return t;
        }

        /// <summary>
        /// In command mode a DLL appears only if its full path is in selectTree and PEparser sets
        /// flag. An x86 result only logs a warning, and the item is still added when flag is set.
        /// In interactive mode the package file, if flagged, is checked and locked. Other flagged
        /// DLLs found in selectTree are added, and they are checked only when a 64-bit install tag
        /// names them or their folder.
        /// </summary>
        private CustomTreeViewItem InitTree(CustomTreeViewItem t, string DirPath)
        {
            string[] FilesPath = Directory.GetFiles(DirPath);     //Directory.GetFiles()返回String类型的数组，包含指定的目录中的文件的名称（包含完整目录） 
            foreach (string file in FilesPath)
            {
                FileInfo fi = new FileInfo(file);
                if (fi.Extension.ToLower() == ".dll")
                {
                    CustomTreeViewItem item = new CustomTreeViewItem();
                    PEparser peparser = new PEparser();
                    item.FileName = Tools.GetReleativePath(currentDir, file);


                    if (AppMain.isOnCommandMode)
                    {
                        // HashSet lookup uses case-sensitive string equality, so the path must be
                        // spelled exactly as Path.Combine produced it in RecordAllSelectTree.
                        if (selectTree.Contains(file))
                        {
                            peparser.PEParser(file, true);
                            if (peparser.x86)
                            {
                                LogInfo.WriteLogInfo("Warning:" + fi.FullName + "  is not x64 dll");
                                Console.WriteLine("Warning:" + fi.FullName + "  is not 64 dll");
                            }
                            if (peparser.flag)
                            {
                                item.IsEnabled = false;                       //某个节点的IsEnabled为false表示该节点不可用,即不能勾选
                                item.IsChecked = true;
                                t.Children.Add(item);
                            }
                            else
                            {
                                LogInfo.WriteLogInfo("Warning:" + fi.FullName + "  is not COM object");
                                Console.WriteLine("Warning:" + fi.FullName + "  is not COM object");
                            }
                        }
                    }
                    else
                    {
                        // Parsed before the branches because both interactive branches test flag.
                        peparser.PEParser(file, true);
                        if (file.Equals(FilePath) && peparser.flag)
                        {
                            item.IsEnabled = false;                       //某个节点的IsEnabled为false表示该节点不可用,即不能勾选
                            item.IsChecked = true;
                            t.Children.Add(item);
                        }

                        else if (selectTree.Contains(file) && peparser.flag)
                        {
                            t.Children.Add(item);
                            foreach (var x64file in addon.X64Config.Installation.Files)
                            {
                                string x64fileFullName = Path.Combine(currentDir, x64file.FileName);

                                if (x64file.Actions.Register64bit != null)
                                {
                                    // A tag matches either the exact file or the folder that
                                    // directly contains it. For example, a tag named lib gives
                                    // C:\pkg\lib, and C:\pkg\lib\a.dll has that directory, so the
                                    // file is checked.
                                    if (file.Equals(x64fileFullName) ||
                                        Path.GetDirectoryName(file).Equals(x64fileFullName))
                                    {
                                        item.IsChecked = true;
                                    }
                                }
                            }
                            selectTree.Remove(file);
                        }
                    }
                }
            }

            // Subfolders are pruned the same way as in InitTreeWithNofile: a folder yielding no
            // items is left out.
            string[] SubDirs = Directory.GetDirectories(DirPath);
            //遍历subDirs中的所有子文件夹
            foreach (string subDir in SubDirs)
            {
                CustomTreeViewItem item = new CustomTreeViewItem();
                item.FileName = Tools.GetReleativePath(currentDir, subDir);
                item.Visibility = Visibility.Visible;
                CustomTreeViewItem subTreeView = InitTree(item, subDir);
                if (subTreeView.Children.Count != 0)
                {
                    t.Children.Add(subTreeView);
                }
            }
            return t;
        }



        /// <summary>
        /// Uses the row's label text as the file name and asks the add-on builder for a 64-bit
        /// install tag and an uninstall tag. When checked, it adds Register64bit and
        /// Unregister64bit actions and stores the install tag in the checkbox's Tag. When
        /// unchecked, it passes the install tag to Delete64BitTag and clears its actions. An
        /// indeterminate state changes no actions, and UpdateTags runs in every case.
        /// </summary>
        private void CheckCheckBox(CheckBox item, bool? isChecked)
        {
            // Assumes the checkbox's parent has a TextBlock as visual child 1; a different row
            // layout makes the index or the cast throw.
            TextBlock tb = (TextBlock)VisualTreeHelper.GetChild(item.Parent, 1);

            item.IsChecked = isChecked;
            CustomTreeViewItem t = (CustomTreeViewItem)treeView.Items[0];
            DeploymentFileTag file = (DeploymentFileTag)item.Tag;

            DeploymentFileTag x64file=(DeploymentFileTag)item.Tag ;
            x64file = TagBuilderService
                                .GetBuilder<AddonTagBuilder>(addon)
                                .CreateX64InstallFiles();
            DeploymentFileTag UnX64File = TagBuilderService
                                     .GetBuilder<AddonTagBuilder>(addon)
                                     .CreateX64UnInstallFiles();

            x64file.FileName = tb.Text;
            UnX64File.FileName = tb.Text;

            if (isChecked == true)
            {
                x64file.Actions.Register64bit = new Register64bitTag();
                UnX64File.Actions.Unregister64bit = new UnRegister64bitTag();
                item.Tag = x64file;
            }
            else if (isChecked == false)
            {
                TagBuilderService
                .GetBuilder<AddonTagBuilder>(addon)
                .Delete64BitTag(x64file);
                x64file.Actions.Register64bit = null;
                x64file.Actions.Unregister64bit = null;
            }

            TagBuilderService.UpdateTags();
        }


        /// <summary>
        /// WPF toggles a CheckBox before raising Click, so the IsChecked passed on here is already
        /// the new state.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var selectedCheckBox = (CheckBox)sender;
            //all childrens corresponding selectedcheckbox tags and root tag
            CheckCheckBox(selectedCheckBox, selectedCheckBox.IsChecked);

            var panel = (StackPanel)selectedCheckBox.Parent;
            UpdateColor(panel);
        }

        /// <summary>
        /// The previous panel's background is cleared before the new panel is stored and painted
        /// with a fixed colour, so only the latest clicked row is highlighted.
        /// </summary>
        internal void UpdateColor(StackPanel panel)
        {
            if (previousTextBlock != null)
            {
                previousTextBlock.Background = null;
            }
            previousTextBlock = panel;
            BrushConverter brushConvert = new BrushConverter();
            Brush clickBrush = (Brush)brushConvert.ConvertFromString("#FCDD82");
            panel.Background = clickBrush;
        }

        /// <summary>
        /// Changing IsChecked from code does not raise Click, so a label click flips the sibling
        /// checkbox itself and then calls CheckCheckBox directly. An unchecked or indeterminate box
        /// becomes checked.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //get clicked textblock
            var textBlock = (TextBlock)sender;
            //textblocks parent stackpanel- include checkbox and textblock
            var panel = (StackPanel)textBlock.Parent;

            UpdateColor(panel);

            //get childrencheckbox
            var siblingCheckBox = (CheckBox)VisualTreeHelper.GetChild(panel, 0);
            //change state of checkbox
            //pass to selected checkbox clickevent
            siblingCheckBox.IsChecked = (siblingCheckBox.IsChecked == true) ? false : true;
            CheckCheckBox(siblingCheckBox, siblingCheckBox.IsChecked);
        }

    }
}
