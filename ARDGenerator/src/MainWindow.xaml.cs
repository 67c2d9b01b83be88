/*
 * Lets a user describe an add-on package through several child controls, keeps that description in
 * the view model's AddOnRegDataTag, and writes it out either as an .ard XML file or as a zip
 * package. Loading goes through the view model, and RefreshAllComponents then pushes the loaded
 * tag into every control and into the three parameter grid objects. Save and Package both work on
 * a deep clone of the tag. They copy the grids back into the clone, rebuild the install and
 * uninstall file lists from the checked tree items, drop the binary details of any platform with
 * no files, and then serialize. Package also validates the input, copies the selected files into a
 * scratch folder beside the target zip, prefixes their paths with the platform folder, zips the
 * folder and deletes it. The static folder fields, the three PropertyConfigurationInfo objects and
 * the first-visit flags are shared across the event handlers, so the order in which the tab
 * handlers run affects what each control shows.
 */
namespace ARDGenerator
{
    using ARDGenerator.ARDTemplate;
    using ARDGenerator.ARDView;
    using ARDGenerator.ARDViewModel;
    using ARDGenerator.Controls;
    using ARDGenerator.FormWindow;
    using ARDGenerator.Globalization;
    using ARDGenerator.ViewModel;
    using ARDGenerator.ARD.FileOperation;
    using Ionic.Zip;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Automation;
    using ARDGenerator.PackageProperty;
    using ARDGenerator.AddonProperty;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ARDGenerator.Controls.ResizedWindow
    {
        #region Variants

        /// <summary>
        /// btnLoad_Click sets this to the directory of the chosen .ard and btnImport_Click clears
        /// it. Load walks this directory into a Nodes tree only when it is non-empty. It is static,
        /// so its value is shared by every MainWindow instance.
        /// </summary>
        public static string currentFolder = string.Empty;

        /// <summary>
        /// btnImport_Click sets this to the directory of the imported .ard. It is static, like
        /// currentFolder.
        /// </summary>
        public static string ardFilePath = string.Empty;

        // BaseProperty of Deployment
        private PropertyConfigurationInfo deploymentProp = new PropertyConfigurationInfo("Shared Parameters");

        // BaseProperty of Assignment
        private PropertyConfigurationInfo assignmentProp = new PropertyConfigurationInfo("Parameters");

        // BaseProperty of Repository
        private PropertyConfigurationInfo repositoryProp = new PropertyConfigurationInfo("RepositoryParameters");

        // hidden Temporary file Name for package operation
        private readonly string hiddenFileName = "&TempFile";

        /// <summary>
        /// These flags make lbl86_Checked and lbl64_Checked load the file tree only on the first
        /// visit to each tab; later visits only switch visibility. Nothing in this class sets them
        /// back to true. Import and load instead refill the file views through
        /// RefreshAllComponents.
        /// </summary>
        private bool isFirstInto_86 = true;
        private bool isFirstInto_64 = true;

        #endregion Variants

        #region Constructor

        /// <summary>
        /// Binds the two parameter grids to the window's own property objects. It then picks the
        /// button set: in command mode, or GUI-on-command mode, the path boxes are prefilled from
        /// AppMain and only Save is offered; otherwise Export and Import are shown instead of Save.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Binding here gives the grids an object before any .ard is loaded.
            // RefreshAllComponents later rebinds the same two objects after refilling them.
            shareParamters.DataContext = this.deploymentProp;
            Paramters.DataContext = this.assignmentProp;

            if (AppMain.isOnCommandMode || AppMain.GUIonCommand)
            {
                // Package later reads these path boxes and uses the directory of each path as the
                // source folder for copying the selected files.
                sboFileViewControl._filePath.Text = AppMain.FileFolderX86;
                sboFileViewControl64._filePath.Text = AppMain.FileFolderX64;
                sboBasicInfor.Visibility = Visibility.Visible;
                this.btnExport.Visibility = Visibility.Collapsed;
                this.btnImport.Visibility = Visibility.Collapsed;
                this.btnSave.Visibility = Visibility.Visible;
            }
            else
            {
                sboBasicInfor.Visibility = Visibility.Visible;
                this.btnExport.Visibility = Visibility.Visible;
                this.btnImport.Visibility = Visibility.Visible;
                this.btnSave.Visibility = Visibility.Collapsed;
            }

            // If no view model is attached yet at this point, the call returns at once and the
            // assignment binding made above stays.
            this.ApplyOnParamtersDataContext();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Replaces the Paramters grid's DataContext with the tag returned by
        /// CreateDeploymentProperty on the view model's configuration. When DataContext is not a
        /// MainWindowViewModel set to a value, the cast gives null and nothing changes. A
        /// DataContext of some other type makes the cast throw.
        /// </summary>
        public void ApplyOnParamtersDataContext()
        {
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;

            if (context == null)
            {
                return;
            }

            this.Paramters.DataContext =
                TagBuilderService.GetBuilder<ConfigurationTagBuilder>(context._addOnRegTag.Configuration)
                .CreateDeploymentProperty();
        }
        /// <summary>
        /// 通过文件名字判断作对应的文件是否被选中
        /// </summary>
        /// <param name="fileName">相对fold路径，或者文件名字</param>
        /// <param name="tree">将要操作的树对象</param>
        /// <returns></returns>
        private bool findSelectedItemByFileName(string fileName, TreeView tree)
        {
            // Collects the FileName of every checked leaf under every root and then tests
            // membership. The match is an exact, case-sensitive string comparison. The caller must
            // therefore pass the same relative form the tree stores, e.g. "bin\\a.dll", not a full
            // path.
            HashSet<string> files = new HashSet<string>();
            foreach (CustomTreeViewItem root in tree.Items)
            {
                getAllSelectedFiles(files, root);
            }
            return files.Contains(fileName);
        }

        /// <summary>
        /// Recurses to the leaves and adds only those whose IsChecked is exactly true. A leaf in
        /// the indeterminate (null) state is not added. An item with no children, even a folder, is
        /// treated as a leaf.
        /// </summary>
        private void getAllSelectedFiles(HashSet<string> files, CustomTreeViewItem treeitem)
        {
            if (treeitem.Children.Count > 0)
            {
                foreach (CustomTreeViewItem item in treeitem.Children)
                {
                    getAllSelectedFiles(files, item);
                }
            }
            else
            {
                if (treeitem.IsChecked == true)
                {
                    files.Add(treeitem.FileName);
                }
            }
        }

        /// <summary>
        /// Walks one file tree and, for each leaf that is not unchecked, adds one install entry and
        /// one uninstall entry to the x86 or x64 config of the addon. When the same file is also
        /// checked in the matching COM tree, the entries are marked to register and unregister it.
        /// Package and Save call this once per root after DeleteAll has emptied the lists, so the
        /// lists end up mirroring the UI.
        /// </summary>
        private void ApplyOnTreeView(CustomTreeViewItem tree, ref AddonTag addon, bool isX86, bool isCOM)
        {
            if (tree.Children.Count == 0)
            {
                //children
                if (tree.IsChecked == false) // 未选中，则没有该文件用于运行
                {
                    // Only an explicit false skips a leaf. A leaf whose IsChecked is null still
                    // gets entries, and CopyAddoninformationToTreeView marks files loaded from an
                    // .ard in exactly that state.
                    return;
                }
                DeploymentFileTag installFile, uninstallFile;
                if (isX86)
                {
                    // Each call creates a fresh file tag in the x86 list, so a leaf reached twice
                    // would appear twice. The install and uninstall tags get the same FileName
                    // below.
                    installFile = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86InstallFiles();
                    uninstallFile = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86UnInstallFiles();
                    ///是否选中添加COMM注册
                    if (findSelectedItemByFileName(tree.FileName, comControl.treeView))
                    {
                        // A register action goes on the install entry and the matching unregister
                        // action on the uninstall entry, so a file registered for COM is
                        // unregistered again on uninstall.
                        installFile.Actions.Register32bit = new Register32bitTag();
                        uninstallFile.Actions.Unregister32bit = new UnRegister32bitTag();
                    }
                }
                else
                {
                    // The x64 branch is the same, but it checks the 64-bit COM tree and uses
                    // 64-bit register actions.
                    installFile = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX64InstallFiles();
                    uninstallFile = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX64UnInstallFiles();
                    if (findSelectedItemByFileName(tree.FileName, comControl64.treeView))
                    {
                        installFile.Actions.Register64bit = new Register64bitTag();
                        uninstallFile.Actions.Unregister64bit = new UnRegister64bitTag();
                    }
                }
                // The stored name is the tree-relative path. Package later prefixes it with the
                // platform folder name; Save keeps it relative.
                installFile.FileName = tree.FileName;
                uninstallFile.FileName = tree.FileName;
                // Called after each leaf's pair of tags has been filled in.
                TagBuilderService.UpdateTags();
            }
            else
            {
                foreach (CustomTreeViewItem child in tree.Children)
                {
                    if (child.IsChecked != false) // 未选中的项不再继续查找
                    {
                        // A parent whose IsChecked is false is not descended into at all, so its
                        // checked children, if any, are ignored. addon is passed by reference down
                        // to each level as the same array element.
                        ApplyOnTreeView(child, ref addon, isX86, isCOM);
                    }
                }
            }
        }
        /// <summary>
        /// pack the addon
        /// </summary>
        public void Package(MainWindowViewModel context)
        {
            // GUI-only checks. Each one shows a single message and returns before anything is
            // cloned or written to disk. In command mode none of these run, and the context
            // argument is used as given.
            if (!AppMain.isOnCommandMode)
            {
                if (sboBasicInfor.txtExtName.Text == string.Empty || sboBasicInfor.txtExtName.Text == null)
                {
                    ARDMessageBox.ShowError("Specify the extension name");
                    return;
                }

                // AppMain.verReg decides which version strings pass. The message says only digits
                // and dots are allowed.
                if (!(AppMain.verReg.IsMatch(sboBasicInfor.txtExtVersion.Text)))
                {
                    ARDMessageBox.ShowError("Invalid extension version; Extension version allows only numbers and dot.");
                    return;
                }

                if (sboBasicInfor.txtExtVersion.Text == string.Empty || sboBasicInfor.txtExtVersion.Text == null)
                {
                    ARDMessageBox.ShowError("Specify the extension version");
                    return;
                }

                if (sboBasicInfor.txtExtNamespace.Text == string.Empty || sboBasicInfor.txtExtNamespace.Text == null)
                {
                    ARDMessageBox.ShowError("Specify the Extension Namespace");
                    return;
                }

                // DBType is an array or string on the basic-info control. A zero length means no
                // database type was chosen.
                if (sboBasicInfor.DBType.Length == 0)
                {
                    ARDMessageBox.ShowError("Specify the database type");
                    return;
                }

                if (string.IsNullOrEmpty(sboBasicInfor.txtExtPartner.Text))
                {
                    ARDMessageBox.ShowError("Specify the Extension Provider");
                    return;
                }

                // An extra app file and the multi-version option are mutually exclusive. A
                // non-empty FilePath together with multiVersion checked stops packaging.
                if (sboExtremeApps.FilePath != string.Empty && sboBasicInfor.multiVersion.IsChecked == true)
                {
                    ARDMessageBox.ShowError("You cannot use the multiversion function when packaging extensions that contain the app for the version for SAP HANA");
                    return;
                }

                // In GUI mode the parameter is replaced by the window's own view model.
                context = (MainWindowViewModel)this.DataContext;
            }

            // All edits below go to a deep clone, so the live view model keeps its relative file
            // names and original lists. Without the clone, the path prefixing and list rebuilding
            // here would change what the UI shows and what a later Save writes.
            AddOnRegDataTag packagingContext = null;

            // 深度复制当前的配置
            packagingContext = DeepClone<AddOnRegDataTag>(context._addOnRegTag);

            if (packagingContext == null)
            {
                return;
            }
            if (packagingContext.Addons == null)
            {
                return;
            }

            // Only Addons[0] is packaged. If both platform configs are null, nothing is produced.
            if (packagingContext.Addons[0].X64Config == null
                && packagingContext.Addons[0].X86Config == null)
            {
                return;
            }

            // 将设置项加入
            if (packagingContext.Partnernmsp.ToUpper() != "SAP" || packagingContext.PartnerName.ToUpper() != "SAP")
            {
                // The repository grid is copied into the clone when either the partner namespace
                // or the partner name differs, case-insensitively, from the fixed string. When
                // both match it, the clone keeps the Repository section it already had.
                this.CopyOldViewModelToAddonInformation(repositoryProp, packagingContext.Configuration, "Repository");
            }
            // The assignment and deployment sections are always replaced from their grids. Hidden
            // grid rows are dropped in the process (see CopyOldViewModelToAddonInformation).
            this.CopyOldViewModelToAddonInformation(assignmentProp, packagingContext.Configuration, "Assignment");
            this.CopyOldViewModelToAddonInformation(deploymentProp, packagingContext.Configuration, "Deployment");


            // For each assignment property with a non-empty list of valid values, three rules
            // apply: display values must be unique, values must be unique, and the property's
            // current Value must be one of the values. For example, ("Yes","1"),("No","0") with
            // Value "2" fails the last rule. Two entries both displayed as "Yes" fail at the
            // second one. Any failure shows a message and returns before any file is written.
            if (packagingContext.Configuration != null
                && packagingContext.Configuration.Assignment != null
                && packagingContext.Configuration.Assignment.Properties != null)
            {
                foreach (PropertyTag property in packagingContext.Configuration.Assignment.Properties)
                {
                    if (property.ValueList != null && property.ValueList.Length != 0)
                    {
                        List<string> displayList = new List<string>();
                        List<string> ValueList = new List<string>();

                        foreach (ValidValueTag validValue in property.ValueList)
                        {
                            if (!displayList.Contains(validValue.DisplayValue))
                            {
                                displayList.Add(validValue.DisplayValue);
                            }
                            else
                            {
                                ARDMessageBox.ShowError("Valid Value:" + ResourceEN.ERROR_SET_DIFFERENT_DISPLAY_VALUE);
                                return;
                            }

                            if (!ValueList.Contains(validValue.Value))
                            {
                                ValueList.Add(validValue.Value);
                            }
                            else
                            {
                                ARDMessageBox.ShowError("Valid Value:" + ResourceEN.ERROR_SET_DIFFERENT_VALID_VALUE);
                                return;
                            }
                        }
                        if (!ValueList.Contains(property.Value))
                        {
                            ARDMessageBox.ShowError(string.Format("Value {0} not exist in ValidValue List", property.Value));
                            return;
                        }
                    }
                }
            }

            // The same three rules as above, applied to the deployment properties.
            if (packagingContext.Configuration != null
                && packagingContext.Configuration.Deployment != null
                && packagingContext.Configuration.Deployment.Properties != null)
            {
                foreach (PropertyTag property in packagingContext.Configuration.Deployment.Properties)
                {
                    if (property.ValueList != null && property.ValueList.Length != 0)
                    {
                        List<string> displayList = new List<string>();
                        List<string> ValueList = new List<string>();

                        foreach (ValidValueTag validValue in property.ValueList)
                        {
                            if (!displayList.Contains(validValue.DisplayValue))
                            {
                                displayList.Add(validValue.DisplayValue);
                            }
                            else
                            {
                                ARDMessageBox.ShowError("Valid Value:" + ResourceEN.ERROR_SET_DIFFERENT_DISPLAY_VALUE);
                                return;
                            }

                            if (!ValueList.Contains(validValue.Value))
                            {
                                ValueList.Add(validValue.Value);
                            }
                            else
                            {
                                ARDMessageBox.ShowError("Valid Value:" + ResourceEN.ERROR_SET_DIFFERENT_VALID_VALUE);
                                return;
                            }
                        }
                        if (!ValueList.Contains(property.Value))
                        {
                            ARDMessageBox.ShowError(string.Format("Value {0} not exist in ValidValue List", property.Value));
                            return;
                        }
                    }
                }
            }

            string parentDir = string.Empty;
            string fileName = string.Empty;

            if (!AppMain.isOnCommandMode)
            {
                // If the dialog is cancelled, fileName stays empty and the method returns below
                // without creating anything.
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.Filter = "ZIP Files(*.zip)|*.zip";

                if (sfd.ShowDialog() == true)
                {
                    fileName = sfd.FileName;
                    FileInfo file = new FileInfo(fileName);

                    parentDir = file.DirectoryName;
                }
            }
            else
            {
                // Command mode writes straight to AppMain.PackagePath. Its directory becomes the
                // parent of the scratch folder.
                fileName = AppMain.PackagePath;
                parentDir = Path.GetDirectoryName(AppMain.PackagePath);
            }





            if (fileName == string.Empty)
            {
                return;
            }

            string folder = string.Empty;

            string x86Folder = string.Empty;

            string x64Folder = string.Empty;

            string xappFolder = string.Empty;

            // The scratch folder is created inside the directory of the target zip. Everything
            // placed under it becomes the zip's content, and it is deleted once the zip is saved.
            folder = Path.Combine(parentDir, this.hiddenFileName);
            ARDView.Tools.CreateDirectory(folder, true);

            // The add-on name inside the package always equals the extension name from the basic
            // info.
            packagingContext.Addons[0].AddonName = packagingContext.ExtName;

            // 先清除原所有的安装及卸载的文件列表
            TagBuilderService.GetBuilder<AddonTagBuilder>(packagingContext.Addons[0]).DeleteAll();
            // 重新加入从UI界面中选中的文件列表
            foreach (CustomTreeViewItem root in this.sboFileViewControl.treeView.Items)
            {
                // Both file lists are emptied by DeleteAll just above and then rebuilt from the
                // x86 tree and then the x64 tree. Files unchecked in the UI therefore disappear
                // from the package even if the loaded .ard listed them.
                this.ApplyOnTreeView(root, ref packagingContext.Addons[0], true, false);
            }

            foreach (CustomTreeViewItem root in this.sboFileViewControl64.treeView.Items)
            {
                this.ApplyOnTreeView(root, ref packagingContext.Addons[0], false, false);
            }

            // A platform whose rebuilt install list is empty gets an empty AddonExe here. That
            // makes the matching block below skip it, so no folder, signature or copy is made for
            // that platform.
            this.ClearSurplusBinaryInfo(packagingContext);

            // 应用x86文件
            if (packagingContext.Addons[0].X86Config != null
                && packagingContext.Addons[0].X86Config.AddonExe != string.Empty)
            {
                // The x86 files go into a subfolder named by AppMain.StrFileX86, and ExeDir
                // records that same relative name, so the .ard points at the packaged location
                // rather than the source.
                x86Folder = Path.Combine(folder, AppMain.StrFileX86);
                ARDView.Tools.CreateDirectory(x86Folder, true);

                packagingContext.Addons[0].X86Config.ExeDir = AppMain.StrFileX86;

                string sig;

                // The signature is the MD5 of the command-line x86 path in command mode, or of the
                // AddonExe path in GUI mode, and is stored as AddonSig.
                if (AppMain.isOnCommandMode)
                {
                    sig = ARDView.Tools.CalculateMD5(AppMain.FileFolderX86);
                }
                else
                {
                    sig = ARDView.Tools.CalculateMD5(packagingContext.Addons[0].X86Config.AddonExe);
                }

                packagingContext.Addons[0].X86Config.AddonSig = sig;

                if (packagingContext.Addons[0].X86Config.Installation == null)
                {
                    // With no installation section this returns without writing the .ard or the
                    // zip.
                    return;
                }

                // Source file names are relative to the directory of the path in the x86 box. For
                // example, with a box "dir\\app.exe" and a file "lib\\x.dll", the code copies
                // "dir\\lib\\x.dll" to "<scratch>\\<x86>\\lib\\x.dll" and renames the tag to
                // "<x86>\\lib\\x.dll".
                var dir = sboFileViewControl._filePath.Text;

                FileInfo fi = new FileInfo(dir);

                var originalParentDir = fi.DirectoryName;

                // 拷贝文件
                if (!string.IsNullOrEmpty(originalParentDir))
                {
                    foreach (DeploymentFileTag file in packagingContext.Addons[0].X86Config.Installation.Files)
                    {
                        var oldFileName = Path.Combine(originalParentDir, file.FileName);
                        var newFileName = Path.Combine(x86Folder, file.FileName);

                        FileInfo fiFile = new FileInfo(newFileName);

                        // Nested relative names need their subfolders created inside the scratch
                        // folder before File.Copy, which does not create directories.
                        if (!fiFile.Directory.Exists)
                        {
                            ARDView.Tools.CreateDirectory(fiFile.Directory.FullName, true);
                        }

                        // A missing source file only prints a warning to the console. Its install
                        // tag keeps the unprefixed name, and packaging goes on.
                        if (File.Exists(oldFileName))
                        {
                            File.Copy(oldFileName, newFileName, true);

                            file.FileName = Path.Combine(AppMain.StrFileX86, file.FileName);
                        }
                        else
                        {
                            Console.WriteLine("Warning:Could not find the file listed in the " + oldFileName);
                        }
                    }

                    // Uninstall names are prefixed whether or not the matching copy above
                    // succeeded.
                    foreach (DeploymentFileTag file in packagingContext.Addons[0].X86Config.Uninstallation.Files)
                    {
                        file.FileName = Path.Combine(AppMain.StrFileX86, file.FileName);
                    }

                    // After copying, AddonExe is reduced to its bare file name. The path of the
                    // executable is then given by ExeDir plus this name.
                    var addonExePath = packagingContext.Addons[0].X86Config.AddonExe;

                    FileInfo fileInfo = new FileInfo(addonExePath);

                    packagingContext.Addons[0].X86Config.AddonExe = fileInfo.Name;
                }
            }

            // 应用x64文件
            if (packagingContext.Addons[0].X64Config != null
               && packagingContext.Addons[0].X64Config.AddonExe != string.Empty)
            {
                // The same steps as the x86 block, using the x64 box, the x64 subfolder and
                // AppMain.FileFolderX64 for the signature in command mode.
                x64Folder = Path.Combine(folder, AppMain.StrFileX64);
                ARDView.Tools.CreateDirectory(x64Folder, true);

                packagingContext.Addons[0].X64Config.ExeDir = AppMain.StrFileX64;

                string sig = null;
                if (AppMain.isOnCommandMode)
                {
                    sig = ARDView.Tools.CalculateMD5(AppMain.FileFolderX64);
                }
                else
                {
                    sig = ARDView.Tools.CalculateMD5(packagingContext.Addons[0].X64Config.AddonExe);
                }

                packagingContext.Addons[0].X64Config.AddonSig = sig;
                // As with x86, a missing installation section ends packaging here.
                if (packagingContext.Addons[0].X64Config.Installation == null)
                {
                    return;
                }

                var dir = sboFileViewControl64._filePath.Text;

                FileInfo fi = new FileInfo(dir);

                var originalParentDir = fi.DirectoryName;

                // 拷贝文件
                if (!string.IsNullOrEmpty(originalParentDir))
                {
                    foreach (DeploymentFileTag file in packagingContext.Addons[0].X64Config.Installation.Files)
                    {
                        var oldFileName = Path.Combine(originalParentDir, file.FileName);
                        var newFileName = Path.Combine(x64Folder, file.FileName);

                        FileInfo fiFile = new FileInfo(newFileName);

                        if (!fiFile.Directory.Exists)
                        {
                            ARDView.Tools.CreateDirectory(fiFile.Directory.FullName, true);
                        }

                        if (File.Exists(oldFileName))
                        {
                            File.Copy(oldFileName, newFileName, true);

                            file.FileName = Path.Combine(AppMain.StrFileX64, file.FileName);
                        }
                        else
                        {
                            Console.WriteLine("Warning:Could not find the file listed in the " + oldFileName);
                        }
                    }

                    foreach (DeploymentFileTag file in packagingContext.Addons[0].X64Config.Uninstallation.Files)
                    {
                        file.FileName = Path.Combine(AppMain.StrFileX64, file.FileName);
                    }

                    var addonExePath = packagingContext.Addons[0].X64Config.AddonExe;

                    FileInfo fileInfo = new FileInfo(addonExePath);

                    packagingContext.Addons[0].X64Config.AddonExe = fileInfo.Name;
                }
            }

            // 应用第三方附件
            if (sboExtremeApps.FilePath != string.Empty)
            {
                // One extra app file is copied into its own subfolder, and only the first XApps
                // entry is filled in with its name, folder and the control's TName and PName.
                xappFolder = Path.Combine(folder, AppMain.StrFileXAPP);
                ARDView.Tools.CreateDirectory(xappFolder, true);

                FileInfo fiXApp = new FileInfo(sboExtremeApps.FilePath);

                packagingContext.XApps[0].FileName = fiXApp.Name;
                packagingContext.XApps[0].Path = AppMain.StrFileXAPP;
                packagingContext.XApps[0].Name = sboExtremeApps.TName;
                packagingContext.XApps[0].PkgName = sboExtremeApps.PName;
                File.Copy(sboExtremeApps.FilePath, Path.Combine(xappFolder, fiXApp.Name), true);
            }

            //Save Ard File
            DataExchangeManager.Instance.SaveToXml(packagingContext, Path.Combine(folder, packagingContext.ExtName + ".ard"));

            // The .ard written into the scratch folder just above is named after the extension and
            // is packed together with the copied binaries. The order matters: the .ard must exist
            // before AddDirectory reads the folder.
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(folder);

                if (fileName == string.Empty)
                {
                    fileName = "c:\\ARDGenerator.zip";
                }

                // Save overwrites an existing zip at fileName.
                zip.Save(fileName);

                // If the first delete fails, every file and folder is set to Normal attributes
                // (for instance read-only copies) and the delete is retried. An exception from the
                // retry propagates out of Package after the zip has already been saved.
                try
                {
                    DirectoryInfo di = new DirectoryInfo(folder);
                    di.Delete(true);
                }
                catch
                {
                    DirectoryInfo directory = new DirectoryInfo(folder) { Attributes = FileAttributes.Normal };

                    foreach (FileSystemInfo info in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
                    {
                        info.Attributes = FileAttributes.Normal;
                    }

                    directory.Delete(true);
                }
                // Success is shown as a message box in the GUI and written to the console in
                // command mode.
                if (!AppMain.isOnCommandMode)
                {
                    ARDMessageBox.ShowInfo("You have successfully packaged your add-on at " + fileName);
                }
                else
                {
                    Console.WriteLine("Packaged successfully.");
                }
            }
        }

        private void btnPackage_Click(object sender, RoutedEventArgs e)
        {
            // The view model is passed through, but in GUI mode Package reads DataContext again
            // itself.
            this.Package((MainWindowViewModel)this.DataContext);
        }

        /// <summary>
        /// Empties a directory but keeps the directory itself: files are deleted first, then each
        /// subdirectory recursively.
        /// </summary>
        private void DeleteDir(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);

            foreach (var file in dir.GetFiles())
            {
                file.Delete();
            }

            foreach (var dd in dir.GetDirectories())
            {
                dd.Delete(true);
            }
        }

