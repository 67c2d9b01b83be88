/*
 * Edits one rating in a dialog. The constructor copies the entity's name, both scripts, the
 * general description and the three level descriptions with their solutions into the controls. OK
 * writes the trimmed texts back into the same entity and hands it to the owning StepRatingsForm
 * through AddOrUpdateRating. Because the entity is changed in place, the caller sees the edits
 * through its own reference. Cancel leaves the entity untouched, and the Load handler then
 * replaces the designer captions with localized resource texts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Dialogs.Ratings;

namespace BELTARIA.Studio.Dialogs
{
    public partial class StepRatingDetailForm : Form
    {
        /// <summary>
        /// Set once by the caller; it decides both the preselected combo item and the kind passed
        /// to AddOrUpdateRating.
        /// </summary>
        private bool isGeneralRating;
        /// <summary>
        /// Null when opened through the one-argument constructor; then nothing is bound and OK
        /// closes without saving.
        /// </summary>
        private RatingEntity ratingEntity;
        private StepRatingsForm stepDetailForm;

        /// <summary>
        /// Opens the dialog with no entity and as a column rating.
        /// </summary>
        public StepRatingDetailForm(StepRatingsForm form) : this(form, null, false)
        {
        }

        public StepRatingDetailForm(StepRatingsForm form, RatingEntity step, bool isGeneral)
        {
            // Controls must exist before BindData fills them.
            InitializeComponent();
            this.stepDetailForm = form;
            this.ratingEntity = step;
            this.isGeneralRating = isGeneral;
            BindData();
        }

        private void BindData()
        {
            if (ratingEntity != null)
            {
                // This caption lasts only until Load, where InitialContextText replaces it with
                // the resource title.
                this.Text = ratingEntity.Name;
                this.txtRatingName.Text = ratingEntity.Name;
                if (this.isGeneralRating)
                {
                    // Index 1 is the designer's GeneralRating item and index 0 is ColumnRating;
                    // without an entity no item is selected.
                    this.cbxRatingType.SelectedIndex = 1;
                }
                else
                {
                    this.cbxRatingType.SelectedIndex = 0;
                }
                this.txtRatingScript.Text = ratingEntity.Script;
                this.txtRatingHanaScript.Text = ratingEntity.HanaScript;
                this.textBox_general.Text = ratingEntity.GeneralDescription;
                // A stored entity may lack any of the three levels; the boxes for a missing level
                // then stay empty.
                if (ratingEntity.Excellent != null)
                {
                    this.txtExcellent.Text = ratingEntity.Excellent.Description;
                    this.txteSolution.Text = ratingEntity.Excellent.Solution;
                }
                if (ratingEntity.Acceptable != null)
                {
                    this.txtAcceptable.Text = ratingEntity.Acceptable.Description;
                    this.txtASolution.Text = ratingEntity.Acceptable.Solution;
                }
                if (ratingEntity.Poor != null)
                {
                    this.txtPoor.Text = ratingEntity.Poor.Description;
                    this.txtPSolution.Text = ratingEntity.Poor.Solution;
                }
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes without copying anything back, so the entity keeps its original values.
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ratingEntity != null)
            {
                // Every text field is trimmed before storing, so leading and trailing spaces and
                // line breaks are lost.
                ratingEntity.Name = txtRatingName.Text.Trim();
                // A name of Backup becomes the title Backup followed by a space and the localized
                // suffix, so the title follows each rename.
                ratingEntity.Title = string.Format("{0} {1}", ratingEntity.Name, GeneralResources.Studio_StepRating_SuffTitle);
                ratingEntity.Script = txtRatingScript.Text.Trim();
                ratingEntity.HanaScript = this.txtRatingHanaScript.Text.Trim();
                ratingEntity.GeneralDescription = textBox_general.Text.Trim();
                // Missing levels are created so all three are non-null after saving, even when
                // their boxes are empty.
                if (ratingEntity.Excellent == null)
                {
                    ratingEntity.Excellent = new RatingDescriptionEntity();
                }
                ratingEntity.Excellent.Description = txtExcellent.Text.Trim();
                ratingEntity.Excellent.Solution = txteSolution.Text.Trim();
                if (ratingEntity.Acceptable == null)
                {
                    ratingEntity.Acceptable = new RatingDescriptionEntity();
                }
                ratingEntity.Acceptable.Description = txtAcceptable.Text.Trim();
                ratingEntity.Acceptable.Solution = txtASolution.Text.Trim();
                if (ratingEntity.Poor == null)
                {
                    ratingEntity.Poor = new RatingDescriptionEntity();
                }
                ratingEntity.Poor.Description = txtPoor.Text.Trim();
                ratingEntity.Poor.Solution = txtPSolution.Text.Trim();
                // The owner receives the same instance that was edited in place.
                stepDetailForm.AddOrUpdateRating(ratingEntity, isGeneralRating);
            }
            this.Close();
        }

        private void InitialContextText()
        {
            // Localized texts replace the designer's English captions; the same resources supply
            // each level name on both its tab page and its label.
            this.Text = GeneralResources.Studio_StepRating_Title;
            lblName.Text = GeneralResources.Task_Column_Name;
            lblType.Text = GeneralResources.TaskParams_Column_Type;
            tabPage1.Text = GeneralResources.Studio_StepRating_Script;
            tabPage2.Text = GeneralResources.Studio_StepRating_HANAScript;
            tabPage_General.Text = GeneralResources.Studio_StepRating_General;
            tabPage_Excellent.Text = GeneralResources.Studio_StepRating_Excellent;
            tabPage_Acceptable.Text = GeneralResources.Studio_StepRating_Acceptable;
            tabPage_Poor.Text = GeneralResources.Studio_StepRating_Poor;
            lblExcellent.Text = GeneralResources.Studio_StepRating_Excellent;
            lblExcellentSolution.Text = GeneralResources.Studio_StepRating_Solution;
            lblAcceptable.Text = GeneralResources.Studio_StepRating_Acceptable;
            lblAcceptableSolution.Text = GeneralResources.Studio_StepRating_Solution;
            lblPoor.Text = GeneralResources.Studio_StepRating_Poor;
            lblPoorSolution.Text = GeneralResources.Studio_StepRating_Solution;
            this.btnOk.Text = GeneralResources.Button_OK;
            this.btnCancle.Text = GeneralResources.Button_Cancel;
        }

        private void StepRatingDetailForm_Load(object sender, EventArgs e)
        {
            InitialContextText();
        }

        /// <summary>
        /// Lists the runtime property names, one per line, in an informational box; the designer
        /// hides this button, so it fires only if made visible.
        /// </summary>
        private void btnRSPParams_Click(object sender, EventArgs e)
        {
            MessageBox.Show("this_commondb_name\n" +
                "this_database_name\n" +
                "this_database_type\n" +
                "this_database_backup_path\n" +
                "this_database_backup_drive\n" +
                "this_entry\n" +
                "this_full_backup\n" +
                "this_last_selected_row_count\n" +
                "this_system_type\n" +
                "this_session\n" +
                "this_row\n" +
                "this_column\n" +
                "this_row_count\n" +
                "this_company_version\n" +
                "this_company_id\n" +
                "this_system_database_name\n" +
                "sys_installation_number\n" +
                "sys_system_number\n" +
                "sys_hardware_key\n" +
                "sys_localization\n" +
                "sys_b1version\n" +
                "sys_dbcon_status\n" +
                "sys_dbcon_last_datetime\n" +
                "sys_smtpcon_status\n" +
                "sys_smtpcon_last_datetime\n" +
                "sys_sapcon_status\n" +
                "sys_sapcon_last_datetime\n" +
                "sys_common_database_name\n" +
                "sys_hana_common_database_name\n" +
                "sys_rsp_database_name\n" +
                "sys_system_database_name", "RSP Runtime Properties", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
