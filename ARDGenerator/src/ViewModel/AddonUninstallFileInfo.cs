/*
 * View-model row for one uninstall file: each setter stores the value and raises the inherited
 * change notice named after the property, so bound controls refresh.
 */
using System.Windows;

namespace ARDGenerator.ViewModel
{
    /// <summary>
    /// One file of the uninstall list and the unregister action chosen for it.
    /// </summary>
    public class AddonUninstallFileInfo : Base
    {
        private string filePath;
        /// <summary>
        /// Visible by default; typed as Visibility so it binds straight to an element's Visibility.
        /// </summary>
        private Visibility isValid = Visibility.Visible;
        /// <summary>
        /// The three checks are stored separately; setting one does not change the others.
        /// </summary>
        private bool unreg32Check;
        private bool unreg64Check;
        private bool noActionCheck;

        public string FilePath
        {
            get { return filePath; }
            // Notifies even when the value is unchanged.
            set { filePath = value; OnPropertyChanged("FilePath"); }
        }

        public Visibility IsValid
        {
            get { return isValid; }
            set { isValid = value; OnPropertyChanged("IsValid"); }
        }

        public bool Unreg32Check
        {
            get { return unreg32Check; }
            set { unreg32Check = value; OnPropertyChanged("Unreg32Check"); }
        }

        public bool Unreg64Check
        {
            get { return unreg64Check; }
            set { unreg64Check = value; OnPropertyChanged("Unreg64Check"); }
        }

        public bool NoActionCheck
        {
            get { return noActionCheck; }
            set { noActionCheck = value; OnPropertyChanged("NoActionCheck"); }
        }
    }
}