        /// <summary>
        /// When currentFolder is set, that folder is walked into a Nodes tree. Then the .ard is
        /// loaded into the view model, and only after that are the controls refreshed, because
        /// RefreshAllComponents reads the freshly loaded tag. The basic-info panel is shown again
        /// at the end because the refresh hides every panel.
        /// </summary>
        public void Load(string ardFileName)
        {
            Nodes root = new Nodes();

            if (!string.IsNullOrEmpty(currentFolder))
            {
                DirectoryInfo dir = new DirectoryInfo(currentFolder);
                this.GetRecurrsiveTreeFromDirectory(dir, root);
            }
            this.LoadARDFile(ardFileName);

            this.RefreshAllComponents();
            sboBasicInfor.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Prepares a deep clone the same way Package does: grids are copied back when a
        /// configuration exists, file lists are rebuilt from the trees, and empty platforms are
        /// cleared. It skips validation and file copying, so file names in the saved .ard stay
        /// tree-relative. Only a failure of the XML write is caught and reported; the success
        /// message appears only when the write did not throw.
        /// </summary>
        public void Save(string ardFileName)
        {
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;

            AddOnRegDataTag component = context._addOnRegTag;

            AddOnRegDataTag copycontext = DeepClone<AddOnRegDataTag>(component);

            if (copycontext == null)
            {
                return;
            }

            // Unlike Package, the copy of the grids here is guarded by a null check on
            // Configuration.
            if (copycontext.Configuration != null)
            {
                if (copycontext.Partnernmsp.ToUpper() != "SAP" || copycontext.PartnerName.ToUpper() != "SAP")
                {
                    this.CopyOldViewModelToAddonInformation(repositoryProp, copycontext.Configuration, "Repository");
                }
                this.CopyOldViewModelToAddonInformation(assignmentProp, copycontext.Configuration, "Assignment");
                this.CopyOldViewModelToAddonInformation(deploymentProp, copycontext.Configuration, "Deployment");
            }

            // Addons[0] must exist here; the clone is not checked for a null Addons array.
            TagBuilderService.GetBuilder<AddonTagBuilder>(copycontext.Addons[0]).DeleteAll();

            foreach (CustomTreeViewItem root in this.sboFileViewControl.treeView.Items)
            {
                this.ApplyOnTreeView(root, ref copycontext.Addons[0], true, false);
            }

            foreach (CustomTreeViewItem root in this.sboFileViewControl64.treeView.Items)
            {
                this.ApplyOnTreeView(root, ref copycontext.Addons[0], false, false);
            }

            this.ClearSurplusBinaryInfo(copycontext);

            // This flag keeps the success message from appearing after a failed write.
            bool isCompletedArdSave = true;
            try
            {
                DataExchangeManager.Instance.SaveToXml(copycontext, Path.Combine(ardFileName));
            }
            catch (Exception ex)
            {
                ARDMessageBox.ShowError(string.Format("Failed to save ard file {0}", ex.Message));

                isCompletedArdSave = false;
            }

            if (isCompletedArdSave)
            {
                ARDMessageBox.ShowInfo(string.Format("Save successfully at {0}", ardFileName));
            }

        }

        /// <summary>
        /// 导出加载addon之前要清理一下二进制文件文件及相关的信息
        /// </summary>
        /// <param name="addon"></param>
        private void ClearSurplusBinaryInfo(AddOnRegDataTag addon)
        {
            // Expects both platform configs and their Installation sections to be non-null. For
            // example, if nothing is checked in the x64 tree, the x64 install list is empty, so
            // AddonExe and AddonSig become "" and ExeDir becomes null, which Package then treats
            // as "no x64 part".
            if (addon.Addons[0].X86Config.Installation.Files.Length == 0)
            {
                addon.Addons[0].X86Config.AddonExe = "";
                addon.Addons[0].X86Config.AddonSig = "";
                addon.Addons[0].X86Config.ExeDir = null;
            }
            if (addon.Addons[0].X64Config.Installation.Files.Length == 0)
            {
                addon.Addons[0].X64Config.AddonExe = "";
                addon.Addons[0].X64Config.AddonSig = "";
                addon.Addons[0].X64Config.ExeDir = null;
            }

        }

        /// <summary>
        /// currentFolder is set before Load so that Load walks the folder that holds the chosen
        /// .ard.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = "ARD Files(*.ard)|*.ard";

            if (ofd.ShowDialog() == true)
            {
                FileInfo file = new FileInfo(ofd.FileName);

                currentFolder = file.DirectoryName;

                this.Load(file.FullName);
            }
        }

