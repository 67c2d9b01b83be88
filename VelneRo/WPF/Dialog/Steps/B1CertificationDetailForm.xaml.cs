/*
 * Edits a certification step in a modal dialog. The constructor builds a view model from the step
 * and the full step list and makes it the DataContext. The attach button loads a chosen file into
 * the view model as Base64 text plus its file name. OK commits through ControlToEntity, and Cancel
 * closes with a false result.
 */
using Microsoft.Win32;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using System.Windows.Controls;
using JalteVel;
using System.CodeDom.Compiler;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    /// <summary>
    /// Interaction logic for B1CertificationDetailForm.xaml
    /// </summary>
    public partial class B1CertificationDetailForm : FixedWindow
    {
        private B1CertificationDetailViewModel viewModel;
        protected StepEntity stepEntity;

        public B1CertificationDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            InitializeComponent();
            // The view model gets the step list as well as the step, so it can consider the other
            // steps when it builds or checks values.
            viewModel = new B1CertificationDetailViewModel(stepEntity, stepList);
            DataContext = viewModel;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void btnAttach_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            if (fileDialog.ShowDialog() == true)
            {
                // The whole file is read into memory and stored as Base64 text. The name is set
                // only after the read succeeds, so a failed read leaves both values unchanged.
                viewModel.CertificateContent = Convert.ToBase64String(File.ReadAllBytes(fileDialog.FileName));
                viewModel.CertificateName = Path.GetFileName(fileDialog.FileName);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.ControlToEntity())
            {
                // Setting DialogResult on a window shown with ShowDialog also closes it. When
                // ControlToEntity returns false, the dialog stays open for correction.
                DialogResult = true;
            }
        }
    }
}
