using System;
using System.Windows;

using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Utility;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPTaskDocumentForm.xaml
    /// </summary>
    public partial class RSPTaskDocumentForm : FixedWindow
    {
        public RSPTaskDocumentForm(TaskEntity entity)
        {
            // The title and text are set once from the entity; later changes to the entity do not
            // show in the form.
            InitializeComponent();
            this.Title = entity.name;
            taskDocument.Text = entity.document;
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        /// <param name="sender">Points to sender</param>
        /// <param name="e">Event Arguments</param>
        private void Close_Button_Click(object sender, RoutedEventArgs e)
        {
            // Click the close button to close the form.
            this.Close();
        }
    }
}
