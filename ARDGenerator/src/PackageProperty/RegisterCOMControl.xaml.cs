/*
 * Shows the DLLs found under the directory of the loaded SBO file as a checkable tree and turns
 * ticks into 32-bit register and unregister entries on the add-on. Load stores the add-on and file
 * view, then rebuilds the tree. RecordAllSelectTree first gathers the full paths of files already
 * chosen into selectTree. InitTree or InitTreeWithNofile then walks the directory recursively,
 * adding a node per qualifying DLL and keeping only folders that end up with children. Clicking a
 * checkbox or its label goes through CheckCheckBox, which edits install and uninstall entries
 * through the AddonTagBuilder and then calls TagBuilderService.UpdateTags, while UpdateColor keeps
 * a single row highlighted.
 */
using ARDGenerator.ARDView;
using ARDGenerator.ARDViewModel;
using ARDGenerator.ARDTemplate;
using ARDGenerator.Tools;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;

using System.IO;


namespace ARDGenerator.PackageProperty
{
    public partial class RegisterCOMControl : UserControl, INotifyPropertyChanged 
    {
        /// <summary>
        /// Add-on whose X86Config installation files are read while building the tree and edited
        /// through the builder; set by Load.
        /// </summary>
        private AddonTag addon;
        /// <summary>
        /// Loaded file view: its FilePath anchors currentDir, and in interactive mode its treeView
        /// supplies the items already checked.
        /// </summary>
        private SBOFileView sboFile;

        /// <summary>
        /// Full paths of files chosen before the rebuild, filled by RecordAllSelectTree and looked
        /// up by InitTree, which also removes entries it has placed.
        /// </summary>
        HashSet<string> selectTree = new HashSet<string>();

        /// <summary>
        /// Directory holding the loaded file, used as the scan root and as the base for relative
        /// node names; for a FilePath of C:\a\b\x.exe it yields C:\a\b, and it is empty when no
        /// file is loaded.
        /// </summary>
        public String currentDir
        {
            get
            {
                if (sboFile == null ||
                    sboFile.FilePath == String.Empty)
                {
                    return String.Empty;
                }
                else
                {
                    FileInfo file = new FileInfo(this.FilePath);
                    
                    return file.DirectoryName;
                }
            }


        }

       
        /// <summary>
        /// Empty rather than null when no file view is set, so callers can compare it against
        /// String.Empty.
        /// </summary>
        public string FilePath
        {
            get
            {
                if (sboFile == null)
                {
                    return String.Empty;
                }

                return sboFile.FilePath;
            }
        }

        #region [ INotifyPropertyChanged ]

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate even if subscribers change in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    

        public RegisterCOMControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Both fields are stored before any early return, so the path properties follow the new
        /// file even when no tree is built; a null view leaves the tree untouched, an empty path
        /// clears it, and a rebuild happens only when forceLoad is true.
        /// </summary>
        public void Load(AddonTag add, bool forceLoad, SBOFileView sbo)
        {
            this.sboFile = sbo;
            this.addon = add;

            if (sbo == null)
            {
                return;
            }

            if (sbo.FilePath == String.Empty ||
                sbo.FilePath == null)
            {
                treeView.Items.Clear();
                return;
            }

            if (forceLoad == true)
            {
                if (addon == null)
                {
                    throw new ArgumentNullException("AddonTag is null");
                }

                if (addon.X86Config == null)
                {
                    throw new ArgumentNullException("X86Congif is null");
                }

                // In command mode with no installation files listed, the tree comes from scanning
                // the DLLs themselves instead of from an earlier selection.
                if (!sbo.FilePath.Equals(String.Empty) && AppMain.isOnCommandMode && addon.X86Config.Installation.Files.Length == 0)
                {
                    LoadTreeWithNofile(FilePath, sbo);
                }
                else {
                    LoadTree(FilePath, sbo);
                }
                treeView.Visibility = System.Windows.Visibility.Visible;
            }

        }


