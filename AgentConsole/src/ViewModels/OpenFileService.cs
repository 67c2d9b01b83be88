/*
 * Lets view models ask the user to choose an existing file. OpenFileService shows a Windows Forms
 * open dialog filtered to XML or all files. It returns the chosen path, or null when the dialog
 * ends with anything other than OK. WpfWindowWrapper adapts a WPF Window to IWin32Window so the
 * Forms dialog can be shown modally over it.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.RSPForm;
using System.Windows;
using forms = System.Windows.Forms;

namespace BELTARIA.Agent.Console.ViewModels {
    
    /// <summary>
    ///  A class wrapping the WPF window and exposing IWIn32Window so that it can be called by ShowDialog
    /// </summary>
    class WpfWindowWrapper : forms.IWin32Window
    {
        private System.IntPtr handle;

        public WpfWindowWrapper(Window win)
        {
            if (win != null)
            {
                // The handle is read once, here. A null window leaves it IntPtr.Zero, and so does
                // a window whose native handle has not been created yet.
                handle = new System.Windows.Interop.WindowInteropHelper(win).Handle;
            }
        }

        public System.IntPtr Handle
        {
            get{ return handle;}
        }
    }

    public class OpenFileService : ISelectFileService {
        private Window owner;

        public OpenFileService(Window owner)
        {
            this.owner = owner;
        }

        public string GetSelectedFilePath()
        {
            forms.OpenFileDialog dialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
            // The first pair is the XML filter and the second the catch-all. Their labels come
            // from localized resources.
            dialog.Filter = string.Format("{0} (*.xml)|*.xml|{1} (*.*)|*.*", 
                GeneralResources.FileFilter_XmlFiles, 
                GeneralResources.FileFilter_AllFiles);

            forms.DialogResult result;

            // Without an owner the dialog is shown without a parent window.
            if (owner == null)
            {
                result = dialog.ShowDialog();
            }
            else 
            {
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
