/*
 * Builds tree view models of directories and of the DLLs in them, and keeps tri-state check marks
 * consistent between parents and children. CreateTree and CreateTreeViewModel walk a folder
 * recursively, while CreateCOMTree lists every DLL under a folder whose PE header has a non-zero
 * entry at data directory 14. Check changes flow down to children and up through _parent links.
 * Only Initialize sets those links, so it has to run on a root before upward updates work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace ARDGenerator.TreeHelper
{
    public class TreeViewModel : INotifyPropertyChanged
    {
        private List<TreeViewModel> comProperty = new List<TreeViewModel>();

        public List<TreeViewModel> COMProperty
        {
            get { return comProperty; } 
            set { comProperty = value; }
        }

        public void CreateCOMTree(String path)
        {
            List<ARDGenerator.TreeHelper.TreeViewModel> TreeViewItemList = GetTree(path);
            if (TreeViewItemList == null)
                return;
            // Initialize links each child to its parent so that check changes bubble up to the
            // root.
            TreeViewItemList[0].Initialize();
            COMProperty = TreeViewItemList;
        }

        public List<ARDGenerator.TreeHelper.TreeViewModel> GetTree(string path)
        {
            if (path.Length == 0)
            {                            
                // An empty path gives null, and CreateCOMTree then leaves COMProperty unchanged.
                return null;                
            }
            ARDGenerator.TreeHelper.TreeViewModel Root = new ARDGenerator.TreeHelper.TreeViewModel("root");             
            // All subdirectories are searched, but the result is flat: every matching DLL becomes
            // a direct child of the root.
            foreach (string str in Directory.GetFiles(path, "*.dll", SearchOption.AllDirectories))
            {
                if (isCOMObject(str))
                {                    
                    FileInfo file = new FileInfo(str);
                    ARDGenerator.TreeHelper.TreeViewModel t = new ARDGenerator.TreeHelper.TreeViewModel(file.Name);                    
                    t.fullPath = str;                    
                    Root.Children.Add(t);
                }
            }

            return new List<ARDGenerator.TreeHelper.TreeViewModel>() { Root };
        }

        private bool isCOMObject(string fileName)
        {
            uint rvaPEHeader;
            ushort pointerPESection;
            uint[] pRVAArray = new uint[16];
            uint[] pSizeArray = new uint[16];
            Stream stream;
            stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(stream);
            //Get RVA of PE Header
            stream.Position = 60;
            // Offset 60 in the DOS header holds the file offset of the PE signature.
            rvaPEHeader = reader.ReadUInt32();
            stream.Position = rvaPEHeader;
            // Skips the 4-byte signature and the 20-byte file header (machine, section count,
            // timestamp, symbol pointer, symbol count, optional header size, characteristics),
            // leaving the stream at the optional header.
            reader.ReadUInt32();
            reader.ReadUInt16();
            reader.ReadUInt16();
            reader.ReadUInt32();
            reader.ReadUInt32();
            reader.ReadUInt32();

            reader.ReadUInt16();
            reader.ReadUInt16();

            // In the PE32 optional header layout the data directory array begins 96 bytes after
            // the start; in the PE32+ layout it begins 112 bytes after the start.
            long optionalHeaderStart = stream.Position;
            ushort magic = reader.ReadUInt16();
            // Magic 0x20b marks PE32+; for an optional header starting at offset 152, the
            // directories start at 264 for PE32+ or at 248 for PE32.
            pointerPESection = System.Convert.ToUInt16(System.Convert.ToUInt16(optionalHeaderStart) + (magic == 0x20b ? 112 : 96));
            stream.Position = pointerPESection;

            // Reads 15 (RVA, size) pairs, directory entries 0 to 14, which reaches entry 14.
            for (int i = 0; i < 15; i++)
            {
                pRVAArray[i] = reader.ReadUInt32();
                pSizeArray[i] = reader.ReadUInt32();
            }

            stream.Close();

            //Get COM Object need RVA[14] assign a spesial value except 0.
            if (pRVAArray[14] == 0)
                return false;


            // In the PE format, entry 14 is the CLR runtime header; a non-zero RVA there counts as
            // a COM object, and a zero RVA returned false above.
            return true;
        }

        private List<TreeViewModel> tp = new List<TreeViewModel>();

        public List<ARDGenerator.TreeHelper.TreeViewModel> TreeViewContent
        {
            get { return tp; }
            // Assigning appends the given items to the existing list instead of replacing it, so
            // repeated CreateTree calls add further roots.
            set{              
              foreach (TreeViewModel tv in value)
                {
                    tp.Add(tv);
                }                            
            }
        }

        public List<ARDGenerator.TreeHelper.TreeViewModel> CreateTree(string path, string FilePatten)
        {           
            ARDGenerator.TreeHelper.TreeViewModel Root = new ARDGenerator.TreeHelper.TreeViewModel("Root");
            // At each level, files matching the pattern come first, then one child per
            // subdirectory built recursively.
            CreateTreeWithPath(path, Root, FilePatten);
            Root.Initialize();
            TreeViewContent = new List<TreeViewModel>() { Root };                                   
            return new List<ARDGenerator.TreeHelper.TreeViewModel>() { Root };            
        }

        public TreeViewModel CreateTreeViewModel(string path, string FilePatten)
        {
            TreeViewModel Root = new TreeViewModel("Root");
            // Initialize is not called here, so nodes of this tree have no parent links and check
            // changes do not propagate upwards; the method returns this instance, whose
            // TreeViewContent holds the new root.
            Root = CreateTreeWithPath(path, Root, FilePatten);
            TreeViewContent = new List<TreeViewModel>() { Root };
            return this;
        }

        public TreeViewModel CreateTreeWithPath(string path, TreeViewModel root, string FilePatten)
        {
            if (path == null)
                return null;

            // GetFiles without a search option lists only this directory; the recursion below
            // handles subfolders.
            foreach (string str in Directory.GetFiles(path, FilePatten))
            {                
                FileInfo file = new FileInfo(str);
                ARDGenerator.TreeHelper.TreeViewModel t = new ARDGenerator.TreeHelper.TreeViewModel(file.Name);
                t.fullPath = file.FullName;
                root.Children.Add(t);
            }

            foreach (string str in Directory.GetDirectories(path))
            {
                DirectoryInfo directory = new DirectoryInfo(str);
                ARDGenerator.TreeHelper.TreeViewModel t = new ARDGenerator.TreeHelper.TreeViewModel(directory.Name);
                root.Children.Add(CreateTreeWithPath(str, t, FilePatten));
            }

            return root;
       }       

        public TreeViewModel(string name)
        {
            this.Name = name;
            this.Children = new List<TreeViewModel>();
        }

        /// <summary>
        /// This constructor leaves Children null.
        /// </summary>
        public TreeViewModel() { }

        /// <summary>
        /// Walks the whole subtree setting each node's _parent; it runs after all children have
        /// been added.
        /// </summary>
        private void Initialize()
        {
            foreach (TreeViewModel child in this.Children)
            {
                child._parent = this;
                child.Initialize();
            }
        }

        public List<TreeViewModel> Children { get; private set; }

        public bool IsInitiallySelected { get; private set; }

        public string Name { get; set; }

        public string fullPath { get; set; }

        #region IsChecked

        private bool? _isChecked = false;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set { this.SetIsChecked(value, true, true); }
        }

        void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Returning on an unchanged value ends the recursion between children and parents and
            // avoids redundant notifications.
            if (value == _isChecked)
                return;

            _isChecked = value;

            if (updateChildren && _isChecked.HasValue)
            {
                // Children get updateParent false so that each one does not re-verify this node; a
                // null (indeterminate) value is not pushed down.
                Children.ForEach(c => c.SetIsChecked(_isChecked, true, false));
            }

            if (updateParent && _parent != null)
            {
                // Once the children are set, the parent recomputes its own state from all of its
                // children.
                _parent.VerifyCheckState();
            }

            OnPropertyChanged("IsChecked");
        }

        void VerifyCheckState()
        {
            // The result is the common value of all children, or null if they differ: for children
            // true, true, false the loop stops at the third and gives null. With no children it
            // stays null.
            bool? state = null;

            for (int i = 0; i < Children.Count; i++)
            {
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            // updateChildren is false so the derived state does not overwrite the children, and
            // updateParent is true so the change continues up to the root.
            SetIsChecked(state, false, true);
        }

        #endregion

        #region Property Change

        private TreeViewModel _parent;

        void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        #endregion
    }

}