        public void LoadARDFile(string filePath)
        {
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;
            // The view model does the reading. This window only triggers it, and
            // RefreshAllComponents must follow for the UI to show the result.
            context.LoadARD(filePath);
        }

        /// <summary>
        /// Hides every panel, then reloads each control from the current tag. The file views load
        /// before the COM controls, because each COM control is given its file view as a source.
        /// Finally the parameter grids are rebuilt and rebound.
        /// </summary>
        public void RefreshAllComponents()
        {
            this.closeAll();// 清空页面所有内容
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;
            sboFileViewControl.Load(context._addOnRegTag.Addons[0], true);
            sboFileViewControl64.Load(context._addOnRegTag.Addons[0], true);
            sboCompat.Load(context._addOnRegTag, true);
            comControl64.Load(context._addOnRegTag.Addons[0], true, sboFileViewControl64);
            comControl.Load(context._addOnRegTag.Addons[0], true, sboFileViewControl);
            sboBasicInfor.Load(context._addOnRegTag);
            sboExtremeApps.Load(context._addOnRegTag.XApps[0], true);

            // Uses the same partner test as Package and Save, so the repository grid is filled
            // only in the cases where it will be written back.
            if (context._addOnRegTag.Partnernmsp.ToUpper() != "SAP" || context._addOnRegTag.PartnerName.ToUpper() != "SAP")
            {
                this.CopyAddonInformationToOldViewModel(repositoryProp, context._addOnRegTag.Configuration, "Repository");
            }
            this.CopyAddonInformationToOldViewModel(deploymentProp, context._addOnRegTag.Configuration, "Deployment");
            this.CopyAddonInformationToOldViewModel(assignmentProp, context._addOnRegTag.Configuration, "Assignment");

            // The grids are rebound to the window's own objects, replacing any tag that
            // ApplyOnParamtersDataContext may have set earlier.
            this.Paramters.DataContext = this.assignmentProp;
            this.shareParamters.DataContext = this.deploymentProp;
        }

