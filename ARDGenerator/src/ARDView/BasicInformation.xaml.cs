using System.Windows.Controls;
using ARDGenerator.ARDTemplate;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// The extension's name, version, namespace, provider, database type and multi-version flag,
    /// bound to the registration data.
    /// </summary>
    public partial class BasicInformation : UserControl
    {
        public BasicInformation()
        {
            InitializeComponent();
        }

        public string DBType
        {
            get { return txtDBType.Text ?? string.Empty; }
        }

        public void Load(AddOnRegDataTag tag)
        {
            DataContext = tag;
        }
    }
}
