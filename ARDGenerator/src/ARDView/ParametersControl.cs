/*
 * An ItemsControl whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// Interaction logic for ParametersControl.xaml
    /// </summary>
    public partial class ParametersControl : ItemsControl
    {
        public ParametersControl()
        {
            InitializeComponent();
        }
    }
}