        /// <summary>
        /// Acts as the tab switch: each tab handler collapses every panel with this and then shows
        /// its own.
        /// </summary>
        private void closeAll()
        {
            sboFileViewControl.Visibility = Visibility.Collapsed;
            sboFileViewControl64.Visibility = Visibility.Collapsed;
            comControl.Visibility = Visibility.Collapsed;
            comControl64.Visibility = Visibility.Collapsed;
            sboCompat.Visibility = Visibility.Collapsed;
            sboBasicInfor.Visibility = Visibility.Collapsed;
            sboExtremeApps.Visibility = Visibility.Collapsed;
            shareParamters.Visibility = Visibility.Collapsed;
            Paramters.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This handler has an empty body, so checking this tab changes nothing.
        /// </summary>
        private void lblBtnCompatibility_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void lblBtnExtremeApps_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            sboExtremeApps.Visibility = Visibility.Visible;

            // If the control already holds a file path or a name, it is not reloaded, so edits
            // made there survive switching tabs.
            if (sboExtremeApps.FilePath.Length != 0 || sboExtremeApps.Name.Length != 0)
            {
                return;
            }

            //Load OtherViews
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;
            sboExtremeApps.Load(context._addOnRegTag.XApps[0], true);
        }

        public void LoadSboInformation()
        {
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;
            sboBasicInfor.Load(context._addOnRegTag);
        }