        /// <summary>
        /// Records the earlier selection, then builds under a throwaway "Root" node and adds only
        /// that node's children as the top-level items of the view.
        /// </summary>
        private void LoadTree(string Path, SBOFileView sbo)
        {
            
            RecordAllSelectTree(sbo);
            

            treeView.Items.Clear();
            CustomTreeViewItem item = new CustomTreeViewItem();
            item.FileName = "Root";
            item.Visibility = System.Windows.Visibility.Visible;
            item.IsEnabled = true;

            CustomTreeViewItem root = InitTree(item, this.currentDir);

            root.Initialize();

            foreach (var child in root.Children)
            {
                treeView.Items.Add(child);
            }
            treeView.Visibility = System.Windows.Visibility.Visible;

           
        }


        /// <summary>
        /// Same sequence as LoadTree, but InitTreeWithNofile decides which DLLs appear, so the
        /// recorded selection plays no part in the scan.
        /// </summary>
        private void LoadTreeWithNofile(string Path, SBOFileView sbo)
        {

            RecordAllSelectTree(sbo);
            treeView.Items.Clear();
            CustomTreeViewItem item = new CustomTreeViewItem();
            item.FileName = "Root";
            item.Visibility = System.Windows.Visibility.Visible;
            item.IsEnabled = true;

            CustomTreeViewItem root = InitTreeWithNofile(item, this.currentDir);

            root.Initialize();

            foreach (var child in root.Children)
            {
                treeView.Items.Add(child);
            }
            treeView.Visibility = System.Windows.Visibility.Visible;


        }


        /// <summary>
        /// Recursively adds the path of every checked node below treeitem, combining each node's
        /// FileName with the same baseDir at every depth.
        /// </summary>
        private void LoadSubTreeview(CustomTreeViewItem treeitem , string baseDir)
        {
            if (treeitem.IsChecked == true)
            {
                selectTree.Add(System.IO.Path.Combine(baseDir, treeitem.FileName));
            }

            if (treeitem.Children.Count > 0)
            {
                foreach (CustomTreeViewItem child in treeitem.Children)
                {
                    LoadSubTreeview(child, baseDir);
                }

            }

        }

        /// <summary>
        /// Checks each link from the add-on down to its installation files and throws
        /// ArgumentNullException at the first missing one, before anything is cleared.
        /// </summary>
        private void RecordAllSelectTree(SBOFileView sbo)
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


            // Clearing first stops paths from an earlier load from surviving into this rebuild.
            this.selectTree.Clear();
            // MainWindow.currentFolder wins when it is set; otherwise the loaded file's directory
            // is the base.
            String baseDir = MainWindow.currentFolder == String.Empty ? currentDir : MainWindow.currentFolder;
            if (!AppMain.isOnCommandMode)
            {

                // Only the top level of the view is read here; deeper levels are handled by
                // LoadSubTreeview.
                foreach (var item in sbo.treeView.Items)
                {
                    CustomTreeViewItem treeitem = (CustomTreeViewItem)item;
                    if (treeitem.IsChecked == true)
                    {
                        selectTree.Add(System.IO.Path.Combine(baseDir, treeitem.FileName));
                    }

                    if (treeitem.Children.Count > 0)
                    {
                        foreach (CustomTreeViewItem child in treeitem.Children)
                        {
                            LoadSubTreeview(child, baseDir);
                        }
                    }
                }
            } 
                else
            {
                // Command mode has no view to read, so every installation file carrying a
                // Register32bit action counts as selected.
                foreach (var item in addon.X86Config.Installation.Files)
                {
                    if (item.Actions.Register32bit != null)
                    {
                        selectTree.Add(System.IO.Path.Combine(baseDir, item.FileName));
                    }
                }
            }
            
        }

        

