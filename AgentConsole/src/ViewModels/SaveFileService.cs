/*
 * The save-side ISelectFileService. It shows a Windows Forms save dialog over the owner window and
 * returns the chosen path, or null when the user does not confirm with OK.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.RSPForm;
using System.Windows;
using System.Windows.Interop;
using forms = System.Windows.Forms;

namespace BELTARIA.Agent.Console.ViewModels {

    public class SaveFileService : ISelectFileService {
        private Window owner;

        public SaveFileService(Window owner)
        {
            this.owner = owner;
        }

        public string GetSelectedFilePath()
        {
            forms.SaveFileDialog dialog = RSPFolderBrowserForm.CreateLocalSaveFileDialog();
            dialog.Filter = string.Format("{0} (*.xml)|*.xml|{1} (*.*)|*.*", 
                GeneralResources.FileFilter_XmlFiles,
                GeneralResources.FileFilter_AllFiles);
            // Makes the dialog append the selected filter's extension, for example .xml, when the
            // typed name has none.
            dialog.AddExtension = true;

            forms.DialogResult result;
            if (owner == null)
                result = dialog.ShowDialog();
            else
            {
                // WpfWindowWrapper lets the WPF owner window act as the parent of the Forms
                // dialog.
                WpfWindowWrapper oWindow = new WpfWindowWrapper(owner);
                result = dialog.ShowDialog(oWindow);
            }
                              
            if (result == forms.DialogResult.OK)
            {
                return dialog.FileName;
            }
            return null;
            
        }
    }
}
