using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Controls.Basic;
using BELTARIA.Studio.WPF.Dialog.StyleSheets;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELTARIA.Studio.Dialogs
{
    public partial class StyleSheetsForm : BaseForm
    {
        public StyleSheetsForm()
        {
            InitializeComponent();
        }

        #region Load Model
        private void BindData()
        {
            if (TaskHelper.Instance.StyleSheets != null && TaskHelper.Instance.StyleSheets.Count > 0)
            {
                LoadStyleSheets();
            }
            if (TaskHelper.Instance.Applicants != null && TaskHelper.Instance.Applicants.Count > 0)
            {
                LoadApplicants();
            }
        }

        private void LoadStyleSheets()
        {
            if (TaskHelper.Instance.StyleSheets != null)
            {
                // The grid is cleared first so that reloading after an add or remove does not
                // duplicate rows.
                dgv_StyleSheets.Rows.Clear();
                foreach (StylesheetEntity entity in TaskHelper.Instance.StyleSheets)
                {
                    string uri = string.Empty;

                    switch (BaseForm.FormType)
                    {
                        case BELTARIAForm.FormType.MainForm:
                            if (!string.IsNullOrEmpty(MainForm.CurrentTaskFileName))
                            {
                                // A relative URI is resolved against the task file's folder. For
                                // example, task file C:\tasks\a.task with URI css\x.xsl gives
                                // C:\tasks\css\x.xsl. A rooted URI is returned unchanged by
                                // Path.Combine.
                                uri = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(MainForm.CurrentTaskFileName), entity.URI).ToString();
                            }
                            else
                            {
                                // With no task file name, the path comes from StyleSheetPathDict
                                // keyed by URI. An empty dictionary falls back to the raw URI.
                                // Once it has any entry it must hold every style sheet's URI,
                                // because the indexer throws KeyNotFoundException for a missing
                                // key.
                                uri = MainForm.StyleSheetPathDict.Count == 0 ? entity.URI : MainForm.StyleSheetPathDict[entity.URI];
                            }
                            break;
                        case BELTARIAForm.FormType.TaskForm:
                            if (!string.IsNullOrEmpty(TaskForm.CurrentTaskFileName))
                            {
                                uri = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(TaskForm.CurrentTaskFileName), entity.URI).ToString();
                            }
                            else
                            {
                                uri = TaskForm.StyleSheetPathDict.Count == 0 ? entity.URI : TaskForm.StyleSheetPathDict[entity.URI];
                            }
                            break;
                    }

                    // Rows are added in list order, so a row's Index is used directly as the list
                    // index by the remove and detail handlers.
                    dgv_StyleSheets.Rows.Add(new object[] { entity.Name, entity.URI, uri, entity.Description });

                    // One warning box appears per missing file, and again on every reload,
                    // including after each add or remove.
                    if (!System.IO.File.Exists(uri))
                    {
                        MessageHelper.ShowWarning(string.Format(GeneralResources.Studio_StyleSheet_NotExist, uri));
                    }
                }
            }
        }
        
        private void LoadApplicants()
        {
            if (TaskHelper.Instance.Applicants != null)
            {
                dgv_Applicants.Rows.Clear();
                foreach (StylesheetApplicantEntity entity in TaskHelper.Instance.Applicants)
                {
                    // bool.ToString gives "True" or "False", shown here as "TRUE" or "FALSE".
                    dgv_Applicants.Rows.Add(new object[] { entity.Name, entity.IsDefault.ToString().ToUpper(), entity.Description });
                }
            }
        }
        #endregion

        #region Add/Remove Model
        /// <summary>
        /// The grid is reloaded even when the entity is null or the list is null.
        /// </summary>
        public void AddStyleSheet(StylesheetEntity entity)
        {
            if (TaskHelper.Instance.StyleSheets != null && entity != null)
            {
                TaskHelper.Instance.StyleSheets.Add(entity);
            }
            LoadStyleSheets();
        }

        private void RemoveStyleSheet()
        {
            int index = GetSelectedStyleSheetIndex();
            if (index > -1)
            {
                switch (BaseForm.FormType)
                {
                    case BELTARIAForm.FormType.MainForm:
                        // The dictionary entry is removed before RemoveAt because its key is read
                        // from the entity at this index. After RemoveAt, the index refers to a
                        // different entity or is out of range.
                        MainForm.StyleSheetPathDict.Remove(TaskHelper.Instance.StyleSheets[index].URI);
                        break;
                    case BELTARIAForm.FormType.TaskForm:
                        TaskForm.StyleSheetPathDict.Remove(TaskHelper.Instance.StyleSheets[index].URI);
                        break;
                }
                TaskHelper.Instance.StyleSheets.RemoveAt(index);
                LoadStyleSheets();
            }
        }

        public void AddApplicant(StylesheetApplicantEntity entity)
        {
            if (TaskHelper.Instance.Applicants != null && entity != null)
            {
                TaskHelper.Instance.Applicants.Add(entity);
            }
            LoadApplicants();
        }

        private void RemoveApplicant()
        {
            int index = GetSelectedApplicantIndex();
            if (index > -1)
            {
                TaskHelper.Instance.Applicants.RemoveAt(index);
                LoadApplicants();
            }
        }
        #endregion

        #region Get Selected Row
        private int GetSelectedStyleSheetIndex()
        {
            // MultiSelect is off, so at most one row is selected. -1 means no selection, and
            // callers must check for it before indexing the list.
            if (dgv_StyleSheets.SelectedRows.Count > 0)
            {
                return dgv_StyleSheets.SelectedRows[0].Index;
            }
            return -1;
        }

        private int GetSelectedApplicantIndex()
        {
            if (dgv_Applicants.SelectedRows.Count > 0)
            {
                return dgv_Applicants.SelectedRows[0].Index;
            }
            return -1;
        }
        #endregion

        #region Event
        private void addToolStripMenu_StyleSheet_Click(object sender, EventArgs e)
        {
            DetailStyleSheetForm detailForm = new DetailStyleSheetForm(null);
            detailForm.ShowDialog();
        }

        private void removeToolStripMenu_StyleSheet_Click(object sender, EventArgs e)
        {
            RemoveStyleSheet();
        }

        private void viewDetailToolStripMenu_StyleSheet_Click(object sender, EventArgs e)
        {
            if (dgv_StyleSheets.SelectedRows.Count > 0)
            {
                int index = GetSelectedStyleSheetIndex();
                DetailStyleSheetForm detailForm = new DetailStyleSheetForm(TaskHelper.Instance.StyleSheets[index]);
                detailForm.ShowDialog();
            }
        }

        /// <summary>
        /// A right-click on a data row moves the selection there before the context menu opens, so
        /// Remove and View Detail act on the clicked row. RowIndex -1 is the header row and is
        /// ignored.
        /// </summary>
        private void dgv_StyleSheets_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgv_StyleSheets.SelectedRows.Count > 0 &&
                e.Button == MouseButtons.Right &&
                e.RowIndex > -1)
            {
                for (int i = 0; i < dgv_StyleSheets.Rows.Count; i++)
                {
                    dgv_StyleSheets.Rows[i].Selected = false;
                }
                dgv_StyleSheets.Rows[e.RowIndex].Selected = true;
            }
        }

        private void newToolStripMenu_Applicant_Click(object sender, EventArgs e)
        {
            DetailApplicantForm detailForm = new DetailApplicantForm(null);
            detailForm.ShowDialog();
        }

        private void removeToolStripMenu_Applicant_Click(object sender, EventArgs e)
        {
            RemoveApplicant();
        }

        private void viewDetailToolStripMenu_Applicant_Click(object sender, EventArgs e)
        {
            int index = GetSelectedApplicantIndex();
            if (index > -1)
            {
                DetailApplicantForm detailForm = new DetailApplicantForm(TaskHelper.Instance.Applicants[index]);
                detailForm.ShowDialog();
            }
        }

        private void dgv_Applicants_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgv_Applicants.SelectedRows.Count > 0 &&
                e.Button == MouseButtons.Right &&
                e.RowIndex > -1)
            {
                for (int i = 0; i < dgv_Applicants.Rows.Count; i++)
                {
                    dgv_Applicants.Rows[i].Selected = false;
                }
                dgv_Applicants.Rows[e.RowIndex].Selected = true;
            }
        }
        #endregion

        private void StyleSheetsForm_Load(object sender, EventArgs e)
        {
            // Empty or null lists leave the grids as they were designed, with no rows and no file
            // warnings.
            if (TaskHelper.Instance.StyleSheets != null && TaskHelper.Instance.StyleSheets.Count > 0)
            {
                LoadStyleSheets();
            }
            if (TaskHelper.Instance.Applicants != null && TaskHelper.Instance.Applicants.Count > 0)
            {
                LoadApplicants();
            }
            InitialContextText();
        }

        private void InitialContextText()
        {
            // Labels, column headers and menu texts are replaced at load with localized resources,
            // overriding the designer text.
            lblStyleSheets.Text = GeneralResources.Studio_StyleSheet_Label;
            lblApplicants.Text = GeneralResources.Studio_Applicants_Label;

            colStepName.HeaderText = GeneralResources.Task_Column_Name;
            URL.HeaderText = GeneralResources.Studio_DetailStyleSheet_URI;
            Path.HeaderText = GeneralResources.BKHistory_Path;
            Description.HeaderText = GeneralResources.Task_Column_Description;
            colApplicantName.HeaderText = GeneralResources.Task_Column_Name;
            IsDefault.HeaderText = GeneralResources.General_Text_Default;
            colApplicantDescription.HeaderText = GeneralResources.Task_Column_Description;
            addToolStripMenu_StyleSheet.Text = GeneralResources.CUR_Request_Content_New;
            removeToolStripMenu_StyleSheet.Text = GeneralResources.Button_Remove;
            viewDetailToolStripMenu_StyleSheet.Text = GeneralResources.Button_ShowDetails;
            newToolStripMenu_Applicant.Text = GeneralResources.CUR_Request_Content_New;
            removeToolStripMenu_Applicant.Text = GeneralResources.Button_Remove;
            viewDetailToolStripMenu_Applicant.Text = GeneralResources.Button_ShowDetails;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // These fonts are created in InitializeComponent. The null check on the grid skips
            // them if it never ran.
            if (disposing && dgv_StyleSheets != null)
            {
                dgv_StyleSheets.ColumnHeadersDefaultCellStyle.Font.Dispose();
                dgv_Applicants.ColumnHeadersDefaultCellStyle.Font.Dispose();
                this.Font.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