        /// <summary>
        /// Builds the children of t for DirPath and returns t; node names are paths relative to
        /// currentDir, and every DLL node added is also run through PEparser.
        /// </summary>
        private CustomTreeViewItem InitTree(CustomTreeViewItem t, string DirPath)
        {
            
            foreach (var files in Directory.GetFiles(DirPath))
            {
                FileInfo file = new FileInfo(files);
                // Lower-casing the extension lets ".DLL" match as well as ".dll".
                if (file.Extension.ToLower() == ".dll")
                {
                    CustomTreeViewItem child = new CustomTreeViewItem();
                    PEparser p = new PEparser();
                    child.FileName = ARDGenerator.ARDView.Tools.GetReleativePath(currentDir, files);

                    if (AppMain.isOnCommandMode)
                    {
                        // Matching is on the full path exactly as Directory.GetFiles returns it,
                        // so selectTree entries must be in that same form.
                        if (selectTree.Contains(files))
                        {
                            p.PEParser(files, true);
                            if (p.flag)
                            {
                                child.IsEnabled = false;
                                child.IsChecked = true;
                                t.Children.Add(child);
                            }
                            else
                            {
                                // A selected file for which the parser leaves flag false is
                                // reported to both the log and the console and left out of the
                                // tree.
                                ARDGenerator.Tools.LogInfo.WriteLogInfo("Warning:" + file.FullName + "  is not COM object");
                                Console.WriteLine("Warning:" + file.FullName + "  is not COM object");


                            }
                            
                        }
                    }
                    else
                    {
                        p.PEParser(files, true);
                        // The loaded file itself is shown checked and disabled, so it cannot be
                        // unticked.
                        if (files.Equals(this.FilePath) && p.flag)
                        {
                            child.IsEnabled = false;
                            child.IsChecked = true;
                            t.Children.Add(child);
                        }

                        else if (selectTree.Contains(files) && p.flag)
                        {
                            t.Children.Add(child);
                            foreach (var deploy in addon.X86Config.Installation.Files)
                            {
                                string currentFile = System.IO.Path.Combine(currentDir, deploy.FileName);

                                if (deploy.Actions.Register32bit != null)
                                {
                                    // Checks the node when the DLL equals the entry's path or sits
                                    // directly in it; an entry named "lib" gives currentDir\lib,
                                    // so currentDir\lib\a.dll matches because its directory equals
                                    // that path.
                                    if (files.Equals(currentFile) || System.IO.Path.GetDirectoryName(files).Equals(currentFile))
                                    {
                                        child.IsChecked = true;
                                    }
                                }
                            }

                            // Dropping the placed path leaves selectTree holding only selected
                            // paths not yet shown in the tree.
                            selectTree.Remove(files);
                        }
                    }

                }

            }

            // Each subfolder is scanned recursively and kept only if it produced at least one
            // child, so branches without qualifying DLLs never appear.
            foreach (var dir in Directory.GetDirectories(DirPath))
            {
                CustomTreeViewItem child = new CustomTreeViewItem();
                child.FileName = ARDGenerator.ARDView.Tools.GetReleativePath(currentDir, dir);
                child.Visibility = System.Windows.Visibility.Visible;
                CustomTreeViewItem subt = InitTree(child, dir);

                if (subt.Children.Count != 0)
                {
                    t.Children.Add(subt);
                }
            }
            return t;
        }

        /// <summary>
        /// Ignores selectTree: every DLL for which the parser sets both x86 and flag is added
        /// checked and disabled and logged as marked to register, and subfolders are kept only when
        /// they produce children.
        /// </summary>
        private CustomTreeViewItem InitTreeWithNofile(CustomTreeViewItem t, string DirPath)
        {
            
            
            foreach (var files in Directory.GetFiles(DirPath))
            {
                FileInfo file = new FileInfo(files);
                if (file.Extension.ToLower() == ".dll")
                {
                    PEparser p = new PEparser();
                    p.PEParser(files, true);
                    if (p.x86)
                    {
                        CustomTreeViewItem child = new CustomTreeViewItem();
                        if (p.flag)
                        {
                            child.IsEnabled = false;
                            child.IsChecked = true;
                            t.Children.Add(child);
                            child.FileName = ARDGenerator.ARDView.Tools.GetReleativePath(currentDir, files);

                            ARDGenerator.Tools.LogInfo.WriteLogInfo("Info:" + file.FullName + "  is marked to register.");
                            Console.WriteLine("Info:" + file.FullName + "  is marked to register." );
                        }                        
                    }

                }

            }

            foreach (var dir in Directory.GetDirectories(DirPath))
            {
                CustomTreeViewItem child = new CustomTreeViewItem();
                child.FileName = ARDGenerator.ARDView.Tools.GetReleativePath(currentDir, dir);
                child.Visibility = System.Windows.Visibility.Visible;
                CustomTreeViewItem subt = InitTreeWithNofile(child, dir);
                if (subt.Children.Count != 0)
                {
                    t.Children.Add(subt);
                }
            }
            return t;
        }


