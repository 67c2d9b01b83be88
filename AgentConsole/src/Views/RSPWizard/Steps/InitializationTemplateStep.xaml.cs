/*
 * Backs the template wizard step. Browse lets the user pick an XML file or any other file and
 * copies its path into both the text box and TemplateFilePath. Moving next asks the view model to
 * load the template and throws RSPWizardNavigateFailedException when LoadTemplate returns false.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using IoPath = System.IO.Path;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationTemplateStep : RSPWizardContentBase
    {
        private TemplateViewModel viewModel;

        public InitializationTemplateStep()
            : base()
        {
            InitializeComponent();

            new JalteVel.ComboBox();
        }

        public TemplateViewModel ViewModel
        {
            get => viewModel;

            set
            {
                viewModel = value;

                DataContext = value;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
            // Two filter entries result, localized XML files (*.xml) first and all files second; a
            // cancelled dialog leaves both path values unchanged.
            openFileDialog.Filter = string.Format("{0} (*.xml)|*.xml|{1} (*.*)|*.*", GeneralResources.FileFilter_XmlFiles, GeneralResources.FileFilter_AllFiles);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtTemplateFile.Text = openFileDialog.FileName;
                viewModel.TemplateFilePath = openFileDialog.FileName;
            }
        }

        private void MovingNext(object sender, RoutedEventArgs e)
        {
            if (!viewModel.LoadTemplate())
            {
                throw new RSPWizardNavigateFailedException();
            }
        }
    }
}
