namespace BELTARIA.Studio.Dialogs
{
    partial class StyleSheetsForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle styleSheetsHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle applicantsHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgv_StyleSheets = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_StyleSheet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenu_StyleSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenu_StyleSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDetailToolStripMenu_StyleSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStyleSheets = new System.Windows.Forms.Label();
            this.dgv_Applicants = new System.Windows.Forms.DataGridView();
            this.colApplicantName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colApplicantDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip_Applicants = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenu_Applicant = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenu_Applicant = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDetailToolStripMenu_Applicant = new System.Windows.Forms.ToolStripMenuItem();
            this.lblApplicants = new System.Windows.Forms.Label();
            this.colStepName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.URL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_StyleSheets)).BeginInit();
            this.contextMenuStrip_StyleSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Applicants)).BeginInit();
            this.contextMenuStrip_Applicants.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 591);
            this.panel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(12, 11, 12, 11);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv_StyleSheets);
            this.splitContainer1.Panel1.Controls.Add(this.lblStyleSheets);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgv_Applicants);
            this.splitContainer1.Panel2.Controls.Add(this.lblApplicants);
            this.splitContainer1.Size = new System.Drawing.Size(700, 591);
            this.splitContainer1.SplitterDistance = 289;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 7;
            // 
            // dgv_StyleSheets
            // 
            this.dgv_StyleSheets.AllowUserToAddRows = false;
            this.dgv_StyleSheets.AllowUserToDeleteRows = false;
            this.dgv_StyleSheets.AllowUserToResizeRows = false;
            this.dgv_StyleSheets.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_StyleSheets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_StyleSheets.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            styleSheetsHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            styleSheetsHeaderStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            styleSheetsHeaderStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleSheetsHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            styleSheetsHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            styleSheetsHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            styleSheetsHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_StyleSheets.ColumnHeadersDefaultCellStyle = styleSheetsHeaderStyle;
            this.dgv_StyleSheets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_StyleSheets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStepName,
            this.URL,
            this.Path,
            this.Description});
            this.dgv_StyleSheets.ContextMenuStrip = this.contextMenuStrip_StyleSheet;
            this.dgv_StyleSheets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_StyleSheets.Location = new System.Drawing.Point(0, 16);
            this.dgv_StyleSheets.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dgv_StyleSheets.MultiSelect = false;
            this.dgv_StyleSheets.Name = "dgv_StyleSheets";
            this.dgv_StyleSheets.ReadOnly = true;
            this.dgv_StyleSheets.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgv_StyleSheets.RowHeadersVisible = false;
            this.dgv_StyleSheets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_StyleSheets.Size = new System.Drawing.Size(700, 273);
            this.dgv_StyleSheets.TabIndex = 4;
            this.dgv_StyleSheets.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_StyleSheets_MouseDown);
            // 
            // contextMenuStrip_StyleSheet
            // 
            this.contextMenuStrip_StyleSheet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenu_StyleSheet,
            this.removeToolStripMenu_StyleSheet,
            this.viewDetailToolStripMenu_StyleSheet});
            this.contextMenuStrip_StyleSheet.Name = "contextMenuStrip_StyleSheet";
            this.contextMenuStrip_StyleSheet.Size = new System.Drawing.Size(133, 70);
            // 
            // addToolStripMenu_StyleSheet
            // 
            this.addToolStripMenu_StyleSheet.Name = "addToolStripMenu_StyleSheet";
            this.addToolStripMenu_StyleSheet.Size = new System.Drawing.Size(132, 22);
            this.addToolStripMenu_StyleSheet.Text = "New";
            this.addToolStripMenu_StyleSheet.Click += new System.EventHandler(this.addToolStripMenu_StyleSheet_Click);
            // 
            // removeToolStripMenu_StyleSheet
            // 
            this.removeToolStripMenu_StyleSheet.Name = "removeToolStripMenu_StyleSheet";
            this.removeToolStripMenu_StyleSheet.Size = new System.Drawing.Size(132, 22);
            this.removeToolStripMenu_StyleSheet.Text = "Remove";
            this.removeToolStripMenu_StyleSheet.Click += new System.EventHandler(this.removeToolStripMenu_StyleSheet_Click);
            // 
            // viewDetailToolStripMenu_StyleSheet
            // 
            this.viewDetailToolStripMenu_StyleSheet.Name = "viewDetailToolStripMenu_StyleSheet";
            this.viewDetailToolStripMenu_StyleSheet.Size = new System.Drawing.Size(132, 22);
            this.viewDetailToolStripMenu_StyleSheet.Text = "View Detail";
            this.viewDetailToolStripMenu_StyleSheet.Click += new System.EventHandler(this.viewDetailToolStripMenu_StyleSheet_Click);
            // 
            // lblStyleSheets
            // 
            this.lblStyleSheets.AutoSize = true;
            this.lblStyleSheets.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStyleSheets.Location = new System.Drawing.Point(0, 0);
            this.lblStyleSheets.Margin = new System.Windows.Forms.Padding(0);
            this.lblStyleSheets.Name = "lblStyleSheets";
            this.lblStyleSheets.Size = new System.Drawing.Size(83, 16);
            this.lblStyleSheets.TabIndex = 6;
            this.lblStyleSheets.Text = "StyleSheets:";
            // 
            // dgv_Applicants
            // 
            this.dgv_Applicants.AllowUserToAddRows = false;
            this.dgv_Applicants.AllowUserToDeleteRows = false;
            this.dgv_Applicants.AllowUserToResizeRows = false;
            this.dgv_Applicants.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_Applicants.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Applicants.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            applicantsHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            applicantsHeaderStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            applicantsHeaderStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            applicantsHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            applicantsHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            applicantsHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            applicantsHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Applicants.ColumnHeadersDefaultCellStyle = applicantsHeaderStyle;
            this.dgv_Applicants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Applicants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colApplicantName,
            this.IsDefault,
            this.colApplicantDescription});
            this.dgv_Applicants.ContextMenuStrip = this.contextMenuStrip_Applicants;
            this.dgv_Applicants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Applicants.Location = new System.Drawing.Point(0, 16);
            this.dgv_Applicants.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dgv_Applicants.MultiSelect = false;
            this.dgv_Applicants.Name = "dgv_Applicants";
            this.dgv_Applicants.ReadOnly = true;
            this.dgv_Applicants.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgv_Applicants.RowHeadersVisible = false;
            this.dgv_Applicants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Applicants.Size = new System.Drawing.Size(700, 280);
            this.dgv_Applicants.TabIndex = 5;
            this.dgv_Applicants.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Applicants_MouseDown);
            // 
            // colApplicantName
            // 
            this.colApplicantName.DataPropertyName = "Name";
            this.colApplicantName.HeaderText = "Name";
            this.colApplicantName.Name = "colApplicantName";
            this.colApplicantName.ReadOnly = true;
            // 
            // IsDefault
            // 
            this.IsDefault.HeaderText = "Default";
            this.IsDefault.Name = "IsDefault";
            this.IsDefault.ReadOnly = true;
            this.IsDefault.Width = 150;
            // 
            // colApplicantDescription
            // 
            this.colApplicantDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colApplicantDescription.DataPropertyName = "InteractMessage";
            this.colApplicantDescription.HeaderText = "Description";
            this.colApplicantDescription.Name = "colApplicantDescription";
            this.colApplicantDescription.ReadOnly = true;
            // 
            // contextMenuStrip_Applicants
            // 
            this.contextMenuStrip_Applicants.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenu_Applicant,
            this.removeToolStripMenu_Applicant,
            this.viewDetailToolStripMenu_Applicant});
            this.contextMenuStrip_Applicants.Name = "contextMenuStrip_Applicants";
            this.contextMenuStrip_Applicants.Size = new System.Drawing.Size(133, 70);
            // 
            // newToolStripMenu_Applicant
            // 
            this.newToolStripMenu_Applicant.Name = "newToolStripMenu_Applicant";
            this.newToolStripMenu_Applicant.Size = new System.Drawing.Size(132, 22);
            this.newToolStripMenu_Applicant.Text = "New";
            this.newToolStripMenu_Applicant.Click += new System.EventHandler(this.newToolStripMenu_Applicant_Click);
            // 
            // removeToolStripMenu_Applicant
            // 
            this.removeToolStripMenu_Applicant.Name = "removeToolStripMenu_Applicant";
            this.removeToolStripMenu_Applicant.Size = new System.Drawing.Size(132, 22);
            this.removeToolStripMenu_Applicant.Text = "Remove";
            this.removeToolStripMenu_Applicant.Click += new System.EventHandler(this.removeToolStripMenu_Applicant_Click);
            // 
            // viewDetailToolStripMenu_Applicant
            // 
            this.viewDetailToolStripMenu_Applicant.Name = "viewDetailToolStripMenu_Applicant";
            this.viewDetailToolStripMenu_Applicant.Size = new System.Drawing.Size(132, 22);
            this.viewDetailToolStripMenu_Applicant.Text = "View Detail";
            this.viewDetailToolStripMenu_Applicant.Click += new System.EventHandler(this.viewDetailToolStripMenu_Applicant_Click);
            // 
            // lblApplicants
            // 
            this.lblApplicants.AutoSize = true;
            this.lblApplicants.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblApplicants.Location = new System.Drawing.Point(0, 0);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(73, 16);
            this.lblApplicants.TabIndex = 6;
            this.lblApplicants.Text = "Applicants:";
            // 
            // colStepName
            // 
            this.colStepName.DataPropertyName = "Name";
            this.colStepName.HeaderText = "Name";
            this.colStepName.Name = "colStepName";
            this.colStepName.ReadOnly = true;
            // 
            // URL
            // 
            this.URL.HeaderText = "URL";
            this.URL.Name = "URL";
            this.URL.ReadOnly = true;
            // 
            // Path
            // 
            this.Path.HeaderText = "Path";
            this.Path.Name = "Path";
            this.Path.ReadOnly = true;
            this.Path.Width = 150;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "InteractMessage";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // StyleSheetsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 591);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "StyleSheetsForm";
            this.Text = "StyleSheetsForm";
            this.Load += new System.EventHandler(this.StyleSheetsForm_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_StyleSheets)).EndInit();
            this.contextMenuStrip_StyleSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Applicants)).EndInit();
            this.contextMenuStrip_Applicants.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgv_StyleSheets;
        private System.Windows.Forms.Label lblStyleSheets;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Applicants;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenu_Applicant;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenu_Applicant;
        private System.Windows.Forms.ToolStripMenuItem viewDetailToolStripMenu_Applicant;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_StyleSheet;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenu_StyleSheet;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenu_StyleSheet;
        private System.Windows.Forms.ToolStripMenuItem viewDetailToolStripMenu_StyleSheet;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblApplicants;
        private System.Windows.Forms.DataGridView dgv_Applicants;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApplicantName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApplicantDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepName;
        private System.Windows.Forms.DataGridViewTextBoxColumn URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Path;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
    }
}