        /// <summary>
        /// Panel of the row currently highlighted, cleared by the next UpdateColor call.
        /// </summary>
        StackPanel previousTextBlock;
        /// <summary>
        /// Expects the checkbox's parent panel to hold the checkbox at child 0 and the label at
        /// child 1; the label text names a fresh install entry and a fresh uninstall entry built
        /// for this add-on.
        /// </summary>
        private void CheckCheckBox(CheckBox item, bool? isChecked)
        {
            TextBlock textBlock = (TextBlock)VisualTreeHelper.GetChild(item.Parent , 1);

            item.IsChecked = isChecked;
            var root = (CustomTreeViewItem)treeView.Items[0];


            DeploymentFileTag addTag = (DeploymentFileTag)item.Tag;
            DeploymentFileTag removeTag = (DeploymentFileTag)item.Tag;

            addTag = TagBuilderService.GetBuilder<AddonTagBuilder>(this.addon).CreateX86InstallFiles();
            removeTag = TagBuilderService.GetBuilder<AddonTagBuilder>(this.addon).CreateX86UnInstallFiles();

            addTag.FileName = textBlock.Text;
            removeTag.FileName = textBlock.Text;

            // A tick gives the install entry Register32bit and the uninstall entry
            // Unregister32bit, and the install entry is stored on the checkbox's Tag.
            if (isChecked == true)
            {
                addTag.Actions.Register32bit = new Register32bitTag();
                removeTag.Actions.Unregister32bit = new UnRegister32bitTag();
                item.Tag = addTag;
            }
            else if (isChecked == false)
            {

                // An untick passes the new install entry to Delete32BitTag and clears both of its
                // register actions; a null state changes no actions.
                TagBuilderService.GetBuilder<AddonTagBuilder>(this.addon).Delete32BitTag(addTag);
                addTag.Actions.Register32bit = null;
                addTag.Actions.Unregister32bit = null;

            }

            // Runs whatever the check state, including null.
            TagBuilderService.UpdateTags();


        }

        /// <summary>
        /// By the time Click fires WPF has already toggled IsChecked, so the new state is passed on
        /// as it is, and the row is highlighted afterwards.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var item = (CheckBox)sender;
            
            CheckCheckBox(item ,item.IsChecked);

            var text = (StackPanel)item.Parent;
            UpdateColor(text);
        }


        /// <summary>
        /// Removes the background from the previous row first so only one row is highlighted;
        /// "#FCDD82" is parsed by BrushConverter as a hex colour.
        /// </summary>
        internal void UpdateColor(StackPanel panel) {
            if (previousTextBlock != null) { 
              previousTextBlock.Background = null;
            }
            previousTextBlock = panel;

            var bc = new BrushConverter();
            Brush brs= (Brush)bc.ConvertFromString("#FCDD82");
            panel.Background = brs;

        }

        /// <summary>
        /// Clicking the label highlights the row and toggles the checkbox at child 0 of the same
        /// panel, then applies the change exactly as a checkbox click would.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var textBlock = (TextBlock)sender;
            var parent = (StackPanel)textBlock.Parent;

            UpdateColor(parent);

            CheckBox item = (CheckBox)VisualTreeHelper.GetChild(parent , 0);
            // True becomes false, while false and null both become true.
            item.IsChecked = item.IsChecked == true ? false : true;

            CheckCheckBox(item, item.IsChecked);

        }
    }

}
