/*
 * Dialog for creating or editing one rating of a step. A rating has a name, MSSQL and HANA
 * scripts, a general description, and a description plus a solution for each of the excellent,
 * acceptable and poor levels. The view model is built from the rating passed in and holds the
 * editable fields. On OK they are trimmed and copied into a new RatingEntity, which goes to the
 * owning StepRatingsForm through AddOrUpdateRating with the general flag and the operation mode.
 * The dialog closes with success only when that call returns true.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.Ratings;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog.Ratings
{
	/// <summary>
	/// StepRatingDetailForm.xaml 的交互逻辑
	/// </summary>
	public partial class StepRatingDetailForm : FixedWindow
	{
        private StepRatingDetailViewModel ViewModel;
        private RatingEntity ratingEntity;
        /// <summary>
        /// The constructor sets this to a fresh instance, so the rating passed to the constructor
        /// goes only to the view model.
        /// </summary>
        public RatingEntity RatingEntity { get { return ratingEntity; } set { ratingEntity = value; } }
        private StepRatingsForm stepDetailForm;
		private OperationMode operationMode;

		public StepRatingDetailForm(StepRatingsForm objStepDetailForm, RatingEntity objRatingEntity, bool isGeneral, OperationMode operationMode)
		{
			this.InitializeComponent();
			this.ViewModel = new StepRatingDetailViewModel(objRatingEntity, isGeneral);
			this.RatingEntity = new RatingEntity();
			this.stepDetailForm = objStepDetailForm;
			this.operationMode = operationMode;
			this.DataContext = this.ViewModel;
			// With the name box focused and its text selected, typing at once replaces the current
			// name.
			this.NameInputBox.Focus();
			this.NameInputBox.SelectAll();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			bool result = false;
			if (this.RatingEntity != null && this.ViewModel != null)
			{
				this.RatingEntity.Name = this.ViewModel.Name.Trim();
				// The title is the trimmed name followed by a localized suffix, so a name of Disk
				// gives "Disk " plus that suffix. ratingEntity is the same object as RatingEntity.
				this.RatingEntity.Title = string.Format("{0} {1}", ratingEntity.Name, GeneralResources.Studio_StepRating_SuffTitle);
				this.RatingEntity.Script = this.ViewModel.RatingMSSQLScript.Trim();
				this.RatingEntity.HanaScript = this.ViewModel.RatingHanaScript.Trim();
				this.RatingEntity.GeneralDescription = this.ViewModel.General.Trim();
				// Each level's description object is created when the entity has none yet, so the
				// assignments after it always have a target.
				if (this.RatingEntity.Excellent == null)
				{
					this.RatingEntity.Excellent = new RatingDescriptionEntity();
				}
				this.RatingEntity.Excellent.Description = this.ViewModel.Excellent.Trim();
				this.RatingEntity.Excellent.Solution = this.ViewModel.ExcellentSolution.Trim();
				if (this.RatingEntity.Acceptable == null)
				{
					this.RatingEntity.Acceptable = new RatingDescriptionEntity();
				}
				this.RatingEntity.Acceptable.Description = this.ViewModel.Acceptable.Trim();
				this.RatingEntity.Acceptable.Solution = this.ViewModel.AcceptableSolution.Trim();
				if (this.RatingEntity.Poor == null)
				{
					this.RatingEntity.Poor = new RatingDescriptionEntity();
				}
				this.RatingEntity.Poor.Description = this.ViewModel.Poor.Trim();
				this.RatingEntity.Poor.Solution = this.ViewModel.PoorSolution.Trim();
				// The parent form decides whether the rating is accepted. On false, DialogResult
				// stays unset and the window stays open so the user can correct the input.
				result = this.stepDetailForm.AddOrUpdateRating(this.RatingEntity, this.ViewModel.isGeneralRating, operationMode);
			}
			if (result)
			{
				DialogResult = true;
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void btnRSPParams_Click(object sender, RoutedEventArgs e)
		{
			// Shows a fixed list of runtime property names as information only; nothing is
			// inserted into the scripts.
			MessageBox.Show(
				"this_commondb_name" + "\n" +
				"this_database_name" + "\n" +
				"this_database_type" + "\n" +
				"this_database_backup_path" + "\n" +
				"this_database_backup_drive" + "\n" +
				"this_entry" + "\n" +
				"this_full_backup" + "\n" +
				"this_last_selected_row_count" + "\n" +
				"this_system_type" + "\n" +
				"this_session" + "\n" +
				"this_row" + "\n" +
				"this_column" + "\n" +
				"this_row_count" + "\n" +
				"this_company_version" + "\n" +
				"this_company_id" + "\n" +
				"this_system_database_name" + "\n" +
				"sys_installation_number" + "\n" +
				"sys_system_number" + "\n" +
				"sys_hardware_key" + "\n" +
				"sys_localization" + "\n" +
				"sys_b1version" + "\n" +
				"sys_dbcon_status" + "\n" +
				"sys_dbcon_last_datetime" + "\n" +
				"sys_smtpcon_status" + "\n" +
				"sys_smtpcon_last_datetime" + "\n" +
				"sys_sapcon_status" + "\n" +
				"sys_sapcon_last_datetime" + "\n" +
				"sys_common_database_name" + "\n" +
				"sys_hana_common_database_name" + "\n" +
				"sys_rsp_database_name" + "\n" +
				"sys_system_database_name",
				"RSP Runtime Properties",
				MessageBoxButton.OK,
				MessageBoxImage.Information);
		}
	}
}
