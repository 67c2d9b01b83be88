using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using ARDGenerator.ARDTemplate;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// The extra app packed with the add-on: its source file, its name and its package name.
    /// </summary>
    public partial class ExtremeApps : UserControl
    {
        public ExtremeApps()
        {
            InitializeComponent();
        }

        public string FilePath
        {
            get { return txtFilePath.Text ?? string.Empty; }
        }

        public string TName
        {
            get { return txtTName.Text ?? string.Empty; }
        }

        public string PName
        {
            get { return txtPName.Text ?? string.Empty; }
        }

        /// <summary>
        /// Takes the names from the tag. The file is looked for in the tag's Path under the loaded
        /// .ard's folder; if it is not there, FilePath stays empty and nothing is packed.
        /// </summary>
        public void Load(XAppTag xapp, bool fresh)
        {
            txtTName.Text = xapp.Name ?? string.Empty;
            txtPName.Text = xapp.PkgName ?? string.Empty;
            txtFilePath.Text = string.Empty;

            if (!string.IsNullOrEmpty(xapp.FileName))
            {
                string dir = MainWindow.currentFolder != string.Empty ? MainWindow.currentFolder : MainWindow.ardFilePath;
                string path = Path.Combine(dir, xapp.Path ?? string.Empty, xapp.FileName);
                if (File.Exists(path))
                {
                    txtFilePath.Text = path;
                }
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == true)
            {
                txtFilePath.Text = dlg.FileName;
            }
        }
    }
}
