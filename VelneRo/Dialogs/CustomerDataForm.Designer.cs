namespace BELTARIA.Studio.Dialogs
{
    partial class CustomerDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.DataGridView dataGridViewSapConstantList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmployeeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.Button btnRemoveSapConsultant;
        private System.Windows.Forms.Button btnAddSapConstant;
        private System.Windows.Forms.Label lblConsultant;
        private System.Windows.Forms.Label lblSysNo;
        private System.Windows.Forms.Label lblInsNo;
        private System.Windows.Forms.Label lblIncidentNo;
        private System.Windows.Forms.Label lblIncidentUrl;
        private System.Windows.Forms.TextBox txtIncidentUrl;
        private System.Windows.Forms.TextBox txtIncidentNumber;
        private System.Windows.Forms.TextBox txtInstallationNameber;
        private System.Windows.Forms.TextBox txtSystemNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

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
            if (disposing && Font != null)
                Font.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewSapConstantList = new System.Windows.Forms.DataGridView();
            this.colEmployeeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRemoveSapConsultant = new System.Windows.Forms.Button();
            this.btnAddSapConstant = new System.Windows.Forms.Button();
            this.lblConsultant = new System.Windows.Forms.Label();
            this.lblSysNo = new System.Windows.Forms.Label();
            this.lblInsNo = new System.Windows.Forms.Label();
            this.lblIncidentNo = new System.Windows.Forms.Label();
            this.lblIncidentUrl = new System.Windows.Forms.Label();
            this.txtIncidentUrl = new System.Windows.Forms.TextBox();
            this.txtIncidentNumber = new System.Windows.Forms.TextBox();
            this.txtInstallationNameber = new System.Windows.Forms.TextBox();
            this.txtSystemNumber = new System.Windows.Forms.TextBox();
            this.panelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSapConstantList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGeneral.Controls.Add(this.label3);
            this.panelGeneral.Controls.Add(this.label2);
            this.panelGeneral.Controls.Add(this.label1);
            this.panelGeneral.Controls.Add(this.dataGridViewSapConstantList);
            this.panelGeneral.Controls.Add(this.btnRemoveSapConsultant);
            this.panelGeneral.Controls.Add(this.btnAddSapConstant);
            this.panelGeneral.Controls.Add(this.lblConsultant);
            this.panelGeneral.Controls.Add(this.lblSysNo);
            this.panelGeneral.Controls.Add(this.lblInsNo);
            this.panelGeneral.Controls.Add(this.lblIncidentNo);
            this.panelGeneral.Controls.Add(this.lblIncidentUrl);
            this.panelGeneral.Controls.Add(this.txtIncidentUrl);
            this.panelGeneral.Controls.Add(this.txtIncidentNumber);
            this.panelGeneral.Controls.Add(this.txtInstallationNameber);
            this.panelGeneral.Controls.Add(this.txtSystemNumber);
            this.panelGeneral.Location = new System.Drawing.Point(0, 0);
            this.panelGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(700, 591);
            this.panelGeneral.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(531, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "*";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(531, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "*";
            // 
            // dataGridViewSapConstantList
            // 
            this.dataGridViewSapConstantList.AllowUserToAddRows = false;
            this.dataGridViewSapConstantList.AllowUserToDeleteRows = false;
            this.dataGridViewSapConstantList.AllowUserToOrderColumns = true;
            this.dataGridViewSapConstantList.AllowUserToResizeRows = false;
            this.dataGridViewSapConstantList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSapConstantList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewSapConstantList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSapConstantList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEmployeeID,
            this.colEmail});
            this.dataGridViewSapConstantList.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSapConstantList.Location = new System.Drawing.Point(200, 130);
            this.dataGridViewSapConstantList.MultiSelect = false;
            this.dataGridViewSapConstantList.Name = "dataGridViewSapConstantList";
            this.dataGridViewSapConstantList.ReadOnly = true;
            this.dataGridViewSapConstantList.RowHeadersVisible = false;
            this.dataGridViewSapConstantList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSapConstantList.Size = new System.Drawing.Size(328, 177);
            this.dataGridViewSapConstantList.TabIndex = 7;
            // 
            // colEmployeeID
            // 
            this.colEmployeeID.HeaderText = "Employee ID";
            this.colEmployeeID.Name = "colEmployeeID";
            this.colEmployeeID.ReadOnly = true;
            this.colEmployeeID.Width = 110;
            // 
            // colEmail
            // 
            this.colEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEmail.HeaderText = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            // 
            // btnRemoveSapConsultant
            // 
            this.btnRemoveSapConsultant.Location = new System.Drawing.Point(535, 159);
            this.btnRemoveSapConsultant.Name = "btnRemoveSapConsultant";
            this.btnRemoveSapConsultant.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveSapConsultant.TabIndex = 9;
            this.btnRemoveSapConsultant.Text = "Remove";
            this.btnRemoveSapConsultant.UseVisualStyleBackColor = true;
            this.btnRemoveSapConsultant.Click += new System.EventHandler(this.btnRemoveSapConsultant_Click);
            // 
            // btnAddSapConstant
            // 
            this.btnAddSapConstant.Location = new System.Drawing.Point(534, 130);
            this.btnAddSapConstant.Name = "btnAddSapConstant";
            this.btnAddSapConstant.Size = new System.Drawing.Size(75, 23);
            this.btnAddSapConstant.TabIndex = 8;
            this.btnAddSapConstant.Text = "Add";
            this.btnAddSapConstant.UseVisualStyleBackColor = true;
            this.btnAddSapConstant.Click += new System.EventHandler(this.btnAddSapConstant_Click);
            // 
            // lblConsultant
            // 
            this.lblConsultant.AutoSize = true;
            this.lblConsultant.Location = new System.Drawing.Point(76, 130);
            this.lblConsultant.Name = "lblConsultant";
            this.lblConsultant.Size = new System.Drawing.Size(105, 16);
            this.lblConsultant.TabIndex = 6;
            this.lblConsultant.Text = "SAP Consultant:";
            // 
            // lblSysNo
            // 
            this.lblSysNo.Location = new System.Drawing.Point(12, 9);
            this.lblSysNo.Name = "lblSysNo";
            this.lblSysNo.Size = new System.Drawing.Size(169, 19);
            this.lblSysNo.TabIndex = 0;
            this.lblSysNo.Text = "*System No. from iBase:";
            this.lblSysNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInsNo
            // 
            this.lblInsNo.Location = new System.Drawing.Point(12, 35);
            this.lblInsNo.Name = "lblInsNo";
            this.lblInsNo.Size = new System.Drawing.Size(169, 19);
            this.lblInsNo.TabIndex = 2;
            this.lblInsNo.Text = "*Installation No. from iBase:";
            this.lblInsNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIncidentNo
            // 
            this.lblIncidentNo.Location = new System.Drawing.Point(12, 64);
            this.lblIncidentNo.Name = "lblIncidentNo";
            this.lblIncidentNo.Size = new System.Drawing.Size(169, 19);
            this.lblIncidentNo.TabIndex = 4;
            this.lblIncidentNo.Text = "IncidentNumber:";
            this.lblIncidentNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIncidentUrl
            // 
            this.lblIncidentUrl.Location = new System.Drawing.Point(12, 94);
            this.lblIncidentUrl.Name = "lblIncidentUrl";
            this.lblIncidentUrl.Size = new System.Drawing.Size(169, 19);
            this.lblIncidentUrl.TabIndex = 10;
            this.lblIncidentUrl.Text = "Incident Url:";
            this.lblIncidentUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtIncidentUrl
            // 
            this.txtIncidentUrl.Location = new System.Drawing.Point(200, 91);
            this.txtIncidentUrl.Name = "txtIncidentUrl";
            this.txtIncidentUrl.Size = new System.Drawing.Size(328, 22);
            this.txtIncidentUrl.TabIndex = 11;
            // 
            // txtIncidentNumber
            // 
            this.txtIncidentNumber.Location = new System.Drawing.Point(200, 63);
            this.txtIncidentNumber.Name = "txtIncidentNumber";
            this.txtIncidentNumber.Size = new System.Drawing.Size(328, 22);
            this.txtIncidentNumber.TabIndex = 5;
            // 
            // txtInstallationNameber
            // 
            this.txtInstallationNameber.Location = new System.Drawing.Point(200, 35);
            this.txtInstallationNameber.Name = "txtInstallationNameber";
            this.txtInstallationNameber.Size = new System.Drawing.Size(328, 22);
            this.txtInstallationNameber.TabIndex = 3;
            // 
            // txtSystemNumber
            // 
            this.txtSystemNumber.Location = new System.Drawing.Point(200, 9);
            this.txtSystemNumber.Name = "txtSystemNumber";
            this.txtSystemNumber.Size = new System.Drawing.Size(328, 22);
            this.txtSystemNumber.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(531, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "*";
            // 
            // CustomerDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 591);
            this.Controls.Add(this.panelGeneral);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CustomerDataForm";
            this.Text = "GeneralForm";
            this.Load += new System.EventHandler(this.GeneralForm_Load);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSapConstantList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
