/*
 * Shows the current task's step list in a read-only grid and lets the user add, edit, remove,
 * reorder, copy and paste steps. The grid is bound straight to the shared list in
 * TaskHelper.Instance.Steps, so every action changes that list in place and then calls BindSteps
 * to redraw the rows. The "New Step" submenu is rebuilt each time the context menu opens, from
 * step classes found by reflection and filtered by the task's category. A chosen item's Tag
 * carries a type name into NewStep, which picks the matching editor dialog. Removal is refused
 * while any sub-workflow still calls the step by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELTARIA.Studio.Class;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.Dialogs.Steps;
using System.Drawing;
using BELTARIA.Studio.Dialogs;
using System.IO;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Studio.WPF.Dialog.Steps;
using System.Reflection;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using System.Data;
using BELTARIA.Studio.WPF.Dialog;
using System.Linq;

namespace BELTARIA.Studio.Dialogs
{
    /// <summary>
    /// Editor form for the task's steps; it derives from BaseForm and overrides UpdateData, which
    /// the Load handler calls with false to fill the grid.
    /// </summary>
    public class StepsForm : BaseForm
    {
        public StepsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds a reference to a step that is still in Steps, not a duplicate. Any change made to
        /// that same object before PasteStep runs is carried into the pasted copy.
        /// </summary>
        private StepEntity copyStep;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelStep;
        private System.Windows.Forms.DataGridView gridSteps;
        /// <summary>
        /// These five columns are bound through DataPropertyName to StepEntity's Name, Type,
        /// TechType, Group and InteractMessage. They are the only columns shown, because BindSteps
        /// turns AutoGenerateColumns off.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepType;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pPMSStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curInformationStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curDBUplaodStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curFileUploadStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curB1LogUploadStepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem othersToolStripMenuItem;

        /// <summary>
        /// 设定步骤
        /// </summary>
        public List<StepEntity> Steps
        {
            // Returns the list held by the TaskHelper singleton itself, with no local copy.
            // Adding, removing and swapping here changes the task's own step list.
            get { return TaskHelper.Instance.Steps; }
        }

        /// <summary>
        /// Public, so code outside the form can set or clear what PasteStep will duplicate. A null
        /// value makes PasteStep return without doing anything.
        /// </summary>
        public StepEntity CopyData
        {
            get { return copyStep; }
            set { copyStep = value; }
        }

        /// <summary>
        /// 取得选中行
        /// </summary>
        /// <returns></returns>
        private int GetSelectedDatagridIndex()
        {
            // The grid is set to MultiSelect false and FullRowSelect, so at most one row is
            // selected. Callers treat -1 as "no selection" and must check for it before indexing
            // Steps.
            if (gridSteps.SelectedRows.Count < 1)
            {
                return -1;
            }
            else
            {
                return gridSteps.SelectedRows[0].Index;
            }
        }

        //绑定
        private void BindSteps()
        {
            // Clearing DataSource first means the following assignment binds the list again rather
            // than re-assigning the same instance. A List<T> raises no change events, so this
            // rebind is what makes the grid show edits.
            gridSteps.DataSource = null;
            // An empty or null list leaves the grid unbound, so it shows no rows.
            if (Steps != null && Steps.Count > 0)
            {
                gridSteps.AutoGenerateColumns = false;
                gridSteps.DataSource = Steps;
            }
        }

        /// <summary>
        /// Only the load direction (false) does any work. With true nothing is copied back, because
        /// this form's actions already write into the shared list. The method returns true either
        /// way.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            if (!bUpdate)
            {
                BindSteps();
            }
            return true;
        }

        private void StepsForm_Load(object sender, EventArgs e)
        {
            // Binding runs before the resource texts are applied; InitialContextText then only
            // changes header captions and menu texts, not the bound columns.
            UpdateData(false);
            EnableUpDown();

            InitialContextText();
        }

        private void InitialContextText()
        {
            // Replaces the designer's English literals with strings from GeneralResources for
            // every column header and every menu item, including menu items that
            // contextMenuStrip1_Opening later clears from the submenu.
            this.colStepName.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Task_Column_Name;
            this.colStepType.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Company_Column_Type;
            this.SubType.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_StepDetail_StepType;
            this.colStepGroup.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_ColGroup;
            this.Description.HeaderText = BELTARIA.Agent.Console.Globalization.GeneralResources.Task_Column_Description;
            this.newStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_New;
            this.removeToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Button_Remove;
            this.upToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_Up;
            this.downToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_Down;
            this.pPMSStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_PPMS;
            this.sqlSToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_SqlScript;
            this.curInformationStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_CurInfo;
            this.curDBUplaodStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_CurDBUpload;
            this.curFileUploadStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_CURFileUpload;
            this.curB1LogUploadStepToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_CurLogUpload;
            this.othersToolStripMenuItem.Text = BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_Others;
        }



        private void btnNewStep_Click(object sender, EventArgs e)
        {
            // Asks the factory for a WinForms dialog with an empty type name. On OK, the dialog's
            // entity is appended to the end of the list.
            var dlg = StepDetailFormFactory.Create(string.Empty, this.Steps);
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                var entity = dlg.StepEntity;
                this.Steps.Add(entity);
                BindSteps();
                EnableUpDown();
            }

        }

        /// <summary>
        /// Picks the editor for a new step by comparing stepType, a class name taken from a menu
        /// Tag, against known step classes. Some branches set TechType and Type on the blank entity
        /// before the dialog opens. WPF windows are given this form's handle as owner. The typed
        /// branches leave their outcome in result for the common add block at the end. The final
        /// factory branch adds its entity itself.
        /// </summary>
        private void NewStep(string stepType)
        {
            // Starts as false, so when the factory branch runs the shared add block at the end is
            // skipped; that branch does its own adding.
            bool? result = false;
            var step = new StepEntity();
            BELTARIA.Studio.Dialogs.Steps.StepDetailFormBase dialog;
            if (stepType == typeof(CurInformationStep).Name)
            {
                result = new CurInformationStepDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(CurDbUploadStep).Name)
            {
                result = new CurDbUploadStepDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(CurB1LogUploadStep).Name)
            {
                result = new CurB1LogUploadStepDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(CurFileUploadStep).Name)
            {
                result = new CurFileUploadStepDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(QuickStoreProcedureStep).Name)
            {
                // Stored as an Internal step whose TechType is its class name, yet it is edited in
                // the same SQL dialog as plain SQL steps.
                step.TechType = typeof(QuickStoreProcedureStep).Name;
                step.Type = StepType.Internal;
                result = new SQLDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(SQLStep).Name)
            {
                // SQLStep is stored with TechType "QuerySql". That is one of the three SQL
                // TechTypes the double-click editor sends back to SQLDetailForm.
                step.TechType = "QuerySql";
                step.Type = StepType.SQL;
                result = new SQLDetailForm(step, this.Steps).ShowDialog();
            }
            else if (stepType == typeof(B1CertificationStep).Name)
            {
               
                var window = new B1CertificationDetailForm(step, this.Steps);
                // Setting Owner to this form's Win32 handle ties the WPF window to the WinForms
                // form, so the window stays above it while ShowDialog runs.
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }
            else if (stepType == typeof(B1VersionStep).Name)
            {
                
                var window = new B1VersionDetailForm(step, this.Steps);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepType == typeof(PPMSStep).Name)
            {
                // A new PPMS step is prefilled from the last step in the list when one exists. For
                // example, with three steps the data comes from Steps[2]. An empty list gives a
                // blank step.
                if (Steps != null && Steps.Count > 0)
                    PPMSStep.PrefillDataFrom(Steps[Steps.Count - 1], step);
                var window = new PPMSStepDetailForm(step, this.Steps);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepType == "BatchStep")
            {
                // Matched by a string literal rather than typeof. Batch and PowerShell steps share
                // ScriptDetailForm, and only TechType and Type tell them apart.
                step.TechType = "BatchStep";
                step.Type = StepType.Script;
                var window = new ScriptDetailForm(step, Steps);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepType == typeof(PowerShellStep).Name)
            {
                // TechType is "PowerShell", not the class name PowerShellStep. The double-click
                // editor matches this same literal.
                step.TechType = "PowerShell";
                step.Type = StepType.PowerShell;
                var window = new ScriptDetailForm(step, Steps);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }
            else if (StepDetailFormFactory.IsBuildInStep(stepType))
            {
                // Any other type the factory reports as built in uses its class name as TechType
                // and opens the generic WPF detail window.
                step.TechType = stepType;
                step.Type = StepType.Internal;
                var window = new BELTARIA.Studio.WPF.Dialog.Steps.StepDetailFormBase(step, Steps);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();
            }
            else
            {
                // Fallback for every other type name. The factory may return null, and then
                // nothing is added.
                dialog = StepDetailFormFactory.Create(stepType, this.Steps);
                if (dialog != null)
                {
                    bool blRst = false;

                    // Shows the same dialog again until it is cancelled or returns OK with a name
                    // no existing step uses. Each duplicate name produces an error message and
                    // another round.
                    while (blRst == false)
                    {
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }

                        if (!FindStepName(dialog.StepEntity.Name))
                        {
                            Steps.Add(dialog.StepEntity);
                            BindSteps();
                            EnableUpDown();
                            blRst = true;
                        }
                        else
                        {
                            MessageHelper.ShowError(string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_NameExist, dialog.StepEntity.Name));
                        }

                    }
                }
            }

            // Common tail for the typed branches. The step is added only when the dialog returned
            // true and its name is unused. Otherwise an error is shown and the step is dropped,
            // without reopening the dialog as the factory loop does.
            if (result == true)
            {
                if (!FindStepName(step.Name))
                {
                    Steps.Add(step);
                    BindSteps();
                    EnableUpDown();
                }
                else
                {
                    MessageHelper.ShowError(string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_Step_NameExist, step.Name));
                }
            }
        }

        /// <summary>
        /// Context-menu removal. The checks run in this order: a row must be selected, the user
        /// must confirm, the step must not be the CurInformationStep, and no sub-workflow may call
        /// it. After removal the row above is selected; for example, removing row 3 selects row 2.
        /// Removing row 0 selects nothing explicitly.
        /// </summary>
        private void RemoveStep()
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex < 0)
            {
                MessageHelper.ShowWarning(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_NORECORDSELECT);
                return;
            }
            if (MessageHelper.ShowQuestion(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_CONFIRMDELETESTEP) == DialogResult.Yes)
            {
                if (Steps[intIndex].TechType == typeof(CurInformationStep).Name)
                {
                    MessageHelper.ShowWarning(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_CANTDELCURINFOSTEP);
                    return;
                }
                //检查此步骤是否被使用
                if (FindUsingStep(Steps[intIndex].Name))
                {
                    MessageHelper.ShowWarning(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_STEPNODELETE);
                    return;
                }
               
                    Steps.RemoveAt(intIndex);
                    BindSteps();
                

                // The grid was rebound just above, so row intIndex - 1 refers to the step that
                // came before the one removed.
                if (intIndex >= 1)
                {
                    gridSteps.Rows[intIndex - 1].Selected = true;
                }
                EnableUpDown();
            }
        }

        /// <summary>
        /// Index 0 (already at the top) and -1 (no selection) end early. Otherwise the selected
        /// step trades places with the one above it, and the selection follows it.
        /// </summary>
        private void MoveUp()
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex <= 0)
            {
                return;
            }
            else
            {
                Swap(intIndex, intIndex - 1);
                gridSteps.Rows[intIndex - 1].Selected = true;
                EnableUpDown();
            }
        }

        private void MoveDown()
        {
            int intIndex = GetSelectedDatagridIndex();
            // With an empty grid, Rows.Count - 1 is -1, so a -1 index returns here. With rows
            // present and no selection, Swap(0, -1) exits at its negative check and row 0 becomes
            // selected.
            if (intIndex >= gridSteps.Rows.Count - 1)
            {
                return;
            }
            else
            {
                // Swap(i + 1, i) moves the next step in front of the selected one. For example,
                // with index 1, Insert(1, Steps[2]) and then RemoveAt(3) trade rows 1 and 2.
                Swap(intIndex + 1, intIndex);
                gridSteps.Rows[intIndex + 1].Selected = true;
                EnableUpDown();
            }
        }

        /// <summary>
        /// Button version of RemoveStep. It performs the selection, confirmation and sub-workflow
        /// checks, but not the CurInformationStep check.
        /// </summary>
        private void btnRemoveStep_Click(object sender, EventArgs e)
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex < 0)
            {
                MessageHelper.ShowWarning(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_NORECORDSELECT);
                return;
            }
            if (MessageHelper.ShowQuestion(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_CONFIRMDELETESTEP) == DialogResult.Yes)
            {
                //检查此步骤是否被使用
                if (FindUsingStep(Steps[intIndex].Name))
                {
                    MessageHelper.ShowWarning(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_STEPNODELETE);
                    return;
                }
                else
                {
                    Steps.RemoveAt(intIndex);
                    BindSteps();

                    if (intIndex >= 1)
                    {
                        gridSteps.Rows[intIndex - 1].Selected = true;
                    }
                    EnableUpDown();
                }
            }
        }

        /// <summary>
        /// Opens the editor that matches the selected step's TechType. Upload steps of the CurDb
        /// and CurB1Log kinds first need a system number and an installation number from the
        /// CurInformationStep. If either is empty, that step's editor opens first, and cancelling
        /// it aborts the whole edit. A dialog result of true writes the entry back at the same
        /// index and rebinds the grid.
        /// </summary>
        private void gridSteps_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex < 0)
            {
                return;
            }

            // stepBak is the list's own entry, not a duplicate. The insert-and-remove at the end
            // therefore puts the same reference back at intIndex.
            var stepBak = Steps[intIndex];
            if (stepBak == null)
            {
                return;
            }

            // Every step except the one being edited, compared by name, goes into stepList, which
            // is what the dialog receives as the other steps.
            var stepList = new List<StepEntity>();
            bool? result = false;
            foreach (var item in Steps)
            {
                if (item.Name != stepBak.Name)
                {
                    stepList.Add(item);
                }
            }

            if (stepBak.TechType == typeof(CurDbUploadStep).Name || stepBak.TechType == typeof(CurB1LogUploadStep).Name)
            {
                int idx = 0;
                string systemNumber = string.Empty;
                string installationNumber = string.Empty;
                // idx is the CurInformationStep's position, or -1 with a null step when there is
                // none. In that case the prompt below is skipped.
                var curInformationStep = GetCurInformationStep(Steps, out idx);
                GetSystemNumberInstallNumber(Steps, out systemNumber, out installationNumber);
                if (curInformationStep != null && (string.IsNullOrEmpty(systemNumber) || string.IsNullOrEmpty(installationNumber)))
                {
                    MessageHelper.ShowInformation(BELTARIA.Agent.Console.Globalization.GeneralResources.MESSAGE_FILLSYSNOINSNO);
                    var newList = new List<StepEntity>();
                    foreach (var item in Steps)
                    {
                        if (item.Name != curInformationStep.Name)
                        {
                            newList.Add(item);
                        }
                    }
                    result = new CurInformationStepDetailForm(curInformationStep, newList).ShowDialog();
                    if (result == true)
                    {
                        // Replaces the entry at idx: inserting pushes the old entry to idx + 1,
                        // and then it is removed. For example, [Info, Db] becomes [Info, Info, Db]
                        // and then [Info, Db].
                        Steps.Insert(idx, curInformationStep);
                        Steps.RemoveAt(idx + 1);
                        BindSteps();
                    }
                    else
                    {
                        return;
                    }

                }
            }

            // Reset so that a true returned by the CurInformationStep dialog above cannot count as
            // the outcome of the step's own editor.
            result = false;

            if (stepBak.TechType == typeof(CurInformationStep).Name)
            {
                result = new CurInformationStepDetailForm(stepBak, stepList).ShowDialog();
            }
            else if (stepBak.TechType == typeof(CurDbUploadStep).Name)
            {
                result = new CurDbUploadStepDetailForm(stepBak, stepList).ShowDialog();
            }
            else if (stepBak.TechType == typeof(CurB1LogUploadStep).Name)
            {
                result = new CurB1LogUploadStepDetailForm(stepBak, stepList).ShowDialog();
            }
            else if (stepBak.TechType == typeof(CurFileUploadStep).Name)
            {
                result = new CurFileUploadStepDetailForm(stepBak, stepList).ShowDialog();
            }
            else if (stepBak.TechType == typeof(QuickStoreProcedureStep).Name)
            {
                result = new SQLDetailForm(stepBak, stepList).ShowDialog();

            }
            else if (stepBak.TechType == "QuerySql" || stepBak.TechType == "NonQuerySql" || stepBak.TechType == "StoredProcedure")
            {
                result = new SQLDetailForm(stepBak, stepList).ShowDialog();

            }
            else if (stepBak.TechType == typeof(B1CertificationStep).Name)
            {
               
                var window = new B1CertificationDetailForm(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }
            else if (stepBak.TechType == typeof(B1VersionStep).Name)
            {
                
                var window = new B1VersionDetailForm(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepBak.TechType == typeof(PPMSStep).Name)
            {
                var window = new PPMSStepDetailForm(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepBak.TechType == "BatchStep")
            {

                var window = new ScriptDetailForm(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }

            else if (stepBak.TechType == "PowerShell")
            {

                var window = new ScriptDetailForm(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();

            }
            else if (StepDetailFormFactory.IsBuildInStep(stepBak.TechType))
            {
                var window = new BELTARIA.Studio.WPF.Dialog.Steps.StepDetailFormBase(stepBak, stepList);
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = this.Handle;
                result = window.ShowDialog();
            }
            else
            {
                // The factory overload that takes the existing entity. On OK, the dialog's
                // StepEntity replaces the entry at intIndex. result stays false, so the tail below
                // does not run for this path.
                BELTARIA.Studio.Dialogs.Steps.StepDetailFormBase dialog = StepDetailFormFactory.Create(stepBak, stepList);
                if (dialog != null)
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        Steps.Insert(intIndex, dialog.StepEntity);
                        Steps.RemoveAt(intIndex + 1);
                        BindSteps();
                        
                    }
                }
            }
            if (result == true)
            {
                Steps.Insert(intIndex, stepBak);
                Steps.RemoveAt(intIndex + 1);
                BindSteps();
            }
        }

        /// <summary>
        /// 新建步骤名称
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        private string GetCopyStepName(string Name)
        {
            // Appends the smallest counter from 1 upward that gives a name no step uses. For
            // example, copying "Load" while "Load1" exists gives "Load2". Copying "Load1" gives
            // "Load11", because the counter goes after the whole name.
            int i = 1;
            while (true)
            {
                if (!FindStepName(Name + i.ToString()))
                {
                    return Name + i.ToString();
                }
                i++;
            }
        }

        /// <summary>
        /// 查找步骤名称
        /// </summary>
        /// <param name="Name"></param>
        private bool FindStepName(string Name)
        {
            // A linear scan using string ==, which is an exact, case-sensitive comparison, so
            // "load" and "Load" count as different names.
            foreach (var item in this.Steps)
            {
                if (item.Name == Name)
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyStep()
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex < 0)
            {
                return;
            }

            // Stores a reference only. The duplicate is made later, in PasteStep.
            this.CopyData = this.Steps[intIndex];
        }

        public void PasteStep()
        {
            if (this.CopyData == null)
            {
                return;
            }

            // The copy is renamed to a unique name and appended at the end of the list, whatever
            // row is currently selected.
            StepEntity entity = StepEntity.Copy(this.CopyData);
            entity.Name = GetCopyStepName(this.CopyData.Name);
            this.Steps.Add(entity);
            BindSteps();
            EnableUpDown();
        }

        /// <summary>
        /// 交换步骤
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        private void Swap(int i, int j)
        {
            // Guards against the -1 that GetSelectedDatagridIndex returns when no row is selected.
            if (i < 0 || j < 0)
            {
                return;
            }

            try
            {
                // Moves item i to position j. This only works when j < i, because inserting at the
                // lower index pushes the original to i + 1, which is then removed. For example,
                // with [A,B,C], Swap(2,1) gives [A,C,B,C] and then [A,C,B]. An out-of-range i
                // throws before anything changes, and the exception is caught, so the list stays
                // as it was.
                Steps.Insert(j, Steps[i]);
                Steps.RemoveAt(i + 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as MoveUp, wired to a button instead of the context menu.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex <= 0)
            {
                return;
            }

            Swap(intIndex, intIndex - 1);
            gridSteps.Rows[intIndex - 1].Selected = true;
            EnableUpDown();
        }

        /// <summary>
        /// Same steps as MoveDown, including its behaviour with no selection.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int intIndex = GetSelectedDatagridIndex();
            if (intIndex >= gridSteps.Rows.Count - 1)
            {
                return;
            }

            Swap(intIndex + 1, intIndex);
            gridSteps.Rows[intIndex + 1].Selected = true;
            EnableUpDown();
        }

        private void gridSteps_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            EnableUpDown();
        }

        private void EnableUpDown()
        {
            int intIndex = GetSelectedDatagridIndex();
        }

        /// <summary>
        /// 查找步骤是否被使用
        /// </summary>
        /// <param name="entityList"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        private  static  bool FindStep(List<WorkflowStatementEntity> entityList, string Name)
        {
            // Searches depth-first for a CallStepEntity whose CallName equals Name. It goes into
            // loop bodies and into every When branch of a choose, and returns true at the first
            // match. The type checks use GetType() ==, so only those exact classes match and their
            // subclasses do not.
            bool isUsing = false;

            foreach (var entity in entityList)
            {
                //判断子节点名称和此步骤名称一致(步骤被使用)
                if (entity.GetType() == typeof(CallStepEntity)
                    && ((CallStepEntity)entity).CallName == Name)
                {
                    isUsing = true;
                    break;
                }

                //子过程
                if (entity.GetType() == typeof(LoopEntity))
                {
                    isUsing = FindStep(((LoopEntity)entity).WorkflowStatementList, Name);
                    if (isUsing)
                    {
                        break;
                    }
                }

                //多条件判断(适用于多个when)
                if (entity.GetType() == typeof(ChooseEntity))
                {
                    foreach (var item in ((ChooseEntity)entity).Whens)
                    {
                        // Each When entry's Value is a statement list that is searched
                        // recursively; the first match stops both this loop and the outer one.
                        isUsing = FindStep(item.Value, Name);
                        if (isUsing)
                        {
                            break;
                        }
                    }
                    if (isUsing)
                    {
                        break;
                    }
                }
            }
            return isUsing;
        }

        /// <summary>
        /// Checks every sub-workflow of the task's workflow; an empty dictionary yields false. It
        /// is public and static so it can work without a form instance.
        /// </summary>
        public static bool FindUsingStep(string Name)
        {
            bool isUsing = false;
            foreach (var entity in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                isUsing = FindStep(entity.Value.WorkflowStatementList, Name);
                if (isUsing)
                {
                    break;
                }
            }
            return isUsing;
        }

        private void sqlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the designer's menu items and the generated ones. The Tag holds the step
            // class name that NewStep dispatches on.
            var menu = (ToolStripMenuItem)sender;
            NewStep(menu.Tag.ToString());
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveStep();
        }

        private void upToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void downToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing the submenu removes the designer's fixed items as well. Afterwards the
            // submenu lists only the class names returned for the current task category.
            newStepToolStripMenuItem.DropDownItems.Clear();

            var list = GetEnableSteps(TaskHelper.Instance.Task.Category);
            // Sorting uses the default string comparer, so the menu appears in alphabetical order
            // of the class names.
            list.Sort();

            foreach (var item in list)
            {
                var tip = new ToolStripMenuItem();
                tip.Name = item;
                tip.Tag = item;
                tip.Text = item;
                tip.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);

                newStepToolStripMenuItem.DropDownItems.Add(tip);
            }
        }


        private List<string> GetEnableSteps(TaskCategory taskCategory)
        {
            List<string> reList = new List<string>();
            // Loads TaskFramework.dll from the application's startup folder and looks at every
            // type it contains.
            var typeArray = Assembly.LoadFrom(Path.Combine(Application.StartupPath, "TaskFramework.dll").ToString()).GetTypes();
            foreach (var item in typeArray)
            {
                // Accepts concrete classes whose direct base is InternalStep or SQLStep, plus
                // SQLStep and PowerShellStep themselves. Because of the BaseType equality, deeper
                // subclasses are not included.
                if ((item.BaseType == typeof(InternalStep) && !item.IsAbstract)
                    || (item.BaseType == typeof(SQLStep) && !item.IsAbstract)
                    || item == typeof(SQLStep)
                    || item == typeof(PowerShellStep))
                {
                    // Builds the categories a type is shown for. Without StepBelongTo the list
                    // starts as every category; otherwise it is StepBelongTo's list.
                    // StepNotBelongTo then removes entries. For example, a type with only
                    // StepNotBelongTo(X) shows for every category except X. A type with neither
                    // attribute ends with an empty list and shows nowhere.
                    List<TaskCategory> beforeNotList = new List<TaskCategory>();
                    var beforeAttrs = item.GetCustomAttributes(typeof(StepBelongTo), false);

                    //如果不指定属性，则默认全部显示
                    if (beforeAttrs == null || beforeAttrs.Length == 0)
                    {
                        beforeNotList = GetAllTaskCategory();
                    }
                    else
                    {
                        var beforeStepBelongTo = (StepBelongTo)beforeAttrs[0];
                        beforeNotList.AddRange(beforeStepBelongTo.BelongTo);
                    }

                    //添加显示属性
                    var afterAttrs = item.GetCustomAttributes(typeof(StepNotBelongTo), false);
                    if (afterAttrs != null && afterAttrs.Length > 0)
                    {
                        foreach (var afteritem in ((StepNotBelongTo)afterAttrs[0]).NotBelongTo)
                        {
                            if (beforeNotList.Contains(afteritem))
                            {
                                beforeNotList.Remove(afteritem);
                            }
                        }

                    }

                    //两个属性都不指定，则全部无权限
                    if (beforeAttrs == null || beforeAttrs.Length == 0)
                    {
                        if (afterAttrs == null || afterAttrs.Length == 0)
                        {
                            beforeNotList.Clear();
                        }
                    }

                    // The type's class name is added only when the current category survived the
                    // steps above; that name becomes the menu Tag passed to NewStep.
                    if (beforeNotList.Contains(taskCategory))
                    {
                        reList.Add(item.Name);
                    }

                }
            }
            return reList;
        }

        private List<TaskCategory> GetAllTaskCategory()
        {
            List<TaskCategory> reList = new List<TaskCategory>();
            string[] items = Enum.GetNames(typeof(TaskCategory));
            foreach (var item in items)
            {

                // Reads each enum member by name through reflection. Two names that share a value
                // both add that value, so duplicates are possible.
                FieldInfo field = typeof(TaskCategory).GetField(item);
                reList.Add((TaskCategory)field.GetValue(null));
            }
            return reList;
        }


        private void EnableToolStrip(bool ppms, bool curInfo, bool curDb, bool curFile, bool curB1, bool script)
        {
            // The six flags map in order onto the six designer submenu items; script controls the
            // SQL script item.
            pPMSStepToolStripMenuItem.Enabled = ppms;
            curInformationStepToolStripMenuItem.Enabled = curInfo;
            curDBUplaodStepToolStripMenuItem.Enabled = curDb;
            curFileUploadStepToolStripMenuItem.Enabled = curFile;
            curB1LogUploadStepToolStripMenuItem.Enabled = curB1;
            sqlSToolStripMenuItem.Enabled = script;
        }

        public static StepEntity GetCurInformationStep(List<StepEntity> stepList, out int index)
        {
            // Returns the first step whose TechType is CurInformationStep, together with its
            // position. With no match, or an empty list, it returns null and index -1.
            StepEntity entity = null;

            int stepCount = stepList.Count;
            index = -1;

            for (int i = 0; i < stepCount; i++)
            {
                if (stepList[i].TechType == typeof(CurInformationStep).Name)
                {
                    entity = stepList[i];
                    index = i;
                    break;
                }
            }

            return entity;
        }
        public static void GetSystemNumberInstallNumber(List<StepEntity> stepList, out string systemNumber, out string installationNumber)
        {
            // The index is not used here; GetCurInformationStep needs an out argument.
            int index = 0;
            CurRequestInformation explainer = new CurRequestInformation();
            var stepEntity = GetCurInformationStep(stepList, out index);
            // Parse runs only when a CurInformationStep exists and its Script is not empty.
            // Otherwise both values come from a newly constructed CurRequestInformation.
            if (stepEntity != null && !string.IsNullOrEmpty(stepEntity.Script))
                explainer.Parse(stepEntity.Script, null);

            systemNumber = explainer.SystemNumber;
            installationNumber = explainer.InstallationNumber;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns contextMenuStrip1.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            //this is bug of .net framework.
            if (disposing && (this.gridSteps != null))
            {
                // Disposes the grid's header cell style font and the form's font, both created in
                // InitializeComponent, before the base class disposes the rest.
                this.gridSteps.ColumnHeadersDefaultCellStyle.Font.Dispose();
                this.Font.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelStep = new System.Windows.Forms.Panel();
            this.gridSteps = new System.Windows.Forms.DataGridView();
            this.colStepName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStepType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStepGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pPMSStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curInformationStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curDBUplaodStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curFileUploadStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curB1LogUploadStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.othersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStep
            // 
            this.panelStep.Controls.Add(this.gridSteps);
            this.panelStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep.Location = new System.Drawing.Point(0, 0);
            this.panelStep.Margin = new System.Windows.Forms.Padding(4);
            this.panelStep.Name = "panelStep";
            this.panelStep.Size = new System.Drawing.Size(700, 591);
            this.panelStep.TabIndex = 0;
            // 
            // gridSteps
            // 
            this.gridSteps.AllowUserToAddRows = false;
            this.gridSteps.AllowUserToDeleteRows = false;
            this.gridSteps.AllowUserToOrderColumns = true;
            this.gridSteps.AllowUserToResizeRows = false;
            this.gridSteps.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSteps.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStepName,
            this.colStepType,
            this.SubType,
            this.colStepGroup,
            this.Description});
            this.gridSteps.ContextMenuStrip = this.contextMenuStrip1;
            this.gridSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSteps.Location = new System.Drawing.Point(0, 0);
            this.gridSteps.Margin = new System.Windows.Forms.Padding(4);
            this.gridSteps.MultiSelect = false;
            this.gridSteps.Name = "gridSteps";
            this.gridSteps.ReadOnly = true;
            this.gridSteps.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.gridSteps.RowHeadersVisible = false;
            this.gridSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSteps.Size = new System.Drawing.Size(700, 591);
            this.gridSteps.TabIndex = 3;
            this.gridSteps.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSteps_CellClick);
            this.gridSteps.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridSteps_CellMouseDoubleClick);
            // 
            // colStepName
            // 
            this.colStepName.DataPropertyName = "Name";
            this.colStepName.HeaderText = "Name";
            this.colStepName.Name = "colStepName";
            this.colStepName.ReadOnly = true;
            this.colStepName.Width = 150;
            // 
            // colStepType
            // 
            this.colStepType.DataPropertyName = "Type";
            this.colStepType.HeaderText = "Type";
            this.colStepType.Name = "colStepType";
            this.colStepType.ReadOnly = true;
            // 
            // SubType
            // 
            this.SubType.DataPropertyName = "TechType";
            this.SubType.HeaderText = "Sub Type";
            this.SubType.Name = "SubType";
            this.SubType.ReadOnly = true;
            // 
            // colStepGroup
            // 
            this.colStepGroup.DataPropertyName = "Group";
            this.colStepGroup.HeaderText = "Group";
            this.colStepGroup.Name = "colStepGroup";
            this.colStepGroup.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "InteractMessage";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newStepToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 92);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // newStepToolStripMenuItem
            // 
            this.newStepToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pPMSStepToolStripMenuItem,
            this.sqlSToolStripMenuItem,
            this.curInformationStepToolStripMenuItem,
            this.curDBUplaodStepToolStripMenuItem,
            this.curFileUploadStepToolStripMenuItem,
            this.curB1LogUploadStepToolStripMenuItem,
            this.othersToolStripMenuItem});
            this.newStepToolStripMenuItem.Name = "newStepToolStripMenuItem";
            this.newStepToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.newStepToolStripMenuItem.Text = "New Step";
            // 
            // pPMSStepToolStripMenuItem
            // 
            this.pPMSStepToolStripMenuItem.Name = "pPMSStepToolStripMenuItem";
            this.pPMSStepToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.pPMSStepToolStripMenuItem.Tag = "PPMSStep";
            this.pPMSStepToolStripMenuItem.Text = "PPMS Step";
            this.pPMSStepToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // sqlSToolStripMenuItem
            // 
            this.sqlSToolStripMenuItem.Name = "sqlSToolStripMenuItem";
            this.sqlSToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.sqlSToolStripMenuItem.Tag = "SqlScriptStep";
            this.sqlSToolStripMenuItem.Text = "Sql Script Step";
            this.sqlSToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // curInformationStepToolStripMenuItem
            // 
            this.curInformationStepToolStripMenuItem.Name = "curInformationStepToolStripMenuItem";
            this.curInformationStepToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.curInformationStepToolStripMenuItem.Tag = "CurInformationStep";
            this.curInformationStepToolStripMenuItem.Text = "Cur Information Step";
            this.curInformationStepToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // curDBUplaodStepToolStripMenuItem
            // 
            this.curDBUplaodStepToolStripMenuItem.Name = "curDBUplaodStepToolStripMenuItem";
            this.curDBUplaodStepToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.curDBUplaodStepToolStripMenuItem.Tag = "CurDbUploadStep";
            this.curDBUplaodStepToolStripMenuItem.Text = "Cur DB Uplaod Step";
            this.curDBUplaodStepToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // curFileUploadStepToolStripMenuItem
            // 
            this.curFileUploadStepToolStripMenuItem.Name = "curFileUploadStepToolStripMenuItem";
            this.curFileUploadStepToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.curFileUploadStepToolStripMenuItem.Tag = "CurFileUploadStep";
            this.curFileUploadStepToolStripMenuItem.Text = "Cur File Upload Step";
            this.curFileUploadStepToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // curB1LogUploadStepToolStripMenuItem
            // 
            this.curB1LogUploadStepToolStripMenuItem.Name = "curB1LogUploadStepToolStripMenuItem";
            this.curB1LogUploadStepToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.curB1LogUploadStepToolStripMenuItem.Tag = "CurB1LogUploadStep";
            this.curB1LogUploadStepToolStripMenuItem.Text = "Cur B1 Log Upload Step";
            this.curB1LogUploadStepToolStripMenuItem.Click += new System.EventHandler(this.sqlSToolStripMenuItem_Click);
            // 
            // othersToolStripMenuItem
            // 
            this.othersToolStripMenuItem.Name = "othersToolStripMenuItem";
            this.othersToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.othersToolStripMenuItem.Text = "Others";
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem.Name = "upToolStripMenuItem";
            this.upToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.upToolStripMenuItem.Text = "Up";
            this.upToolStripMenuItem.Click += new System.EventHandler(this.upToolStripMenuItem_Click);
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem.Name = "downToolStripMenuItem";
            this.downToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.downToolStripMenuItem.Text = "Down";
            this.downToolStripMenuItem.Click += new System.EventHandler(this.downToolStripMenuItem_Click);
            // 
            // StepsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 591);
            this.Controls.Add(this.panelStep);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "StepsForm";
            this.Text = "StepForm";
            this.Load += new System.EventHandler(this.StepsForm_Load);
            this.panelStep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
