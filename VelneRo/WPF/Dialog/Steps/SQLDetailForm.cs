/*
 * Lets the user edit one SQL step through a SQLDetailViewModel that is bound as the DataContext.
 * OK closes the dialog only when the view model writes its values back into the step. Cancel
 * closes without a result. Other buttons open the ratings and parameters dialogs for the same
 * step, or show a list of runtime property names.
 */
namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    using Class;
    using JalteVel;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using Studio.WPF.ViewModel.Steps;
    using Agent.Common.Entities;
    using Agent.Common.Utilities;
    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.Views.BELTARIAForm;
    using Studio.WPF.Dialog.Ratings;

    public partial class SQLDetailForm : FixedWindow
    {
        /// <summary>
        /// Holds the editing state and serves as the DataContext for the bindings.
        /// </summary>
        private SQLDetailViewModel sqlDetailViewModel;
        /// <summary>
        /// The step being edited, handed on to the ratings and parameters dialogs.
        /// </summary>
        protected StepEntity stepEntity;


        /// <summary>
        /// Constructor
        /// </summary>
        public SQLDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            // Must run before the view model is attached, since it creates the controls the
            // bindings target.
            InitializeComponent();
            this.sqlDetailViewModel = new SQLDetailViewModel(stepEntity, stepList);
            this.DataContext = this.sqlDetailViewModel;
        }

        /// <summary>
        /// Handle the click event of the ratings button.
        /// </summary>
        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            // Without a step the click does nothing; otherwise the ratings dialog opens modally
            // and is owned by this window.
            if (this.stepEntity != null)
            {
                Window ratingsForm
                    = new StepRatingsForm(this.stepEntity);
                ratingsForm.Owner = this;
                ratingsForm.ShowDialog();
            }
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            // Same null guard and owned modal pattern as the ratings button.
            if (this.stepEntity != null)
            {
                Window parametersForm
                    = new StepParametersForm(this.stepEntity);
                parametersForm.Owner = this;
                parametersForm.ShowDialog();
            }
        }

        /// <summary>
        /// Handle the click event of the ok button.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // When ControlToEntity returns false the dialog stays open. When it returns true,
            // setting DialogResult closes the modal window and returns true.
            if (this.sqlDetailViewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Handle the click event of the cancel button.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without a DialogResult makes ShowDialog return false to the caller.
            this.Close();
        }

        private void btnBELTARIAParams_Click(object sender, RoutedEventArgs e)
        {
            // Only displays, one per line, the runtime property names a user can refer to in the
            // step. Nothing is inserted into the step or the view model.
            MessageBox.Show("this_commondb_name\n"
            + "this_database_name\n"
            + "this_database_type\n"
            + "this_database_backup_path\n"
            + "this_database_backup_drive\n"
            + "this_entry\n"
            + "this_full_backup\n"
            + "this_last_selected_row_count\n"
            + "this_system_type\n"
            + "this_session\n"
            + "this_row\n"
            + "this_column\n"
            + "this_row_count\n"
            + "this_company_version\n"
            + "this_company_id\n"
            + "this_system_database_name\n"
            + "sys_installation_number\n"
            + "sys_system_number\n"
            + "sys_hardware_key\n"
            + "sys_localization\n"
            + "sys_b1version\n"
            + "sys_dbcon_status\n"
            + "sys_dbcon_last_datetime\n"
            + "sys_smtpcon_status\n"
            + "sys_smtpcon_last_datetime\n"
            + "sys_sapcon_status\n"
            + "sys_sapcon_last_datetime\n"
            + "sys_common_database_name\n"
            + "sys_hana_common_database_name\n"
            + "sys_beltaria_database_name\n"
            + "sys_system_database_name", "BELTARIA Runtime Properties", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
