/*
 * Edits customer data stored as parameters on the task that TaskHelper.Instance holds: system
 * number, installation number, incident number, incident URL and a consultant list.
 * UpdateData(false) copies parameter values into the controls when the form loads, and
 * UpdateData(true) copies control contents back into the same parameter objects. Both directions
 * act only when IsCustomizedSolution is set, and both set the "sys.customized" parameter to
 * "True". The consultant grid is kept in one parameter as "id,email;" pairs. The Add and Remove
 * buttons change the grid and then write it back at once, so the parameter always follows the
 * grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalteVel;
using BELTARIA.Studio.Dialogs;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Dialog;
namespace BELTARIA.Studio.Dialogs
{
    public partial class CustomerDataForm : BaseForm
    {
        /// <summary>
        /// Builds the controls defined in the designer part.
        /// </summary>
        public CustomerDataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the shared TaskHelper singleton on every access, so the form always shows
        /// whichever task is current there.
        /// </summary>
        public TaskEntity Task
        {
            get { return TaskHelper.Instance.Task; }
        }

        /// <summary>
        /// Loads parameter values into the controls first, then replaces the designer's fixed
        /// captions with localized resource strings.
        /// </summary>
        private void GeneralForm_Load(object sender, EventArgs e)
        {
            this.UpdateData(false);
            this.InitialContentText();
        }

        /// <summary>
        /// Changes only captions and column headers; control values are left untouched.
        /// </summary>
        private void InitialContentText()
        {

            #region Page one
            this.lblSysNo.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Company_Column_SystemNo;
            this.lblInsNo.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Company_Column_InstallNo;
            this.lblIncidentNo.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Custom_IncidentNO;
            this.lblIncidentUrl.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Custom_IncidentURL;
            this.lblConsultant.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Consultant_Title;
            this.colEmployeeID.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Task_Column_Name;
            this.colEmail.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Account_Label_Email;
            this.btnAddSapConstant.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Button_Add;
            this.btnRemoveSapConsultant.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Button_Remove;
            #endregion

        }

        /// <summary>
        /// With bUpdate true, writes control values into task parameters; with false, loads
        /// parameters into the controls. Every path returns true.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            if (bUpdate)
            {
                // When the solution is not customized, nothing is written, but the method still
                // reports success.
                if (TaskHelper.Instance.IsCustomizedSolution)
                {
                    ParameterEntity customized = null;
                    ParameterEntity systemNumber = null;
                    ParameterEntity installationNumber = null;
                    ParameterEntity consultants = null;
                    ParameterEntity incidentNumber = null;
                    ParameterEntity incidentUrl = null;
                    // Finds each parameter by exact name. If a name appears more than once, the
                    // later match overwrites the earlier one. A name that is absent stays null and
                    // is skipped below, so no parameter is ever created here.
                    foreach (ParameterEntity param in TaskHelper.Instance.Task.Parameters)
                    {
                        if (param.Name == "sys.customized")
                        {
                            customized = param;
                        }
                        if (param.Name == "sys.systemnumber")
                        {
                            systemNumber = param;
                        }
                        if (param.Name == "sys.installationnumber")
                        {
                            installationNumber = param;
                        }
                        if (param.Name == "sys.incidentnumber")
                        {
                            incidentNumber = param;
                        }
                        if (param.Name == "sys.incidenturl")
                        {
                            incidentUrl = param;
                        }
                        if (param.Name == "sys.consultants")
                        {
                            consultants = param;
                        }
                    }
                    // Marks the task as customized whenever customer data is saved.
                    if (customized != null) customized.Value = "True";

                    // Stored values are trimmed, so " 123 " is saved as "123".
                    if (systemNumber != null) systemNumber.Value = this.txtSystemNumber.Text.Trim();
                    if (installationNumber != null) installationNumber.Value = this.txtInstallationNameber.Text.Trim();

                    if (incidentNumber != null) incidentNumber.Value = this.txtIncidentNumber.Text.Trim();
                    if (incidentUrl != null) incidentUrl.Value = this.txtIncidentUrl.Text.Trim();

                    if (consultants != null)
                    {
                        String consultantsValue = string.Empty;
                        // Each row adds "id,email;". For example, rows (A, a@x) and (B, b@y) give
                        // "A,a@x;B,b@y;" with a trailing semicolon, and an empty grid gives an
                        // empty string.
                        foreach (DataGridViewRow row in dataGridViewSapConstantList.Rows)
                        {
                            String employeName = row.Cells["colEmployeeID"].Value.ToString();
                            String employeEmail = row.Cells["colEmail"].Value.ToString();
                            consultantsValue += employeName + ",";
                            consultantsValue += employeEmail + ";";
                        }
                        consultants.Value = consultantsValue;
                    }
                }

                return true;
            }
            else
            {
                // With no current task, there is nothing to load, and the controls keep their
                // designer defaults.
                if (this.Task == null)
                {
                    return true;

                }
                if (TaskHelper.Instance.IsCustomizedSolution)
                {
                    ParameterEntity customized = null;
                    ParameterEntity systemNumber = null;
                    ParameterEntity installationNumber = null;
                    ParameterEntity consultants = null;
                    ParameterEntity incidentNumber = null;
                    ParameterEntity incidentUrl = null;
                    // Uses the same name lookup as the write path, so both directions address the
                    // same parameter objects.
                    foreach (ParameterEntity param in TaskHelper.Instance.Task.Parameters)
                    {
                        if (param.Name == "sys.customized")
                        {
                            customized = param;
                        }
                        if (param.Name == "sys.systemnumber")
                        {
                            systemNumber = param;
                        }
                        if (param.Name == "sys.installationnumber")
                        {
                            installationNumber = param;
                        }
                        if (param.Name == "sys.incidentnumber")
                        {
                            incidentNumber = param;
                        }
                        if (param.Name == "sys.incidenturl")
                        {
                            incidentUrl = param;
                        }
                        if (param.Name == "sys.consultants")
                        {
                            consultants = param;
                        }
                    }
                    // Loading also sets the customized flag on the task, even before anything is
                    // saved.
                    if (customized != null) customized.Value = "True";
                    // Loaded values are shown as stored, without trimming.
                    if (systemNumber != null) txtSystemNumber.Text = systemNumber.Value;
                    if (installationNumber != null) txtInstallationNameber.Text = installationNumber.Value;
                    if (incidentNumber != null) txtIncidentNumber.Text = incidentNumber.Value;
                    if (incidentUrl != null) txtIncidentUrl.Text = incidentUrl.Value;

                    if (consultants != null)
                    {
                        // Clears the grid first, so reloading does not duplicate rows.
                        dataGridViewSapConstantList.Rows.Clear();
                        // A trailing ';' leaves an empty last element. For example, "A,a@x;B,b@y;"
                        // splits into "A,a@x", "B,b@y" and "", and the empty piece is dropped
                        // below.
                        String[] strRows = consultants.Value.Split(';');
                        if (strRows != null && strRows.Length > 0)
                        {
                            foreach (String strRow in strRows)
                            {
                                String[] strCells = strRow.Split(',');
                                // Only pieces with exactly one comma become rows. An empty piece,
                                // or a value that itself contains a comma, gives a different cell
                                // count and is skipped.
                                if (strCells != null && strCells.Length == 2)
                                    dataGridViewSapConstantList.Rows.Add(new String[] { strCells[0], strCells[1] });
                            }
                        }
                    }
                }

                return true;
            }
        }
        /// <summary>
        /// In customized mode, requires system number, installation number and incident number, in
        /// that order. It warns about the first empty one and returns false. The incident URL is
        /// optional. The check uses untrimmed length, so whitespace-only text passes here but is
        /// saved as an empty string.
        /// </summary>
        public override bool RspValidate()
        {
            if (TaskHelper.Instance.IsCustomizedSolution)
            {
                if (txtSystemNumber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need a system number");
                    return false;
                }
                if (txtInstallationNameber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need an installation number");
                    return false;
                }

                if (txtIncidentNumber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need an incident no.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the consultant dialog. Its ShowDialog result is compared with true, so a cancelled
        /// or closed dialog adds nothing.
        /// </summary>
        private void btnAddSapConstant_Click(object sender, EventArgs e)
        {
            EmailDialog dialog = new EmailDialog();
            if (dialog.ShowDialog() == true)
            {
                if (dialog.Consultant != null)
                {
                    // Adds the row and then saves immediately, so the "sys.consultants" parameter
                    // matches the grid without waiting for a general save.
                    dataGridViewSapConstantList.Rows.Add(new String[] { dialog.Consultant.ConsultantID,dialog.Consultant.ConsultantEmail});
                    UpdateData(true);
                }
            }
        }

        /// <summary>
        /// The grid disallows multi-selection, so at most the first selected row is removed. The
        /// change is then written back to the task parameters.
        /// </summary>
        private void btnRemoveSapConsultant_Click(object sender, EventArgs e)
        {
            if(dataGridViewSapConstantList.SelectedRows.Count > 0)
            {
                dataGridViewSapConstantList.Rows.RemoveAt(dataGridViewSapConstantList.SelectedRows[0].Index);
                UpdateData(true);
            }
        }
    }
}
