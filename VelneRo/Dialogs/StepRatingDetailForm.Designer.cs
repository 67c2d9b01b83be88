namespace BELTARIA.Studio.Dialogs
{
    partial class StepRatingDetailForm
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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepRatingDetailForm));
            this.lblName = new System.Windows.Forms.Label();
            this.txtRatingName = new System.Windows.Forms.TextBox();
            this.cbxRatingType = new System.Windows.Forms.ComboBox();
            this.textBox_general = new System.Windows.Forms.TextBox();
            this.txtPoor = new System.Windows.Forms.TextBox();
            this.txtAcceptable = new System.Windows.Forms.TextBox();
            this.txtPSolution = new System.Windows.Forms.TextBox();
            this.txtASolution = new System.Windows.Forms.TextBox();
            this.txteSolution = new System.Windows.Forms.TextBox();
            this.txtExcellent = new System.Windows.Forms.TextBox();
            this.lblPoor = new System.Windows.Forms.Label();
            this.lblAcceptable = new System.Windows.Forms.Label();
            this.lblPoorSolution = new System.Windows.Forms.Label();
            this.lblAcceptableSolution = new System.Windows.Forms.Label();
            this.lblExcellentSolution = new System.Windows.Forms.Label();
            this.lblExcellent = new System.Windows.Forms.Label();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblType = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_General = new System.Windows.Forms.TabPage();
            this.tabPage_Excellent = new System.Windows.Forms.TabPage();
            this.tabPage_Acceptable = new System.Windows.Forms.TabPage();
            this.tabPage_Poor = new System.Windows.Forms.TabPage();
            this.tabScript = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtRatingScript = new System.Windows.Forms.RichTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtRatingHanaScript = new System.Windows.Forms.RichTextBox();
            this.btnRSPParams = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_General.SuspendLayout();
            this.tabPage_Excellent.SuspendLayout();
            this.tabPage_Acceptable.SuspendLayout();
            this.tabPage_Poor.SuspendLayout();
            this.tabScript.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(37, 11);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtRatingName
            // 
            this.txtRatingName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRatingName.Location = new System.Drawing.Point(85, 9);
            this.txtRatingName.Name = "txtRatingName";
            this.txtRatingName.Size = new System.Drawing.Size(254, 20);
            this.txtRatingName.TabIndex = 1;
            // 
            // cbxRatingType
            // 
            this.cbxRatingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRatingType.FormattingEnabled = true;
            this.cbxRatingType.Items.AddRange(new object[] {
            "ColumnRating",
            "GeneralRating"});
            this.cbxRatingType.Location = new System.Drawing.Point(385, 8);
            this.cbxRatingType.Name = "cbxRatingType";
            this.cbxRatingType.Size = new System.Drawing.Size(267, 21);
            this.cbxRatingType.TabIndex = 3;
            // 
            // textBox_general
            // 
            this.textBox_general.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_general.Location = new System.Drawing.Point(3, 3);
            this.textBox_general.Multiline = true;
            this.textBox_general.Name = "textBox_general";
            this.textBox_general.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_general.Size = new System.Drawing.Size(605, 160);
            this.textBox_general.TabIndex = 0;
            // 
            // txtPoor
            // 
            this.txtPoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPoor.Location = new System.Drawing.Point(71, 0);
            this.txtPoor.Multiline = true;
            this.txtPoor.Name = "txtPoor";
            this.txtPoor.Size = new System.Drawing.Size(540, 74);
            this.txtPoor.TabIndex = 44;
            // 
            // txtAcceptable
            // 
            this.txtAcceptable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAcceptable.Location = new System.Drawing.Point(71, 0);
            this.txtAcceptable.Multiline = true;
            this.txtAcceptable.Name = "txtAcceptable";
            this.txtAcceptable.Size = new System.Drawing.Size(540, 74);
            this.txtAcceptable.TabIndex = 44;
            // 
            // txtPSolution
            // 
            this.txtPSolution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPSolution.Location = new System.Drawing.Point(71, 92);
            this.txtPSolution.Multiline = true;
            this.txtPSolution.Name = "txtPSolution";
            this.txtPSolution.Size = new System.Drawing.Size(540, 74);
            this.txtPSolution.TabIndex = 44;
            // 
            // txtASolution
            // 
            this.txtASolution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtASolution.Location = new System.Drawing.Point(71, 92);
            this.txtASolution.Multiline = true;
            this.txtASolution.Name = "txtASolution";
            this.txtASolution.Size = new System.Drawing.Size(540, 74);
            this.txtASolution.TabIndex = 44;
            // 
            // txteSolution
            // 
            this.txteSolution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txteSolution.Location = new System.Drawing.Point(71, 92);
            this.txteSolution.Multiline = true;
            this.txteSolution.Name = "txteSolution";
            this.txteSolution.Size = new System.Drawing.Size(540, 74);
            this.txteSolution.TabIndex = 44;
            // 
            // txtExcellent
            // 
            this.txtExcellent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExcellent.Location = new System.Drawing.Point(71, 0);
            this.txtExcellent.Multiline = true;
            this.txtExcellent.Name = "txtExcellent";
            this.txtExcellent.Size = new System.Drawing.Size(540, 74);
            this.txtExcellent.TabIndex = 44;
            // 
            // lblPoor
            // 
            this.lblPoor.AutoSize = true;
            this.lblPoor.Location = new System.Drawing.Point(33, 2);
            this.lblPoor.Name = "lblPoor";
            this.lblPoor.Size = new System.Drawing.Size(32, 13);
            this.lblPoor.TabIndex = 41;
            this.lblPoor.Text = "Poor:";
            // 
            // lblAcceptable
            // 
            this.lblAcceptable.AutoSize = true;
            this.lblAcceptable.Location = new System.Drawing.Point(1, 2);
            this.lblAcceptable.Name = "lblAcceptable";
            this.lblAcceptable.Size = new System.Drawing.Size(64, 13);
            this.lblAcceptable.TabIndex = 41;
            this.lblAcceptable.Text = "Acceptable:";
            // 
            // lblPoorSolution
            // 
            this.lblPoorSolution.AutoSize = true;
            this.lblPoorSolution.Location = new System.Drawing.Point(17, 92);
            this.lblPoorSolution.Name = "lblPoorSolution";
            this.lblPoorSolution.Size = new System.Drawing.Size(48, 13);
            this.lblPoorSolution.TabIndex = 41;
            this.lblPoorSolution.Text = "Solution:";
            // 
            // lblAcceptableSolution
            // 
            this.lblAcceptableSolution.AutoSize = true;
            this.lblAcceptableSolution.Location = new System.Drawing.Point(17, 92);
            this.lblAcceptableSolution.Name = "lblAcceptableSolution";
            this.lblAcceptableSolution.Size = new System.Drawing.Size(48, 13);
            this.lblAcceptableSolution.TabIndex = 41;
            this.lblAcceptableSolution.Text = "Solution:";
            // 
            // lblExcellentSolution
            // 
            this.lblExcellentSolution.AutoSize = true;
            this.lblExcellentSolution.Location = new System.Drawing.Point(17, 92);
            this.lblExcellentSolution.Name = "lblExcellentSolution";
            this.lblExcellentSolution.Size = new System.Drawing.Size(48, 13);
            this.lblExcellentSolution.TabIndex = 41;
            this.lblExcellentSolution.Text = "Solution:";
            // 
            // lblExcellent
            // 
            this.lblExcellent.AutoSize = true;
            this.lblExcellent.Location = new System.Drawing.Point(12, 0);
            this.lblExcellent.Name = "lblExcellent";
            this.lblExcellent.Size = new System.Drawing.Size(53, 13);
            this.lblExcellent.TabIndex = 41;
            this.lblExcellent.Text = "Excellent:";
            // 
            // btnCancle
            // 
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(577, 430);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 7;
            this.btnCancle.Text = "Cancel";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(496, 430);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(345, 11);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Type:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_General);
            this.tabControl1.Controls.Add(this.tabPage_Excellent);
            this.tabControl1.Controls.Add(this.tabPage_Acceptable);
            this.tabControl1.Controls.Add(this.tabPage_Poor);
            this.tabControl1.Location = new System.Drawing.Point(33, 225);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(619, 192);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage_General
            // 
            this.tabPage_General.Controls.Add(this.textBox_general);
            this.tabPage_General.Location = new System.Drawing.Point(4, 22);
            this.tabPage_General.Name = "tabPage_General";
            this.tabPage_General.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_General.Size = new System.Drawing.Size(611, 166);
            this.tabPage_General.TabIndex = 0;
            this.tabPage_General.Text = "General";
            this.tabPage_General.UseVisualStyleBackColor = true;
            // 
            // tabPage_Excellent
            // 
            this.tabPage_Excellent.Controls.Add(this.lblExcellent);
            this.tabPage_Excellent.Controls.Add(this.txtExcellent);
            this.tabPage_Excellent.Controls.Add(this.lblExcellentSolution);
            this.tabPage_Excellent.Controls.Add(this.txteSolution);
            this.tabPage_Excellent.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Excellent.Name = "tabPage_Excellent";
            this.tabPage_Excellent.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Excellent.Size = new System.Drawing.Size(611, 166);
            this.tabPage_Excellent.TabIndex = 1;
            this.tabPage_Excellent.Text = "Excellent";
            this.tabPage_Excellent.UseVisualStyleBackColor = true;
            // 
            // tabPage_Acceptable
            // 
            this.tabPage_Acceptable.Controls.Add(this.lblAcceptable);
            this.tabPage_Acceptable.Controls.Add(this.txtAcceptable);
            this.tabPage_Acceptable.Controls.Add(this.lblAcceptableSolution);
            this.tabPage_Acceptable.Controls.Add(this.txtASolution);
            this.tabPage_Acceptable.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Acceptable.Name = "tabPage_Acceptable";
            this.tabPage_Acceptable.Size = new System.Drawing.Size(611, 166);
            this.tabPage_Acceptable.TabIndex = 2;
            this.tabPage_Acceptable.Text = "Acceptable";
            this.tabPage_Acceptable.UseVisualStyleBackColor = true;
            // 
            // tabPage_Poor
            // 
            this.tabPage_Poor.Controls.Add(this.lblPoor);
            this.tabPage_Poor.Controls.Add(this.txtPSolution);
            this.tabPage_Poor.Controls.Add(this.txtPoor);
            this.tabPage_Poor.Controls.Add(this.lblPoorSolution);
            this.tabPage_Poor.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Poor.Name = "tabPage_Poor";
            this.tabPage_Poor.Size = new System.Drawing.Size(611, 166);
            this.tabPage_Poor.TabIndex = 3;
            this.tabPage_Poor.Text = "Poor";
            this.tabPage_Poor.UseVisualStyleBackColor = true;
            // 
            // tabScript
            // 
            this.tabScript.Controls.Add(this.tabPage1);
            this.tabScript.Controls.Add(this.tabPage2);
            this.tabScript.Location = new System.Drawing.Point(33, 35);
            this.tabScript.Name = "tabScript";
            this.tabScript.SelectedIndex = 0;
            this.tabScript.Size = new System.Drawing.Size(619, 184);
            this.tabScript.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtRatingScript);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(611, 158);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MSSQL";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtRatingScript
            // 
            this.txtRatingScript.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRatingScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRatingScript.Location = new System.Drawing.Point(3, 3);
            this.txtRatingScript.Name = "txtRatingScript";
            this.txtRatingScript.Size = new System.Drawing.Size(605, 152);
            this.txtRatingScript.TabIndex = 0;
            this.txtRatingScript.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtRatingHanaScript);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(611, 158);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SAP HANA";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtRatingHanaScript
            // 
            this.txtRatingHanaScript.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRatingHanaScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRatingHanaScript.Location = new System.Drawing.Point(3, 3);
            this.txtRatingHanaScript.Name = "txtRatingHanaScript";
            this.txtRatingHanaScript.Size = new System.Drawing.Size(605, 152);
            this.txtRatingHanaScript.TabIndex = 1;
            this.txtRatingHanaScript.Text = "";
            // 
            // btnRSPParams
            // 
            this.btnRSPParams.Location = new System.Drawing.Point(632, 33);
            this.btnRSPParams.Name = "btnRSPParams";
            this.btnRSPParams.Size = new System.Drawing.Size(18, 22);
            this.btnRSPParams.TabIndex = 8;
            this.btnRSPParams.Text = "?";
            this.btnRSPParams.UseVisualStyleBackColor = true;
            this.btnRSPParams.Visible = false;
            this.btnRSPParams.Click += new System.EventHandler(this.btnRSPParams_Click);
            // 
            // StepRatingDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(668, 465);
            this.Controls.Add(this.btnRSPParams);
            this.Controls.Add(this.tabScript);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtRatingName);
            this.Controls.Add(this.cbxRatingType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StepRatingDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rating Details";
            this.Load += new System.EventHandler(this.StepRatingDetailForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_General.ResumeLayout(false);
            this.tabPage_General.PerformLayout();
            this.tabPage_Excellent.ResumeLayout(false);
            this.tabPage_Excellent.PerformLayout();
            this.tabPage_Acceptable.ResumeLayout(false);
            this.tabPage_Acceptable.PerformLayout();
            this.tabPage_Poor.ResumeLayout(false);
            this.tabPage_Poor.PerformLayout();
            this.tabScript.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtRatingName;
        private System.Windows.Forms.ComboBox cbxRatingType;
        private System.Windows.Forms.TextBox txtExcellent;
        private System.Windows.Forms.Label lblPoor;
        private System.Windows.Forms.Label lblAcceptable;
        private System.Windows.Forms.Label lblExcellent;
        private System.Windows.Forms.TextBox txtPoor;
        private System.Windows.Forms.TextBox txtAcceptable;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtPSolution;
        private System.Windows.Forms.TextBox txtASolution;
        private System.Windows.Forms.TextBox txteSolution;
        private System.Windows.Forms.Label lblPoorSolution;
        private System.Windows.Forms.Label lblAcceptableSolution;
        private System.Windows.Forms.Label lblExcellentSolution;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox textBox_general;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_General;
        private System.Windows.Forms.TabPage tabPage_Excellent;
        private System.Windows.Forms.TabPage tabPage_Acceptable;
        private System.Windows.Forms.TabPage tabPage_Poor;
        private System.Windows.Forms.TabControl tabScript;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RichTextBox txtRatingScript;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RichTextBox txtRatingHanaScript;
        private System.Windows.Forms.Button btnRSPParams;
    }
}
