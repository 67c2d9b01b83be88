/*
 * Shows a lazily loaded tree of drives, folders and optionally files so the user can pick a path
 * on the local machine, the agent's server or the database server. The tree is kept one level
 * ahead of what is visible: building a level also loads each new node's children, so expander
 * arrows appear, and expanding a node loads its grandchildren. FolderLocation decides whether
 * listings come from FileSystemUtility or from the agent FileService. The chosen node's path is
 * rebuilt from the header names of its ancestors and written to the selectedPath text box. When
 * picking folders, OK first checks that the path can be written.
 */
using System;
using System.IO;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.Globalization;
using Forms = System.Windows.Forms;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPFolderBrowserForm.xaml의 상호 작용 논리
    /// </summary>
    public partial class RSPFolderBrowserForm : FixedWindow
    {
        /// <summary>
        /// When true, files are listed as leaf nodes and OK skips the write-permission check.
        /// </summary>
        private bool isShowFile = false;
        private FolderLocation folderLocation;
        private string initialPath;
        /// <summary>
        /// Set from the constructor argument; false lets OK accept any folder without probing it.
        /// </summary>
        private bool checkWritePermission;
        public bool IsShowFile
        {
            get { return isShowFile; }
            set { isShowFile = value; }
        }
        public FolderLocation FolderLocation
        {
            get { return folderLocation; }
            set { folderLocation = value; }
        }
        /// <summary>
        /// Reads the text box, so it returns whatever that box holds, normally the path of the last
        /// selected node.
        /// </summary>
        public string SelectedPath
        {
            get { return selectedPath.Text; }
        }

        public RSPFolderBrowserForm(string path, FolderLocation location, bool checkPathWritePermission = true)
        {
            InitializeComponent();
            Loaded += RSPFolderBrowserForm_Loaded;
            FolderLocation = location;
            initialPath = path;
            checkWritePermission = checkPathWritePermission;
            if (this.FolderLocation == FolderLocation.Local)
            {
                locationLabel.Content = GeneralResources.File_Location_Local;
            }
            else if (this.FolderLocation == FolderLocation.Server)
            {
                locationLabel.Content = GeneralResources.File_Location_Server;
            }
        }

        /// <summary>
        /// With no starting path only the top level is built; otherwise the tree is also opened
        /// down to that path.
        /// </summary>
        private void RSPFolderBrowserForm_Loaded(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(initialPath))
            {
                CreateSubNodes(null);
            }
            else
            {
                CreateNodeByPath(initialPath);
            }
        }

        /// <summary>
        /// Builds the top level, then walks the path one segment at a time, selecting and expanding
        /// each matching node.
        /// </summary>
        private void CreateNodeByPath(string filePath)
        {
            CreateSubNodes(null);
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            // On Windows "C:\Temp\Logs" splits into "C:", "Temp" and "Logs", which match the disk
            // and folder display names.
            string[] paths = filePath.Split(Path.DirectorySeparatorChar);
            if (paths == null)
            {
                return;
            }
            var collection = fileBrowser.Items;
            for (int i = 0; i < paths.Length; i++)
            {
                string path = paths[i];
                TreeViewItem node = FindNode(collection, path);
                if (node == null)
                {
                    // A segment with no matching node ends the walk, including the empty segment
                    // left by a trailing separator.
                    break;
                }
                node.IsSelected = true;
                if (IsFolderNode(node) == false)
                {
                    // A file node has no children, so the walk stops once one is reached.
                    break;
                }
                // Expanding raises Expanded, and treeNode_Expanded loads the next level before the
                // loop searches node.Items.
                node.IsExpanded = true;
                collection = node.Items;
            }
        }

        /// <summary>
        /// Called with null for the top level or with a node being expanded; fills that level or,
        /// if it already has children, loads one level below each child.
        /// </summary>
        private void CreateSubNodes(TreeViewItem node)
        {
            // A node already expanded once is skipped, so its children are not listed twice.
            if (ProcessNode(node))
            {
                return;
            }
            ItemCollection nodeCollection = null;
            if (node == null)
            {
                nodeCollection = fileBrowser.Items;
            }
            else
            {
                nodeCollection = node.Items;
            }
            // An empty collection means this level has never been built; at the top level the
            // empty path lists the drive names.
            if (nodeCollection.Count == 0)
            {
                string path = "";

                if (node != null)
                {
                    path = GetPathForCurNode(node);
                }
                string[] subFolders = GetSubFolderNames(path);
                string[] files = GetFileNames(path);
                if (subFolders != null)
                {
                    foreach (string subFolder in subFolders)
                    {
                        string displayName = subFolder;
                        if (node == null)
                        {
                            // Top-level names get a colon, e.g. "C" is shown as "C:", which path
                            // building and CreateNodeByPath rely on.
                            displayName += ":";
                        }

                        TreeViewItem folderNode = new TreeViewItem();
                        folderNode.HeaderTemplate = (DataTemplate)FindResource("treeViewItemHeader");
                        folderNode.Expanded += treeNode_Expanded;

                        folderNode.Header = new UIFileFolderBrowserItem { DisplayName = displayName, ItemType = ItemType.Disk};

                        // Each new top-level node gets its own children now, e.g. the listing of
                        // "C:\", so it shows an expander before it is opened.
                        string[] currentFolders = GetSubFolderNames(path + displayName + "\\");
                        string[] currentFiles = GetFileNames(path + displayName + "\\");
                        AddFolderNodes(folderNode.Items, currentFolders);
                        if (IsShowFile)
                        {
                            AddFileNodes(folderNode.Items, currentFiles);
                        }

                        nodeCollection.Add(folderNode);
                        folderNode.BringIntoView();
                    }
                }

                if (IsShowFile)
                {
                    AddFileNodes(nodeCollection, files);
                }
            }
            else
            {
                // The children already exist from the earlier pass, so only their children are
                // loaded here.
                foreach (TreeViewItem newNode in nodeCollection)
                {
                    string path = GetPathForCurNode(newNode);
                    string[] subFolders = GetSubFolderNames(path);
                    string[] files = GetFileNames(path);
                    AddFolderNodes(newNode.Items, subFolders);
                    if (IsShowFile)
                    {
                        AddFileNodes(newNode.Items, files);
                    }
                }
            }
        }

        /// <summary>
        /// Tag serves as an "already expanded" flag: the first call sets it and returns false,
        /// later calls return true; null (the top level) is never flagged.
        /// </summary>
        private bool ProcessNode(TreeViewItem node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Tag != null && (bool)node.Tag)
            {
                return true;
            }
            node.Tag = true;
            return false;
        }

        /// <summary>
        /// Lists the folder names under a path from the source chosen by FolderLocation; null comes
        /// back for an unknown location or a null service reply, and callers skip null.
        /// </summary>
        private string[] GetSubFolderNames(string parentNodePath)
        {
            if (this.FolderLocation == FolderLocation.Local)
            {
                return FileSystemUtility.GetSubFolders(parentNodePath);
            }
            else if (this.FolderLocation == FolderLocation.Server)
            {
                var subFolders = AgentConsoleController.Instance.FileService.GetSubFolders(FileContentLocationType.Service, parentNodePath);
                if (subFolders != null)
                {
                    // The service result is copied into a plain string array so every branch
                    // returns the same type.
                    return (new System.Collections.Generic.List<string>(subFolders)).ToArray();
                }
                return null;
            }
            else if (this.FolderLocation == FolderLocation.DatabaseServer)
            {
                var subFolders = AgentConsoleController.Instance.FileService.GetSubFolders(FileContentLocationType.Database, parentNodePath);
                if (subFolders != null)
                {
                    return (new System.Collections.Generic.List<string>(subFolders)).ToArray();
                }
                return null;
            }
            return null;
        }

        private string[] GetFileNames(string parentNodePath)
        {
            if (this.FolderLocation == FolderLocation.Local)
            {
                return FileSystemUtility.GetFolderFiles(parentNodePath);
            }
            else if (this.FolderLocation == FolderLocation.Server)
            {
                var files = AgentConsoleController.Instance.FileService.GetFilesInFolder(FileContentLocationType.Service, parentNodePath);
                if (files != null)
                {
                    return (new System.Collections.Generic.List<string>(files)).ToArray();
                }
                return null;
            }
            else if (this.FolderLocation == FolderLocation.DatabaseServer)
            {
                var files = AgentConsoleController.Instance.FileService.GetFilesInFolder(FileContentLocationType.Database, parentNodePath);
                if (files != null)
                {
                    return (new System.Collections.Generic.List<string>(files)).ToArray();
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Joins ancestor header names, adding a backslash after disks and folders only, e.g. "C:"
        /// &gt; "Temp" &gt; "a.log" gives "C:\Temp\a.log" and a selected folder "Temp" gives
        /// "C:\Temp\".
        /// </summary>
        private string GetPathForCurNode(TreeViewItem tnode)
        {
            string path = "";
            if (tnode == null)
            {
                return path;
            }
            // A top-level item's Parent is the TreeView, not a TreeViewItem, which ends the
            // recursion.
            if (tnode.Parent != null && tnode.Parent.GetType() == typeof(TreeViewItem))
            {
                path = GetPathForCurNode((TreeViewItem)tnode.Parent);
                path += tnode.Header.ToString() + (IsFolderNode(tnode) ? "\\" : string.Empty);
            }
            else
            {
                path = tnode.Header.ToString() + (IsFolderNode(tnode) ? "\\" : string.Empty);
            }
            return path;
        }

        /// <summary>
        /// Adds child-less folder nodes; their contents load when their parent is expanded.
        /// </summary>
        private void AddFolderNodes(ItemCollection nodeCollection, string[] folderNames)
        {
            if (folderNames == null)
            {
                return;
            }

            foreach (string folderName in folderNames)
            {
                TreeViewItem fileNode = new TreeViewItem();
                
                fileNode.HeaderTemplate = (DataTemplate)FindResource("treeViewItemHeader");
                fileNode.Expanded += treeNode_Expanded;

                // "C:" 형식으로 들어오면 Disk로 표시하고 이외는 하위 폴더로 출력
                if (folderName.Contains(":"))
                {
                    fileNode.Header = new UIFileFolderBrowserItem { DisplayName = folderName, ItemType = ItemType.Disk};
                }
                else
                {
                    fileNode.Header = new UIFileFolderBrowserItem { DisplayName = folderName, ItemType = ItemType.Folder };
                }
                
                nodeCollection.Add(fileNode);
            }
        }

        /// <summary>
        /// File nodes get the Expanded handler too, but with no children they never raise it.
        /// </summary>
        private void AddFileNodes(ItemCollection nodeCollection, string[] fileNames)
        {
            if (fileNames == null)
            {
                return;
            }

            foreach (string fileName in fileNames)
            {
                TreeViewItem fileNode = new TreeViewItem();
                fileNode.HeaderTemplate = (DataTemplate)FindResource("treeViewItemHeader");
                fileNode.Header = new UIFileFolderBrowserItem { DisplayName = fileName, ItemType = ItemType.File};
                fileNode.Expanded += treeNode_Expanded;
                nodeCollection.Add(fileNode);
            }
        }

        /// <summary>
        /// Compares header text, which is DisplayName, ignoring case, and returns the first match
        /// or null.
        /// </summary>
        private TreeViewItem FindNode(ItemCollection collection, string name)
        {
            if (collection == null)
            {
                return null;
            }
            foreach (TreeViewItem node in collection)
            {
                if (node.Header.ToString().Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Disks and folders both count as folders; a node without a header does not.
        /// </summary>
        private bool IsFolderNode(TreeViewItem node)
        {
            if (node.Header != null)
            {
                if(((UIFileFolderBrowserItem) node.Header).ItemType != ItemType.File)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Expanded is a routed event that bubbles, so ancestors' handlers also run with themselves
        /// as sender; ProcessNode makes those already-expanded ancestors return at once.
        /// </summary>
        private void treeNode_Expanded(object sender, RoutedEventArgs e)
        {
            CreateSubNodes((TreeViewItem)sender);
            // OriginalSource is the node the user actually expanded, which may differ from sender.
            TreeViewItem tnode = (TreeViewItem)e.OriginalSource;
            foreach (TreeViewItem node in tnode.Items)
            {
                node.BringIntoView();
            }
            tnode.BringIntoView();
        }

        private void fileBrowser_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (sender != null)
            {
                // Any selection change, including a file node, rewrites the path shown in the text
                // box.
                selectedPath.Text = GetPathForCurNode((TreeViewItem)fileBrowser.SelectedItem);
            }
        }

        /// <summary>local dialog을 만드는 함수</summary>
        /// 
        /// <returns>만든 OpenFileDialog 객체</returns>
        public static Forms.OpenFileDialog CreateLocalOpenFileDialog()
        {
            // OpenFileDialog 클립 선언
            Forms.OpenFileDialog openFileDialog = new Forms.OpenFileDialog();

            // file dialog 생성
            return openFileDialog;
        }


        /// <summary>local SaveFileDialog을 만드는 함수</summary>
        /// 
        /// <returns>SaveFileDialog객체</returns>
        public static Forms.SaveFileDialog CreateLocalSaveFileDialog()
        {
            // SaveFileDialog 클립 선언
            Forms.SaveFileDialog saveFileDialog = new Forms.SaveFileDialog();

            // file dialog 생성
            return saveFileDialog;
        }


        /// <summary>local OpenFolderDialog을 만드는 함수</summary>
        /// 
        /// <returns>FolderBrowserDialog객체</returns>
        public static Forms.FolderBrowserDialog CreateLocalFolderBrowserDialog()
        {
            // Folder Browser 
            Forms.FolderBrowserDialog folderBrowserDialog = new Forms.FolderBrowserDialog();

            // folder dialog 생성
            return folderBrowserDialog;
        }

        /// <summary>
        /// Creates and deletes an empty probe file named by the current file time. Any exception,
        /// including for an empty or unreachable path, counts as no permission. A Server or
        /// DatabaseServer folder is probed by the agent on that machine.
        /// </summary>
        private bool HasWritePermission()
        {
            try
            {
                if (this.FolderLocation == FolderLocation.Server)
                {
                    return AgentConsoleController.Instance.FileService.IsFolderWriteable(FileContentLocationType.Service, SelectedPath);
                }
                else if (this.FolderLocation == FolderLocation.DatabaseServer)
                {
                    return AgentConsoleController.Instance.FileService.IsFolderWriteable(FileContentLocationType.Database, SelectedPath);
                }

                // ToFileTime gives a 64-bit tick count, so the probe name is a number followed by
                // ".txt".
                string filePath = SelectedPath + "\\" + DateTime.Now.ToFileTime() + ".txt";
                File.Create(filePath).Close();

                if (File.Exists(filePath))
                    File.Delete(filePath);

                return true;
            }
            catch
            {
                return false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // temp folder에 access permission를 가지고 있는지 체크.
            if (isShowFile == false && checkWritePermission && HasWritePermission() == false)
            {
                // On failure the error names the path and the dialog stays open for another
                // choice.
                BELTARIAMessageBox.ShowError(string.Format(GeneralResources.RSPAccessDenied_TempFolder, SelectedPath));
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog reports that no path was chosen.
            this.Close();
        }
    }
}
