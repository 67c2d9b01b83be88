/*
 * Lets the user view, add, edit and delete the parameters in the list that
 * TaskHelper.Instance.Parameters returns, shown in a read-only grid. Each "new" menu item builds
 * an entity with its type preset and passes a WPF dialog to AddNewParameter_WpfForm. That method
 * reopens the dialog until the name is unique or the user cancels. Double-clicking a row opens the
 * matching dialog in Update mode on the existing entity. Every change to the list is followed by
 * BindParameters, because the grid only picks up changes when it is rebound.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Dialogs.Parameters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELTARIA.Studio.Dialogs
{
    public class ParametersForm : BaseForm
    {
        private IContainer components;
        /// <summary>
        /// Grid bound directly to the Parameters list, so a row index is also a list index;
        /// GetSelectedParameter relies on this.
        /// </summary>
        private DataGridView listParameters;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem booleanToolStripMenuItem;
        private ToolStripMenuItem newDateTimeParameterToolStripMenuItem;
        private ToolStripMenuItem newStringParameterToolStripMenuItem;
        private ToolStripMenuItem newDoubleParameterToolStripMenuItem;
        private ToolStripMenuItem newIntegerParameterToolStripMenuItem;
        private ToolStripMenuItem newFilePathParameterToolStripMenuItem;
        private ToolStripMenuItem newFolderPathParameterToolStripMenuItem;
        private ToolStripMenuItem newListParameterToolStripMenuItem;
        private ToolStripMenuItem deleteParameterToolStripMenuItem;
        /// <summary>
        /// The six columns map to entity properties through DataPropertyName; param_Mandatory reads
        /// UserInterposal and param_Visible reads Visibility.
        /// </summary>
        private DataGridViewTextBoxColumn param_Name;
        private DataGridViewTextBoxColumn param_Type;
        private DataGridViewTextBoxColumn param_Value;
        private DataGridViewTextBoxColumn param_Mandatory;
        private DataGridViewTextBoxColumn param_Visible;
        private DataGridViewTextBoxColumn param_State;

        public ParametersForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds first, then replaces the designer's English texts with localized resource strings.
        /// </summary>
        private void ParametersForm_Load(object sender, EventArgs e)
        {
            BindParameters();
            InitialContextText();
        }

        /// <summary>
        /// Overwrites the fixed menu and header texts set in InitializeComponent, so it must run
        /// after that method, as it does from the Load handler.
        /// </summary>
        private void InitialContextText()
        {
            this.booleanToolStripMenuItem.Text = GeneralResources.Studio_Params_BoolParam;
            this.newIntegerParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_IntParam;
            this.newStringParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_StringParam;
            this.newDoubleParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_DoubleParam;
            this.newDateTimeParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_DTParam;
            this.newFilePathParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_FileParam;
            this.newFolderPathParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_FolderParam;
            this.newListParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_ListParam;
            this.deleteParameterToolStripMenuItem.Text = GeneralResources.Studio_Params_DeleteParam;

            this.param_Name.HeaderText = GeneralResources.Task_Column_Name;
            this.param_Type.HeaderText = GeneralResources.TaskParams_Column_Type;
            this.param_Value.HeaderText = GeneralResources.TaskParams_Column_Value;
            this.param_Visible.HeaderText = GeneralResources.Boolean_Visible;
            this.param_Mandatory.HeaderText = GeneralResources.Studio_Param_Mandatory;
            this.param_State.HeaderText = GeneralResources.Studio_Param_State;
        }

        /// <summary>
        /// Holds no list of its own: each read goes through TaskHelper.Instance, so additions and
        /// removals made here change the list that property returns.
        /// </summary>
        public List<ParameterEntity> Parameters
        {
            get { return TaskHelper.Instance.Parameters; }
        }

        /// <summary>
        /// A List&lt;T&gt; raises no change notifications, so the grid only shows additions,
        /// removals and edits after this method rebinds it.
        /// </summary>
        private void BindParameters()
        {
            // Clearing first forces the grid to drop its old rows; on a null or empty list it
            // stays unbound and shows no rows.
            listParameters.DataSource = null;
            if (Parameters != null && Parameters.Count > 0)
            {
                // Off, so only the six designer columns appear instead of one column per entity
                // property.
                listParameters.AutoGenerateColumns = false;
                listParameters.DataSource = Parameters;
            }
        }

        private void booleanToolStripMenuItem_Click(object sender, EventArgs e)
        {
           // Each handler creates a fresh entity with only Type set and opens the dialog for that
           // type in New mode.
           WPF.Dialog.Parameters.BoolParameterForm form = new WPF.Dialog.Parameters.BoolParameterForm(new ParameterEntity() { Type = ParameterType.Boolean }, WPF.Dialog.Parameters.ShowType.New);
            AddNewParameter_WpfForm(form);
        }

        private void newDateTimeParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.DateTimeParameterForm form = new WPF.Dialog.Parameters.DateTimeParameterForm(new ParameterEntity() { Type = ParameterType.Datetime }, WPF.Dialog.Parameters.ShowType.New);

            AddNewParameter_WpfForm(form);
        }

        /// <summary>
        /// Integer, String and Double all use TextParameterForm; only the entity's Type tells them
        /// apart.
        /// </summary>
        private void newIntegerParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.TextParameterForm form = new WPF.Dialog.Parameters.TextParameterForm(new ParameterEntity() { Type = ParameterType.Integer }, WPF.Dialog.Parameters.ShowType.New);

            AddNewParameter_WpfForm(form);
        }

        private void newStringParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.TextParameterForm form = new WPF.Dialog.Parameters.TextParameterForm(new ParameterEntity() { Type = ParameterType.String }, WPF.Dialog.Parameters.ShowType.New);

            AddNewParameter_WpfForm(form);
        }

        private void newDoubleParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.TextParameterForm form = new WPF.Dialog.Parameters.TextParameterForm(new ParameterEntity() { Type = ParameterType.Double }, WPF.Dialog.Parameters.ShowType.New);

            AddNewParameter_WpfForm(form);
        }

        private void newFilePathParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.FilePathParameterForm form = new WPF.Dialog.Parameters.FilePathParameterForm(new ParameterEntity() { Type = ParameterType.File }, WPF.Dialog.Parameters.ShowType.New);
            AddNewParameter_WpfForm(form);
        }

        private void newFolderPathParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.FolderPathParameterForm form = new WPF.Dialog.Parameters.FolderPathParameterForm(new ParameterEntity() { Type = ParameterType.Folder }, WPF.Dialog.Parameters.ShowType.New);
            AddNewParameter_WpfForm(form);
        }

        private void newListParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WPF.Dialog.Parameters.ListParameterForm form = new WPF.Dialog.Parameters.ListParameterForm(new ParameterEntity() { Type = ParameterType.List }, WPF.Dialog.Parameters.ShowType.New);
            AddNewParameter_WpfForm(form);
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "Path" and "path" count as different
        /// names; returns false on an empty list.
        /// </summary>
        private bool FindParameter(string name)
        {
            foreach (ParameterEntity item in Parameters)
            {
                if (item.Name == name) return true;
            }

            return false;
        }

        /// <summary>
        /// WinForms variant of the add loop: it replaces form.Parameter with a new entity of the
        /// given type before the first ShowDialog.
        /// </summary>
        private void AddNewParameter(Parameters.ParameterBaseForm form, ParameterType type)
        {

            form.Parameter = new ParameterEntity();//初始化一個新的參數實體
            form.Parameter.Type = type;
            form.ShowType = ShowType.New;//設置該參數為新建類型，
            bool finish = false;
            while (!finish)//當參數未完成時
            {
                DialogResult res = form.ShowDialog();

                // Any result other than OK, such as Cancel, leaves the loop without adding
                // anything.
                if (res != DialogResult.OK) break;

                if (!FindParameter(form.Parameter.Name))//尋找參數是否已存在
                {
                    Parameters.Add(form.Parameter);
                    BindParameters();
                    finish = true;//不存在，則添加進該list
                }
                else
                {
                    MessageHelper.ShowError(string.Format(GeneralResources.Studio_Params_NameExist, form.Parameter.Name));
                }

            }

        }


        /// <summary>
        /// Shows the same dialog instance repeatedly. If the list already holds "Path" and the user
        /// enters "Path", an error appears and the dialog opens again. The loop ends only when a
        /// unique name is added or the dialog returns something other than true.
        /// </summary>
        private void AddNewParameter_WpfForm(WPF.Dialog.Parameters.ParameterBaseForm form)
        {
            bool finish = false;
            while (!finish)//當參數未完成時
            {

                var res = form.ShowDialog();

                // WPF ShowDialog returns bool?, so both false and null count as cancel.
                if (res != true) break;

                if (!FindParameter(form.Parameter.Name))//尋找參數是否已存在
                {
                    this.Parameters.Add(form.Parameter);
                    BindParameters();
                    finish = true;//不存在，則添加進該list
                }
                else
                {
                    MessageHelper.ShowError(string.Format(GeneralResources.Studio_Params_NameExist, form.Parameter.Name));
                }

            }

        }


        /// <summary>
        /// Edits the entity in place, so the list already holds any changes the dialog writes. The
        /// switch picks the dialog by Type, with Double, Integer and String again sharing
        /// TextParameterForm. No duplicate-name check runs on this path.
        /// </summary>
        public void OpenWpfParameterForm(ParameterEntity parameter)
        {
            WPF.Dialog.Parameters.ParameterBaseForm form = null;
            switch (parameter.Type)
            {
                case ParameterType.Boolean:
                    form = new WPF.Dialog.Parameters.BoolParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.Double:
                    form = new WPF.Dialog.Parameters.TextParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.Datetime:
                    form = new WPF.Dialog.Parameters.DateTimeParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.File:
                    form = new WPF.Dialog.Parameters.FilePathParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.Folder:
                    form = new WPF.Dialog.Parameters.FolderPathParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.Integer:
                    form = new WPF.Dialog.Parameters.TextParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.List:
                    form = new WPF.Dialog.Parameters.ListParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                case ParameterType.String:
                    form = new WPF.Dialog.Parameters.TextParameterForm(parameter, WPF.Dialog.Parameters.ShowType.Update);
                    break;
                default:
                    break;
            }

            // A Type that matches no case opens nothing.
            if (form == null) return;

            form.Parameter = parameter;
         var res=   form.ShowDialog();

            // Rebinds only when the dialog returns true, so the grid shows the edited values.
            if (res == true)
            {
                BindParameters();
            }
        }

        /// <summary>
        /// MultiSelect is off and FullRowSelect is on, so at most one row is selected. That row's
        /// index picks the same position in Parameters. Returns null when nothing is selected.
        /// </summary>
        private ParameterEntity GetSelectedParameter()
        {
            if (listParameters.SelectedRows.Count < 1) return null;
            return Parameters[listParameters.SelectedRows[0].Index];
        }

        private void listParameters_DoubleClick(object sender, EventArgs e)
        {
            ParameterEntity parameter = GetSelectedParameter();
            if (parameter == null) return;
            OpenWpfParameterForm(parameter);
        }

        /// <summary>
        /// Warns when no row is selected, then asks for confirmation; only a Yes answer removes the
        /// entity and rebinds.
        /// </summary>
        private void deleteParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ParameterEntity parameter = GetSelectedParameter();
            if (parameter == null)
            {
                MessageHelper.ShowWarning(GeneralResources.Studio_Param_NoSelect);
                return;
            }
            if (MessageHelper.ShowQuestion(GeneralResources.Studio_Params_DelParam) == DialogResult.Yes)
            {
                // List.Remove drops the first entry equal to the selected entity.
                Parameters.Remove(parameter);
                BindParameters();
            }
        }

        /// <summary>
        /// Refreshes the grid from the current list before the base form handles the update.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            BindParameters();
            return base.UpdateData(bUpdate);
        }

        /// <summary>
        /// The container disposes the components registered with it, including the context menu.
        /// The header font and form font are created in InitializeComponent and are released here
        /// as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && listParameters != null)
            {
                listParameters.ColumnHeadersDefaultCellStyle.Font.Dispose();
                this.Font.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, its six bound columns and the context menu, and wires every Click
        /// handler, the grid's DoubleClick and the form's Load. The English texts set here are
        /// placeholders that InitialContextText replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.listParameters = new System.Windows.Forms.DataGridView();
            this.param_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.param_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.param_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.param_Mandatory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.param_Visible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.param_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.booleanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newIntegerParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newStringParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDoubleParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDateTimeParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFilePathParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFolderPathParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newListParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.listParameters)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listParameters
            // 
            this.listParameters.AllowUserToAddRows = false;
            this.listParameters.AllowUserToDeleteRows = false;
            this.listParameters.AllowUserToOrderColumns = true;
            this.listParameters.AllowUserToResizeRows = false;
            this.listParameters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.listParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listParameters.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.listParameters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.listParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.param_Name,
            this.param_Type,
            this.param_Value,
            this.param_Mandatory,
            this.param_Visible,
            this.param_State});
            this.listParameters.ContextMenuStrip = this.contextMenuStrip;
            this.listParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listParameters.Location = new System.Drawing.Point(0, 0);
            this.listParameters.Margin = new System.Windows.Forms.Padding(4);
            this.listParameters.MultiSelect = false;
            this.listParameters.Name = "listParameters";
            this.listParameters.ReadOnly = true;
            this.listParameters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.listParameters.RowHeadersVisible = false;
            this.listParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listParameters.Size = new System.Drawing.Size(700, 591);
            this.listParameters.TabIndex = 0;
            this.listParameters.DoubleClick += new System.EventHandler(this.listParameters_DoubleClick);
            // 
            // param_Name
            // 
            this.param_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.param_Name.DataPropertyName = "Name";
            this.param_Name.HeaderText = "Name";
            this.param_Name.Name = "param_Name";
            this.param_Name.ReadOnly = true;
            // 
            // param_Type
            // 
            this.param_Type.DataPropertyName = "Type";
            this.param_Type.HeaderText = "Type";
            this.param_Type.Name = "param_Type";
            this.param_Type.ReadOnly = true;
            // 
            // param_Value
            // 
            this.param_Value.DataPropertyName = "Value";
            this.param_Value.HeaderText = "Value";
            this.param_Value.Name = "param_Value";
            this.param_Value.ReadOnly = true;
            // 
            // param_Mandatory
            // 
            this.param_Mandatory.DataPropertyName = "UserInterposal";
            this.param_Mandatory.HeaderText = "Mandatory";
            this.param_Mandatory.Name = "param_Mandatory";
            this.param_Mandatory.ReadOnly = true;
            // 
            // param_Visible
            // 
            this.param_Visible.DataPropertyName = "Visibility";
            this.param_Visible.HeaderText = "Visible";
            this.param_Visible.Name = "param_Visible";
            this.param_Visible.ReadOnly = true;
            // 
            // param_State
            // 
            this.param_State.DataPropertyName = "State";
            this.param_State.HeaderText = "State";
            this.param_State.Name = "param_State";
            this.param_State.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.booleanToolStripMenuItem,
            this.newIntegerParameterToolStripMenuItem,
            this.newStringParameterToolStripMenuItem,
            this.newDoubleParameterToolStripMenuItem,
            this.newDateTimeParameterToolStripMenuItem,
            this.newFilePathParameterToolStripMenuItem,
            this.newFolderPathParameterToolStripMenuItem,
            this.newListParameterToolStripMenuItem,
            this.deleteParameterToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(219, 202);
            // 
            // booleanToolStripMenuItem
            // 
            this.booleanToolStripMenuItem.Name = "booleanToolStripMenuItem";
            this.booleanToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.booleanToolStripMenuItem.Text = "New Boolean Parameter";
            this.booleanToolStripMenuItem.Click += new System.EventHandler(this.booleanToolStripMenuItem_Click);
            // 
            // newIntegerParameterToolStripMenuItem
            // 
            this.newIntegerParameterToolStripMenuItem.Name = "newIntegerParameterToolStripMenuItem";
            this.newIntegerParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newIntegerParameterToolStripMenuItem.Text = "New Integer Parameter";
            this.newIntegerParameterToolStripMenuItem.Click += new System.EventHandler(this.newIntegerParameterToolStripMenuItem_Click);
            // 
            // newStringParameterToolStripMenuItem
            // 
            this.newStringParameterToolStripMenuItem.Name = "newStringParameterToolStripMenuItem";
            this.newStringParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newStringParameterToolStripMenuItem.Text = "New String Parameter";
            this.newStringParameterToolStripMenuItem.Click += new System.EventHandler(this.newStringParameterToolStripMenuItem_Click);
            // 
            // newDoubleParameterToolStripMenuItem
            // 
            this.newDoubleParameterToolStripMenuItem.Name = "newDoubleParameterToolStripMenuItem";
            this.newDoubleParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newDoubleParameterToolStripMenuItem.Text = "New Double Parameter";
            this.newDoubleParameterToolStripMenuItem.Click += new System.EventHandler(this.newDoubleParameterToolStripMenuItem_Click);
            // 
            // newDateTimeParameterToolStripMenuItem
            // 
            this.newDateTimeParameterToolStripMenuItem.Name = "newDateTimeParameterToolStripMenuItem";
            this.newDateTimeParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newDateTimeParameterToolStripMenuItem.Text = "New DateTime Parameter";
            this.newDateTimeParameterToolStripMenuItem.Click += new System.EventHandler(this.newDateTimeParameterToolStripMenuItem_Click);
            // 
            // newFilePathParameterToolStripMenuItem
            // 
            this.newFilePathParameterToolStripMenuItem.Name = "newFilePathParameterToolStripMenuItem";
            this.newFilePathParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newFilePathParameterToolStripMenuItem.Text = "New File Path Parameter";
            this.newFilePathParameterToolStripMenuItem.Click += new System.EventHandler(this.newFilePathParameterToolStripMenuItem_Click);
            // 
            // newFolderPathParameterToolStripMenuItem
            // 
            this.newFolderPathParameterToolStripMenuItem.Name = "newFolderPathParameterToolStripMenuItem";
            this.newFolderPathParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newFolderPathParameterToolStripMenuItem.Text = "New Folder Path Parameter";
            this.newFolderPathParameterToolStripMenuItem.Click += new System.EventHandler(this.newFolderPathParameterToolStripMenuItem_Click);
            // 
            // newListParameterToolStripMenuItem
            // 
            this.newListParameterToolStripMenuItem.Name = "newListParameterToolStripMenuItem";
            this.newListParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.newListParameterToolStripMenuItem.Text = "New List Parameter";
            this.newListParameterToolStripMenuItem.Click += new System.EventHandler(this.newListParameterToolStripMenuItem_Click);
            // 
            // deleteParameterToolStripMenuItem
            // 
            this.deleteParameterToolStripMenuItem.Name = "deleteParameterToolStripMenuItem";
            this.deleteParameterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.deleteParameterToolStripMenuItem.Text = "Delete Parameter";
            this.deleteParameterToolStripMenuItem.Click += new System.EventHandler(this.deleteParameterToolStripMenuItem_Click);
            // 
            // ParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 591);
            this.Controls.Add(this.listParameters);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ParametersForm";
            this.Text = "ParametersForm";
            this.Load += new System.EventHandler(this.ParametersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listParameters)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
