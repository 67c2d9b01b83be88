namespace BELTARIA.Studio.Dialogs
{
    partial class ManageTasksForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (TaskDataGridView != null))
            {
                TaskDataGridView.ColumnHeadersDefaultCellStyle.Font.Dispose();
                this.Font.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageTasksForm));
            this.TaskDataGridView = new System.Windows.Forms.DataGridView();
            this.taskGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaksName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Published = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckAssigned = new System.Windows.Forms.DataGridViewImageColumn();
            this.Priority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromSAP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeleteTask = new System.Windows.Forms.Button();
            this.btnPublishTask = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TaskDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TaskDataGridView
            // 
            this.TaskDataGridView.AllowUserToAddRows = false;
            this.TaskDataGridView.AllowUserToDeleteRows = false;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TaskDataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.TaskDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TaskDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.taskGuid,
            this.TaksName,
            this.Category,
            this.Published,
            this.CheckAssigned,
            this.Priority,
            this.CreationTime,
            this.FromSAP});
            this.TaskDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaskDataGridView.Location = new System.Drawing.Point(9, 9);
            this.TaskDataGridView.MultiSelect = false;
            this.TaskDataGridView.Name = "TaskDataGridView";
            this.TaskDataGridView.RowHeadersVisible = false;
            this.TaskDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TaskDataGridView.Size = new System.Drawing.Size(722, 362);
            this.TaskDataGridView.StandardTab = true;
            this.TaskDataGridView.TabIndex = 0;
            this.TaskDataGridView.SelectionChanged += new System.EventHandler(this.TaskDataGridView_SelectionChanged);
            // 
            // taskGuid
            // 
            this.taskGuid.HeaderText = "TaskID";
            this.taskGuid.Name = "taskGuid";
            // 
            // TaksName
            // 
            this.TaksName.HeaderText = "Task Name";
            this.TaksName.Name = "TaksName";
            this.TaksName.ReadOnly = true;
            this.TaksName.Width = 150;
            // 
            // Category
            // 
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.Width = 120;
            // 
            // Published
            // 
            this.Published.FalseValue = "";
            this.Published.HeaderText = "Assigned";
            this.Published.IndeterminateValue = "";
            this.Published.Name = "Published";
            this.Published.ReadOnly = true;
            this.Published.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Published.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Published.TrueValue = "";
            this.Published.Visible = false;
            this.Published.Width = 65;
            // 
            // CheckAssigned
            // 
            this.CheckAssigned.HeaderText = "Assigned";
            this.CheckAssigned.Name = "CheckAssigned";
            this.CheckAssigned.ReadOnly = true;
            this.CheckAssigned.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CheckAssigned.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CheckAssigned.Width = 65;
            // 
            // Priority
            // 
            this.Priority.HeaderText = "Priority";
            this.Priority.Name = "Priority";
            this.Priority.ReadOnly = true;
            this.Priority.Width = 80;
            // 
            // CreationTime
            // 
            this.CreationTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CreationTime.HeaderText = "Creation Time";
            this.CreationTime.Name = "CreationTime";
            this.CreationTime.ReadOnly = true;
            // 
            // FromSAP
            // 
            this.FromSAP.HeaderText = "FromSAP";
            this.FromSAP.Name = "FromSAP";
            this.FromSAP.Visible = false;
            // 
            // btnDeleteTask
            // 
            this.btnDeleteTask.Enabled = false;
            this.btnDeleteTask.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnDeleteTask.Location = new System.Drawing.Point(17, 54);
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.btnDeleteTask.Size = new System.Drawing.Size(108, 27);
            this.btnDeleteTask.TabIndex = 1;
            this.btnDeleteTask.Text = "Delete";
            this.btnDeleteTask.UseVisualStyleBackColor = true;
            this.btnDeleteTask.Click += new System.EventHandler(this.btnDeleteTask_Click);
            // 
            // btnPublishTask
            // 
            this.btnPublishTask.Enabled = false;
            this.btnPublishTask.Location = new System.Drawing.Point(17, 88);
            this.btnPublishTask.Name = "btnPublishTask";
            this.btnPublishTask.Size = new System.Drawing.Size(108, 27);
            this.btnPublishTask.TabIndex = 2;
            this.btnPublishTask.Text = "Assign Task";
            this.btnPublishTask.UseVisualStyleBackColor = true;
            this.btnPublishTask.Click += new System.EventHandler(this.btnPublishTask_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(17, 121);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(108, 27);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnDeleteTask);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnPublishTask);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(731, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(129, 362);
            this.panel1.TabIndex = 1;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(17, 21);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(108, 27);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // ManageTasksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 380);
            this.Controls.Add(this.TaskDataGridView);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManageTasksForm";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tasks Management";
            this.Load += new System.EventHandler(this.ManageTasksForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TaskDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView TaskDataGridView;
        private System.Windows.Forms.Button btnDeleteTask;
        private System.Windows.Forms.Button btnPublishTask;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn taskGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaksName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Published;
        private System.Windows.Forms.DataGridViewImageColumn CheckAssigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn Priority;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreationTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromSAP;
    }
}
