/*
 * Lists the open task's stylesheets and applicants for binding and deletes the selected entry from
 * either list. Both lists come from TaskHelper.Instance and are copied again on every read. A
 * deletion therefore shows on the page only after the matching Refresh method raises
 * PropertyChanged, and StyleSheetsForm_Load raises both. Deleting a stylesheet also strips it from
 * each applicant and from MainForm.StyleSheetPathDict.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// The task's stylesheets and applicants shown in the StyleSheets page. A stylesheet that an
    /// applicant applies is removed from that applicant too.
    /// </summary>
    public class StyleSheetsFormViewModel : BELTARIABasicViewModel
    {
        private readonly StyleSheetsForm form;
        private StylesheetEntity selectedStyleSheetEntity;
        private StylesheetApplicantEntity selectedApplicantEntity;

        public StyleSheetsFormViewModel(StyleSheetsForm form)
        {
            this.form = form;
        }

        public List<StylesheetEntity> StyleSheets
        {
            // Returns null while no task is open. Each read builds a new list, so a binding that
            // re-reads after PropertyChanged gets a new object with the current contents of
            // TaskHelper.Instance.StyleSheets.
            get { return TaskHelper.Instance.Task == null ? null : new List<StylesheetEntity>(TaskHelper.Instance.StyleSheets); }
        }

        public List<StylesheetApplicantEntity> Applicants
        {
            get { return TaskHelper.Instance.Task == null ? null : new List<StylesheetApplicantEntity>(TaskHelper.Instance.Applicants); }
        }

        public StylesheetEntity SelectedStyleSheetEntity
        {
            get { return selectedStyleSheetEntity; }
            set { selectedStyleSheetEntity = value; OnPropertyChanged(nameof(SelectedStyleSheetEntity)); }
        }

        public StylesheetApplicantEntity SelectedApplicantEntity
        {
            get { return selectedApplicantEntity; }
            set { selectedApplicantEntity = value; OnPropertyChanged(nameof(SelectedApplicantEntity)); }
        }

        public void StyleSheetsForm_Load()
        {
            RefreshStyleSheetList();
            RefreshApplicantList();
        }

        public void RefreshStyleSheetList()
        {
            OnPropertyChanged(nameof(StyleSheets));
        }

        public void RefreshApplicantList()
        {
            OnPropertyChanged(nameof(Applicants));
        }

        public void RemoveStyleSheet()
        {
            if (SelectedStyleSheetEntity == null) return;
            // The URI is read before anything is removed. The task list is matched by Name, but
            // each applicant's list and the path dictionary are matched by URI. Every stylesheet
            // sharing the selected Name is removed, so two entries with the same name both vanish.
            string uri = SelectedStyleSheetEntity.URI;
            TaskHelper.Instance.StyleSheets.RemoveAll(s => s.Name == SelectedStyleSheetEntity.Name);
            foreach (StylesheetApplicantEntity applicant in TaskHelper.Instance.Applicants)
                applicant.AppliedStylesheets.RemoveAll(s => s.URI == uri);
            // The dictionary step is skipped when the removed stylesheet has no URI.
            if (uri != null)
                MainForm.StyleSheetPathDict.Remove(uri);
            SelectedStyleSheetEntity = null;
            RefreshStyleSheetList();
        }

        public void RemoveApplicant()
        {
            if (SelectedApplicantEntity == null) return;
            // Every applicant sharing the selected Name is removed, not only the selected object.
            TaskHelper.Instance.Applicants.RemoveAll(a => a.Name == SelectedApplicantEntity.Name);
            SelectedApplicantEntity = null;
            RefreshApplicantList();
        }
    }
}