        private void lblSBOCompatibility_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            sboCompat.Visibility = Visibility.Visible;

            //Load OtherViews
            MainWindowViewModel context = (MainWindowViewModel)this.DataContext;

            // The compatibility control is reloaded from the tag on every visit.
            sboCompat.Load(context._addOnRegTag, true);
        }

        /// <summary>
        /// On the first visit only, the x86 file tree is loaded. In GUI-on-command mode with a
        /// preset x86 path, the code loads with false, sets FilePath to that path and loads again
        /// with true. Otherwise a single load with false is done.
        /// </summary>
        private void lbl86_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            sboFileViewControl.Visibility = Visibility.Visible;

            if (isFirstInto_86 == false)
            {
                return;
            }
            isFirstInto_86 = false;

            MainWindowViewModel context = (MainWindowViewModel)DataContext;

            bool isX86x64ARDEmpty = true;

            if (AppMain.GUIonCommand && AppMain.FileFolderX86 != string.Empty)
            {
                sboFileViewControl.Load(context._addOnRegTag.Addons[0], false);

                sboFileViewControl.FilePath = AppMain.FileFolderX86;

                sboFileViewControl.Load(context._addOnRegTag.Addons[0], true);

                isX86x64ARDEmpty = false;
            }

            if (isX86x64ARDEmpty)
            {
                sboFileViewControl.Load(context._addOnRegTag.Addons[0], false);
            }
        }

        /// <summary>
        /// The same first-visit logic as lbl86_Checked, for the x64 file view and
        /// AppMain.FileFolderX64.
        /// </summary>
        private void lbl64_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            sboFileViewControl64.Visibility = Visibility.Visible;

            if (isFirstInto_64 == false)
            {
                return;
            }
            isFirstInto_64 = false;

            MainWindowViewModel context = (MainWindowViewModel)DataContext;

            bool isX86x64ARDEmpty = true;

            if (AppMain.GUIonCommand && AppMain.FileFolderX64 != string.Empty)
            {
                sboFileViewControl64.Load(context._addOnRegTag.Addons[0], false);

                sboFileViewControl64.FilePath = AppMain.FileFolderX64;

                sboFileViewControl64.Load(context._addOnRegTag.Addons[0], true);

                isX86x64ARDEmpty = false;
            }

            if (isX86x64ARDEmpty)
            {
                sboFileViewControl64.Load(context._addOnRegTag.Addons[0], false);
            }
        }

        /// <summary>
        /// The 32-bit COM list is rebuilt from the x86 file view only when that view's selection
        /// has changed. The flag is then cleared, so later visits keep the COM checks already made.
        /// </summary>
        private void lbl32COM_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            comControl.Visibility = Visibility.Visible;

            MainWindowViewModel context = (MainWindowViewModel)DataContext;

            if (sboFileViewControl.IsFileSelectionChanged == true)
            {
                comControl.Load(context._addOnRegTag.Addons[0], true, sboFileViewControl);
                sboFileViewControl.IsFileSelectionChanged = false;
            }
        }

        /// <summary>
        /// The same as the 32-bit handler, pairing the 64-bit COM list with the x64 file view.
        /// </summary>
        private void lbl64COM_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            comControl64.Visibility = Visibility.Visible;

            MainWindowViewModel context = (MainWindowViewModel)DataContext;

            if (sboFileViewControl64.IsFileSelectionChanged == true)
            {
                comControl64.Load(context._addOnRegTag.Addons[0], true, sboFileViewControl64);
                sboFileViewControl64.IsFileSelectionChanged = false;
            }
        }

        private void lblSharedparamaters_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            shareParamters.Visibility = Visibility.Visible;

            // Rebinds only when the binding was cleared, so an existing DataContext, and any edits
            // in it, are kept.
            if (shareParamters.DataContext == null)
            {
                shareParamters.DataContext = this.deploymentProp;
            }
        }

        private void lblparamaters_Checked(object sender, RoutedEventArgs e)
        {
            this.closeAll();
            Paramters.Visibility = Visibility.Visible;

            if (Paramters.DataContext == null)
            {
                Paramters.DataContext = this.assignmentProp;
            }
        }

        private void lblBasicInfor_Checked(object sender, RoutedEventArgs e)
        {
            // The basic info is reloaded from the tag on every visit, so values typed there come
            // from the tag and not from an earlier visit.
            this.closeAll();
            sboBasicInfor.Visibility = Visibility.Visible;
            this.LoadSboInformation();
        }

        #region ParamtersMethods

        /// <summary>
        /// Copies one grid back into a configuration tag: the matching section is cleared, then one
        /// property tag is created for each grid row that is not Collapsed or Hidden, and within it
        /// one valid-value tag for each visible valid value. propertyType must be exactly
        /// "Deployment", "Assignment" or "Repository"; with any other string nothing is cleared and
        /// pt stays null. For example, rows A (visible) and B (collapsed) leave the section holding
        /// only A.
        /// </summary>
        private void CopyOldViewModelToAddonInformation(PropertyConfigurationInfo configInfo, ConfigurationTag newConfigInfo, string propertyType)
        {
            if (configInfo == null)
            {
                return;
            }

            if (newConfigInfo == null)
            {
                return;
            }

            if (propertyType.Equals("Deployment"))
            {
                TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).ClearDeploymentProperty();
            }
            else if (propertyType.Equals("Assignment"))
            {
                TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).ClearAssignmentProperty();
            }
            else if (propertyType.Equals("Repository"))
            {
                TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).ClearRepositoryProperty();
            }

            foreach (BaseProperty p in configInfo.PropertyItems)
            {

                // A hidden row is left out of the tag entirely, so its value is not saved or
                // packaged.
                if (p.Visible == Visibility.Collapsed || p.Visible == Visibility.Hidden)
                {
                    continue;
                }

                PropertyTag pt = null;

                if (propertyType.Equals("Deployment"))
                {
                    pt = TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).CreateDeploymentProperty();
                }
                else if (propertyType.Equals("Assignment"))
                {
                    pt = TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).CreateAssignmentProperty();
                }
                else if (propertyType.Equals("Repository"))
                {
                    pt = TagBuilderService.GetBuilder<ConfigurationTagBuilder>(newConfigInfo).CreateRepositoryProperty();
                }

                // Name, value and description come from the grid row. The valid values follow in
                // grid order, skipping hidden ones.
                pt.Name = p.PropertyName;
                pt.Value = p.PropertyValue;
                pt.Description = p.PropertyDescription;

                foreach (PropertyValid validvalue in p.ValidValueList)
                {
                    if (validvalue.IsVisible == Visibility.Hidden || validvalue.IsVisible == Visibility.Collapsed)
                    {
                        continue;
                    }

                    ValidValueTag vt = TagBuilderService.GetBuilder<PropertyTagBuilder>(pt).CreateValidValue();
                    vt.DisplayValue = validvalue.DisplayValue;
                    vt.Value = validvalue.ValidValue;
                }
                TagBuilderService.UpdateTags();
            }
        }

        /// <summary>
        /// Fills one grid from a configuration tag, the reverse of
        /// CopyOldViewModelToAddonInformation. The grid's items are cleared first, then one row per
        /// property tag is added with its valid values in tag order. Properties of the chosen
        /// section must not be null, because they are enumerated without a check; a null ValueList
        /// just gives a row with no valid values.
        /// </summary>
        private void CopyAddonInformationToOldViewModel(PropertyConfigurationInfo configInfo, ConfigurationTag newConfigInfo, string propertyType)
        {
            if (configInfo == null)
            {
                return;
            }

            if (newConfigInfo == null)
            {
                return;
            }
            configInfo.PropertyItems.Clear();

            if (propertyType.Equals("Deployment"))
            {
                DeploymentTag property = newConfigInfo.Deployment;

                foreach (PropertyTag pt in property.Properties)
                {
                    BaseProperty p = new BaseProperty();
                    p.PropertyName = pt.Name;
                    p.PropertyValue = pt.Value;
                    p.PropertyDescription = pt.Description;

                    if (pt.ValueList != null)
                    {
                        foreach (ValidValueTag validvalue in pt.ValueList)
                        {
                            PropertyValid vv = new PropertyValid();
                            vv.DisplayValue = validvalue.DisplayValue;
                            vv.ValidValue = validvalue.Value;

                            p.ValidValueList.Add(vv);
                        }
                    }
                    configInfo.PropertyItems.Add(p);
                }
            }
            else if (propertyType.Equals("Assignment"))
            {
                AssignmentTag property = newConfigInfo.Assignment;

                foreach (PropertyTag pt in property.Properties)
                {
                    BaseProperty p = new BaseProperty();
                    p.PropertyName = pt.Name;
                    p.PropertyValue = pt.Value;
                    p.PropertyDescription = pt.Description;

                    if (pt.ValueList != null)
                    {
                        foreach (ValidValueTag validvalue in pt.ValueList)
                        {
                            PropertyValid vv = new PropertyValid();
                            vv.DisplayValue = validvalue.DisplayValue;
                            vv.ValidValue = validvalue.Value;

                            p.ValidValueList.Add(vv);
                        }
                    }
                    configInfo.PropertyItems.Add(p);
                }
            }
            else if (propertyType.Equals("Repository"))
            {
 
                // The repository branch works like the other two, but reads from the Repository
                // section.
                RepositoryTag property = newConfigInfo.Repository;

                foreach (PropertyTag pt in property.Properties)
                {
                    BaseProperty p = new BaseProperty();
                    p.PropertyName = pt.Name;
                    p.PropertyValue = pt.Value;
                    p.PropertyDescription = pt.Description;

                    if (pt.ValueList != null)
                    {
                        foreach (ValidValueTag validvalue in pt.ValueList)
                        {
                            PropertyValid vv = new PropertyValid();
                            vv.DisplayValue = validvalue.DisplayValue;
                            vv.ValidValue = validvalue.Value;

                            p.ValidValueList.Add(vv);
                        }
                    }
                    configInfo.PropertyItems.Add(p);
                }
            }
        }

        #endregion ParamtersMethods

        /// <summary>
        /// Builds a Nodes tree from backslash-separated relative paths and removes the plain names
        /// from the list it is given. Example with root Name "":
        /// ["a.dll","bin\\b.dll","bin\\x\\c.dll"] adds "a.dll", then a node "bin" built from
        /// ["b.dll","x\\c.dll"], which holds "bin\\b.dll" and a node "bin\\x" holding
        /// "bin\\x\\c.dll".
        /// </summary>
        public Nodes GetRecurrsiveTreeFromList(List<string> input, Nodes root)
        {
            if (input.Count == 0)
            {
                return root;
            }

            // Walking backwards lets RemoveAt drop an entry without shifting the entries not yet
            // visited. As a side effect, plain files are added in reverse list order.
            for (int i = input.Count - 1; i >= 0; i--)
            {
                if (!input[i].Contains("\\"))
                {
                    Nodes n = new Nodes();

                    n.Name = root.Name == string.Empty ? input[i] : root.Name + "\\" + input[i];

                    root.Items.Add(n);
                    input.RemoveAt(i);
                }
            }

            if (input.Count == 0)
            {
                return root;
            }

            List<string> keys = new List<string>();

            foreach (string str in input)
            {
                // The first path segment groups the remaining entries. keys keeps each folder
                // once, in first-seen order.
                string key = str.Split(new char[] { '\\' })[0];
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
            }
            foreach (string key in keys)
            {
                Nodes n = new Nodes();
                n.Name = root.Name == string.Empty ? key : root.Name + "\\" + key;

                List<string> new_enumberable = new List<string>();

                foreach (string str in input)
                {
                    if (str.StartsWith(key + "\\"))
                    {
                        // Strips "key\\" so the recursive call sees paths relative to that folder.
                        // For example, "bin\\x\\c.dll" becomes "x\\c.dll".
                        new_enumberable.Add(str.Substring(key.Length + 1, str.Length - key.Length - 1));
                    }
                }

                root.Items.Add(GetRecurrsiveTreeFromList(new_enumberable, n));
            }
            return root;
        }

        /// <summary>
        /// Mirrors a directory on disk into Nodes: files first, then subdirectories, recursively.
        /// Each Name is the path relative to the starting root, joined with backslashes.
        /// </summary>
        public Nodes GetRecurrsiveTreeFromDirectory(DirectoryInfo dir, Nodes root)
        {
            foreach (FileInfo file in dir.GetFiles())
            {
                Nodes n = new Nodes();

                n.Name = root.Name == string.Empty ? file.Name : root.Name + "\\" + file.Name;

                root.Items.Add(n);
            }

            foreach (DirectoryInfo sub_dir in dir.GetDirectories())
            {
                Nodes n = new Nodes();

                n.Name = root.Name == string.Empty ? sub_dir.Name : root.Name + "\\" + sub_dir.Name;

                root.Items.Add(GetRecurrsiveTreeFromDirectory(sub_dir, n));
            }
            return root;
        }

        /// <summary>
        /// A plain tree node: Name holds the path relative to the top node, and Items holds the
        /// child nodes.
        /// </summary>
        public class Nodes
        {
            public readonly List<Nodes> Items = new List<Nodes>();

            public string Name = string.Empty;
        }

        /// <summary>
        /// Builds a UI tree for one directory on disk and marks the entries named in input, which
        /// are paths relative to input_dir. Every file in input_dir except .ard files becomes a
        /// leaf. A listed file that is missing on disk, or a listed subfolder that does not exist,
        /// raises an exception. Only subfolders named in input are added as nodes.
        /// </summary>
        public static CustomTreeViewItem CopyAddoninformationToTreeView(CustomTreeViewItem root, List<string> input, DirectoryInfo input_dir)
        {
            if (input.Count == 0)
            {
                return root;
            }

            int checkcount = 0;
            int uncheckcount = 0;
            int uncommonfile = 0;

            List<string> list = new List<string>();

            // Plain names are moved from input into list with root's prefix added, so the disk
            // scan below can match them by FileName.
            for (int i = input.Count - 1; i >= 0; i--)
            {
                if (!input[i].Contains("\\"))
                {
                    string fileName = root.FileName == string.Empty ? input[i] : root.FileName + "\\" + input[i];

                    list.Add(fileName);

                    input.RemoveAt(i);
                }
            }

            CustomTreeViewItem n;

            foreach (FileInfo file in input_dir.GetFiles())
            {
                // The .ard file sitting in the folder never becomes a selectable entry.
                if (file.FullName.EndsWith(".ard"))
                {
                    continue;
                }

                n = new CustomTreeViewItem();

                n.FileName = root.FileName == string.Empty ? file.Name : root.FileName + "\\" + file.Name;

                if (list.Contains(n.FileName))
                {
                    // A listed file becomes an indeterminate (null) leaf rather than true. It
                    // still counts as checked for the parent's state and still passes
                    // ApplyOnTreeView, which skips only false.
                    n.IsChecked = null;
                    list.Remove(n.FileName);
                    checkcount++;
                }
                else
                {
                    uncheckcount++;
                }

                root.Children.Add(n);
            }

            // Whatever is left in list was named by the .ard but is not in this directory.
            if (list.Count != 0)
            {
                throw new Exception("Some files are selected but not contained in dir");
            }

            // With no nested paths left, the scan stops here. Subfolders on disk that the .ard
            // does not name are never added to the tree.
            if (input.Count == 0)
            {
                return root;
            }

            List<string> keys = new List<string>();

            foreach (string str in input)
            {
                string key = str.Split(new char[] { '\\' })[0];
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
            }

            // For each named subfolder, the method recurses with the entries under it. A subfolder
            // whose entry list comes out empty returns at once with the state it was created with,
            // and its files are not scanned.
            foreach (string key in keys)
            {
                string desPath = Path.Combine(input_dir.FullName, key);

                DirectoryInfo des = new DirectoryInfo(desPath);

                if (!des.Exists)
                {
                    throw new Exception(string.Format("{0} does not exist", des.FullName));
                }

                CustomTreeViewItem subnode = new CustomTreeViewItem();

                subnode.FileName = root.FileName == string.Empty ? key : root.FileName + "\\" + key;

                List<string> new_enumberable = new List<string>();

                foreach (string str in input)
                {
                    if (str.StartsWith(key + "\\"))
                    {
                        new_enumberable.Add(str.Substring(key.Length + 1, str.Length - key.Length - 1));
                    }
                }

                CustomTreeViewItem new_tree =
                    CopyAddoninformationToTreeView(subnode, new_enumberable, des);

                if (new_tree.IsChecked == true)
                {
                    checkcount++;
                }
                else if (new_tree.IsChecked == false)
                {
                    uncheckcount++;
                }
                else if (new_tree.IsChecked == null)
                {
                    uncommonfile++;
                }

                root.Children.Add(new_tree);
            }

            // The parent's state rolls up from its children: null if any child subfolder came back
            // null, false if nothing was counted as checked, and otherwise true. For example, a
            // folder with one listed file and three unlisted files becomes true.
            if (uncommonfile != 0)
            {
                root.IsChecked = null;
            }
            else if (checkcount == 0)
            {
                root.IsChecked = false;
            }
            else
            {
                root.IsChecked = true;
            }
            return root;
        }

        public List<string> ConvertTreeToList(CustomTreeViewItem root, bool isCOM)
        {
            if (root.Children.Count == 0)
            {
                return null;
            }

            List<string> fileNameList = new List<string>();

            foreach (CustomTreeViewItem child in root.Children)
            {

            }

            return fileNameList;
        }

        public static void CopyTreeViewInformatinoToAddonInformation(CustomTreeViewItem root, AddonPlatformConfigTag addon, bool isCOM)
        {
        }

        /// <summary>
        /// Copies an object graph by binary serialization into a memory stream and back. Every
        /// object reachable from obj must be serializable, or Serialize throws.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                // The stream is rewound so that Deserialize reads from the start of what was just
                // written.
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// Writes the current state to the .ard path chosen in the dialog, through Save. Nothing
        /// happens on cancel.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();

            ofd.Filter = "ARD Files(*.ard)|*.ard";
            if (ofd.ShowDialog() == true)
            {
                FileInfo file = new FileInfo(ofd.FileName);

                this.Save(file.FullName);
            }
        }

        /// <summary>
        /// Before loading, currentFolder is cleared so that Load skips the directory walk, and the
        /// .ard's folder is recorded. Both file views are flagged as changed, so the COM tabs
        /// rebuild their lists on the next visit, and their select-all boxes are cleared.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ARD Files(*.ard)|*.ard";
            if (ofd.ShowDialog() == true)
            {
                FileInfo file = new FileInfo(ofd.FileName);

                MainWindow.currentFolder = string.Empty;
                MainWindow.ardFilePath = file.DirectoryName;

                this.sboFileViewControl.IsFileSelectionChanged = true;
                this.sboFileViewControl.select_all.IsChecked = false;

                this.sboFileViewControl64.IsFileSelectionChanged = true;
                this.sboFileViewControl64.select_all.IsChecked = false;

                this.Load(file.FullName);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saves to the source path given to the program. This button is visible only in the
            // command-line modes set up in the constructor.
            this.Save(AppMain.SourceFilePath);
        }

        #endregion Methods
    }
}
