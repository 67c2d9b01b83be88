/*
 * Moves a customized solution's customer data between the task's sys.* parameters and a
 * CustomerDataForm's text boxes and consultant grid. UpdateData(false) fills the form and
 * ConsultantList from the parameters. UpdateData(true) writes them back. BeltariaValidate checks
 * the required boxes. Each call reads the current task from TaskHelper, and each does nothing
 * unless that task is a customized solution.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System;
using System.Collections.ObjectModel;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Customer data of a customized solution, kept in the task's sys.* parameters (port of the
    /// WinForms CustomerDataForm). Consultants are stored as "id,email;" rows.
    /// </summary>
    public class CustomerDataFormViewModel : BELTARIABasicViewModel
    {
        /// <summary>
        /// The view's named controls are read and written directly; no bound properties carry these
        /// values.
        /// </summary>
        private readonly CustomerDataForm form;
        private SAPConsultant selectedConsultant;

        public CustomerDataFormViewModel(CustomerDataForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// This list is rebuilt from sys.consultants on load and written back in list order on
        /// update.
        /// </summary>
        public ObservableCollection<SAPConsultant> ConsultantList { get; } = new ObservableCollection<SAPConsultant>();

        public SAPConsultant SelectedConsultant
        {
            get { return selectedConsultant; }
            set { selectedConsultant = value; OnPropertyChanged(nameof(SelectedConsultant)); }
        }

        public void CustomerDataForm_Load()
        {
            UpdateData(false);
        }

        /// <summary>
        /// Matches the name exactly and returns the first match, or null if there is none. It needs
        /// a non-null current task.
        /// </summary>
        private static ParameterEntity Find(string name)
        {
            return TaskHelper.Instance.Task.Parameters.Find(p => p.Name == name);
        }

        public bool UpdateData(bool bUpdate)
        {
            // With no task, or a task that is not a customized solution, the call counts as
            // success and moves nothing.
            if (TaskHelper.Instance.Task == null || !TaskHelper.Instance.IsCustomizedSolution)
            {
                return true;
            }
            ParameterEntity customized = Find("sys.customized");
            ParameterEntity systemNumber = Find("sys.systemnumber");
            ParameterEntity installationNumber = Find("sys.installationnumber");
            ParameterEntity incidentNumber = Find("sys.incidentnumber");
            ParameterEntity incidentUrl = Find("sys.incidenturl");
            ParameterEntity consultants = Find("sys.consultants");
            // The flag is set on load as well as on save, so just opening this page for a
            // customized solution marks the task.
            if (customized != null) customized.Value = "True";
            // In either direction, a parameter the task lacks is skipped, and its box or list is
            // left as it was.
            if (bUpdate)
            {
                if (systemNumber != null) systemNumber.Value = form.txtSystemNumber.Text.Trim();
                if (installationNumber != null) installationNumber.Value = form.txtInstallationNumber.Text.Trim();
                if (incidentNumber != null) incidentNumber.Value = form.txtIncidentNumber.Text.Trim();
                if (incidentUrl != null) incidentUrl.Value = form.txtIncidentURL.Text.Trim();
                if (consultants != null)
                {
                    // For example, two consultants give "c1,a@x;c2,b@y;", where every row ends in
                    // a semicolon.
                    StringBuilder value = new StringBuilder();
                    foreach (SAPConsultant consultant in ConsultantList)
                        value.Append(consultant.ConsultantID).Append(',').Append(consultant.ConsultantEmail).Append(';');
                    consultants.Value = value.ToString();
                }
            }
            else
            {
                if (systemNumber != null) form.txtSystemNumber.Text = systemNumber.Value;
                if (installationNumber != null) form.txtInstallationNumber.Text = installationNumber.Value;
                if (incidentNumber != null) form.txtIncidentNumber.Text = incidentNumber.Value;
                if (incidentUrl != null) form.txtIncidentURL.Text = incidentUrl.Value;
                if (consultants != null)
                {
                    ConsultantList.Clear();
                    // Splitting that text yields a trailing empty row, which has one cell and is
                    // skipped. Any row without exactly one comma is dropped the same way.
                    foreach (string row in (consultants.Value ?? string.Empty).Split(';'))
                    {
                        string[] cells = row.Split(',');
                        if (cells.Length == 2)
                            ConsultantList.Add(new SAPConsultant { ConsultantID = cells[0], ConsultantEmail = cells[1] });
                    }
                }
            }
            return true;
        }

        public bool BeltariaValidate()
        {
            if (TaskHelper.Instance.IsCustomizedSolution)
            {
                // The checks stop at the first empty box, so each call shows at most one warning.
                // The incident URL is not required.
                if (form.txtSystemNumber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need a system number");
                    return false;
                }
                if (form.txtInstallationNumber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need an installation number");
                    return false;
                }
                if (form.txtIncidentNumber.Text.Length <= 0)
                {
                    MessageHelper.ShowWarning("Customer data need an incident no.");
                    return false;
                }
            }
            return true;
        }
    }
}
