using System.Collections.Generic;
using System;
using BELTARIA.Studio.Controls.Basic;
namespace BELTARIA.Studio.Dialogs
{
#pragma warning disable
    partial class  GeneralForm:BaseForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && this.Font != null)
            {
                Font.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGeneral = new System.Windows.Forms.Panel();

           this.chkBoxDelAfterExec = new System.Windows.Forms.CheckBox();
            this.chkBoxImmediateExec = new System.Windows.Forms.CheckBox();
            this.checkBox_IsCustomizedSolution = new System.Windows.Forms.CheckBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblTaskVersion = new System.Windows.Forms.Label();
            this.textBox_guid = new System.Windows.Forms.TextBox();
            this.txtRefID = new System.Windows.Forms.TextBox();
            this.lblBackendID = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.cbxTaskPriority = new System.Windows.Forms.ComboBox();
            this.cbxTaskExecutionMode = new System.Windows.Forms.ComboBox();
            this.ckTaskIsExclusive = new System.Windows.Forms.CheckBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblDocument = new System.Windows.Forms.Label();
            this.lblTaskGUID = new System.Windows.Forms.Label();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblExecMode = new System.Windows.Forms.Label();
            this.txtTaskDescription = new System.Windows.Forms.TextBox();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.txtTaskDocument = new System.Windows.Forms.TextBox();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_IsCustomizedSolution
            // 
            this.checkBox_IsCustomizedSolution.AutoSize = true;
            this.checkBox_IsCustomizedSolution.Location = new System.Drawing.Point(28, 29);
            this.checkBox_IsCustomizedSolution.Name = "checkBox_IsCustomizedSolution";
            this.checkBox_IsCustomizedSolution.Size = new System.Drawing.Size(178, 20);
            this.checkBox_IsCustomizedSolution.TabIndex = 0;
            this.checkBox_IsCustomizedSolution.Text = "BELTARIA Customized Solution";
            this.checkBox_IsCustomizedSolution.UseVisualStyleBackColor = true;
            this.checkBox_IsCustomizedSolution.CheckedChanged += new System.EventHandler(this.checkBox_IsCustomizedSolution_CheckedChanged);

            this.chkBoxDelAfterExec.AutoSize = true;
            this.chkBoxDelAfterExec.Location = new System.Drawing.Point(524, 203);
            this.chkBoxDelAfterExec.Name = "chkBoxDelAfterExec";
            this.chkBoxDelAfterExec.Size = new System.Drawing.Size(155, 20);
            this.chkBoxDelAfterExec.TabIndex = 23;
            this.chkBoxDelAfterExec.Text = "Delete after Execution";
            this.chkBoxDelAfterExec.UseVisualStyleBackColor = true;
            // 
            // chkBoxImmediateExec
            // 
            this.chkBoxImmediateExec.AutoSize = true;
            this.chkBoxImmediateExec.Location = new System.Drawing.Point(372, 203);
            this.chkBoxImmediateExec.Name = "chkBoxImmediateExec";
            this.chkBoxImmediateExec.Size = new System.Drawing.Size(149, 20);
            this.chkBoxImmediateExec.TabIndex = 22;
            this.chkBoxImmediateExec.Text = "Immediate Execution";
            this.chkBoxImmediateExec.UseVisualStyleBackColor = true;
            this.chkBoxImmediateExec.CheckedChanged += new System.EventHandler(this.chkBox_ImmediateExec_CheckedChanged);
            // 
            // panelGeneral
            // 
            this.panelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGeneral.Controls.Add(this.chkBoxDelAfterExec);
            this.panelGeneral.Controls.Add(this.chkBoxImmediateExec);
            this.panelGeneral.Controls.Add(this.checkBox_IsCustomizedSolution);
            this.panelGeneral.Controls.Add(this.txtVersion);
            this.panelGeneral.Controls.Add(this.lblTaskVersion);
            this.panelGeneral.Controls.Add(this.textBox_guid);
            this.panelGeneral.Controls.Add(this.txtRefID);
            this.panelGeneral.Controls.Add(this.lblBackendID);
            this.panelGeneral.Controls.Add(this.lblNotes);
            this.panelGeneral.Controls.Add(this.txtNotes);
            this.panelGeneral.Controls.Add(this.txtCategory);
            this.panelGeneral.Controls.Add(this.cbxTaskPriority);
            this.panelGeneral.Controls.Add(this.cbxTaskExecutionMode);
            this.panelGeneral.Controls.Add(this.ckTaskIsExclusive);
            this.panelGeneral.Controls.Add(this.lblCategory);
            this.panelGeneral.Controls.Add(this.lblDocument);
            this.panelGeneral.Controls.Add(this.lblTaskGUID);
            this.panelGeneral.Controls.Add(this.lblTaskName);
            this.panelGeneral.Controls.Add(this.lblDescription);
            this.panelGeneral.Controls.Add(this.lblPriority);
            this.panelGeneral.Controls.Add(this.lblExecMode);
            this.panelGeneral.Controls.Add(this.txtTaskDescription);
            this.panelGeneral.Controls.Add(this.txtTaskName);
            this.panelGeneral.Controls.Add(this.txtTaskDocument);
            this.panelGeneral.Location = new System.Drawing.Point(0, 0);
            this.panelGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(700, 591);
            this.panelGeneral.TabIndex = 0;

            // 
            // txtVersion
            // 
            this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersion.Location = new System.Drawing.Point(477, 133);
            this.txtVersion.Margin = new System.Windows.Forms.Padding(4);
            this.txtVersion.MaximumSize = new System.Drawing.Size(194, 20);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(194, 22);
            this.txtVersion.TabIndex = 12;
            this.txtVersion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVersion_KeyPress);
            // 
            // lblTaskVersion
            // 
            this.lblTaskVersion.AutoSize = true;
            this.lblTaskVersion.Location = new System.Drawing.Point(368, 137);
            this.lblTaskVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTaskVersion.Name = "lblTaskVersion";
            this.lblTaskVersion.Size = new System.Drawing.Size(82, 16);
            this.lblTaskVersion.TabIndex = 11;
            this.lblTaskVersion.Text = "Task Version";
            // 
            // textBox_guid
            // 
            this.textBox_guid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_guid.Enabled = false;
            this.textBox_guid.Location = new System.Drawing.Point(130, 133);
            this.textBox_guid.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_guid.Name = "textBox_guid";
            this.textBox_guid.Size = new System.Drawing.Size(194, 22);
            this.textBox_guid.TabIndex = 10;
            this.textBox_guid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRefID_KeyPress);
            // 
            // txtRefID
            // 
            this.txtRefID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRefID.Location = new System.Drawing.Point(477, 14);
            this.txtRefID.Margin = new System.Windows.Forms.Padding(4);
            this.txtRefID.Name = "txtRefID";
            this.txtRefID.Size = new System.Drawing.Size(194, 22);
            this.txtRefID.TabIndex = 2;
            this.txtRefID.Visible = false;
            this.txtRefID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRefID_KeyPress);
            // 
            // lblBackendID
            // 
            this.lblBackendID.AutoSize = true;
            this.lblBackendID.Location = new System.Drawing.Point(354, 20);
            this.lblBackendID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBackendID.Name = "lblBackendID";
            this.lblBackendID.Size = new System.Drawing.Size(79, 16);
            this.lblBackendID.TabIndex = 1;
            this.lblBackendID.Text = "Backend ID:";
            this.lblBackendID.Visible = false;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(27, 203);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(42, 16);
            this.lblNotes.TabIndex = 16;
            this.lblNotes.Text = "Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNotes.Location = new System.Drawing.Point(130, 199);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(4);
            this.txtNotes.MaximumSize = new System.Drawing.Size(194, 20);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(194, 22);
            this.txtNotes.TabIndex = 17;
            // 
            // txtCategory
            // 
            this.txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategory.Location = new System.Drawing.Point(130, 101);
            this.txtCategory.Margin = new System.Windows.Forms.Padding(4);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.ReadOnly = true;
            this.txtCategory.Size = new System.Drawing.Size(194, 22);
            this.txtCategory.TabIndex = 6;
            // 
            // cbxTaskPriority
            // 
            this.cbxTaskPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTaskPriority.FormattingEnabled = true;
            this.cbxTaskPriority.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High",
            "Very High"});
            this.cbxTaskPriority.Location = new System.Drawing.Point(130, 165);
            this.cbxTaskPriority.Margin = new System.Windows.Forms.Padding(4);
            this.cbxTaskPriority.Name = "cbxTaskPriority";
            this.cbxTaskPriority.Size = new System.Drawing.Size(194, 24);
            this.cbxTaskPriority.TabIndex = 14;
            // 
            // cbxTaskExecutionMode
            // 
            this.cbxTaskExecutionMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTaskExecutionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTaskExecutionMode.FormattingEnabled = true;
            this.cbxTaskExecutionMode.Items.AddRange(new object[] {
            "AutoManual",
            "ManualOnly"});            
            this.cbxTaskExecutionMode.Location = new System.Drawing.Point(477, 101);
            this.cbxTaskExecutionMode.Margin = new System.Windows.Forms.Padding(4);
            this.cbxTaskExecutionMode.MaximumSize = new System.Drawing.Size(194, 0);
            this.cbxTaskExecutionMode.Name = "cbxTaskExecutionMode";
            this.cbxTaskExecutionMode.Size = new System.Drawing.Size(194, 24);
            this.cbxTaskExecutionMode.TabIndex = 8;
            // 
            // ckTaskIsExclusive
            // 
            this.ckTaskIsExclusive.AutoSize = true;
            this.ckTaskIsExclusive.Location = new System.Drawing.Point(372, 168);
            this.ckTaskIsExclusive.Margin = new System.Windows.Forms.Padding(4);
            this.ckTaskIsExclusive.Name = "ckTaskIsExclusive";
            this.ckTaskIsExclusive.Size = new System.Drawing.Size(82, 20);
            this.ckTaskIsExclusive.TabIndex = 15;
            this.ckTaskIsExclusive.Text = "Exclusive";
            this.ckTaskIsExclusive.UseVisualStyleBackColor = true;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(27, 105);
            this.lblCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(60, 16);
            this.lblCategory.TabIndex = 5;
            this.lblCategory.Text = "Category";
            // 
            // lblDocument
            // 
            this.lblDocument.AutoSize = true;
            this.lblDocument.Location = new System.Drawing.Point(27, 264);
            this.lblDocument.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Size = new System.Drawing.Size(67, 16);
            this.lblDocument.TabIndex = 20;
            this.lblDocument.Text = "Document";
            // 
            // lblTaskGUID
            // 
            this.lblTaskGUID.AutoSize = true;
            this.lblTaskGUID.Location = new System.Drawing.Point(25, 136);
            this.lblTaskGUID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTaskGUID.Name = "lblTaskGUID";
            this.lblTaskGUID.Size = new System.Drawing.Size(70, 16);
            this.lblTaskGUID.TabIndex = 9;
            this.lblTaskGUID.Text = "Task GUID";
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new System.Drawing.Point(25, 73);
            this.lblTaskName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(73, 16);
            this.lblTaskName.TabIndex = 3;
            this.lblTaskName.Text = "Task Name";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(27, 235);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(73, 16);
            this.lblDescription.TabIndex = 18;
            this.lblDescription.Text = "Description";
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(27, 169);
            this.lblPriority.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(49, 16);
            this.lblPriority.TabIndex = 13;
            this.lblPriority.Text = "Priority";
            // 
            // lblExecMode
            // 
            this.lblExecMode.AutoSize = true;
            this.lblExecMode.Location = new System.Drawing.Point(368, 105);
            this.lblExecMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExecMode.Name = "lblExecMode";
            this.lblExecMode.Size = new System.Drawing.Size(102, 16);
            this.lblExecMode.TabIndex = 7;
            this.lblExecMode.Text = "Execution Mode";
            // 
            // txtTaskDescription
            // 
            this.txtTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTaskDescription.Location = new System.Drawing.Point(130, 231);
            this.txtTaskDescription.Margin = new System.Windows.Forms.Padding(4);
            this.txtTaskDescription.Name = "txtTaskDescription";
            this.txtTaskDescription.Size = new System.Drawing.Size(542, 22);
            this.txtTaskDescription.TabIndex = 19;
            // 
            // txtTaskName
            // 
            this.txtTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTaskName.Location = new System.Drawing.Point(130, 69);
            this.txtTaskName.Margin = new System.Windows.Forms.Padding(4);
            this.txtTaskName.MaximumSize = new System.Drawing.Size(541, 20);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(541, 22);
            this.txtTaskName.TabIndex = 4;

            this.txtTaskName.TextChanged += new System.EventHandler(this.txtTaskName_TextChanged);

            // 
            // txtTaskDocument
            // 
            this.txtTaskDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskDocument.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTaskDocument.Location = new System.Drawing.Point(130, 264);
            this.txtTaskDocument.Margin = new System.Windows.Forms.Padding(4);
            this.txtTaskDocument.Multiline = true;
            this.txtTaskDocument.Name = "txtTaskDocument";
            this.txtTaskDocument.Size = new System.Drawing.Size(542, 305);
            this.txtTaskDocument.TabIndex = 21;
            // 
            // GeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 591);
            this.Controls.Add(this.panelGeneral);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GeneralForm";
            this.Text = "GeneralForm";
            this.Load += new System.EventHandler(this.GeneralForm_Load);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

#pragma warning restore
        private System.Windows.Forms.TextBox txtTaskDescription;
        private System.Windows.Forms.TextBox txtTaskName;
        private System.Windows.Forms.TextBox txtTaskDocument;
        private System.Windows.Forms.TextBox textBox_guid;
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblTaskVersion;
        private System.Windows.Forms.Label lblBackendID;
        private System.Windows.Forms.TextBox txtRefID;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.ComboBox cbxTaskPriority;
        private System.Windows.Forms.ComboBox cbxTaskExecutionMode;
        private System.Windows.Forms.CheckBox ckTaskIsExclusive;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblDocument;
        private System.Windows.Forms.Label lblTaskGUID;
        private System.Windows.Forms.Label lblTaskName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblExecMode;
        private System.Windows.Forms.CheckBox checkBox_IsCustomizedSolution;
        private System.Windows.Forms.CheckBox chkBoxDelAfterExec;
        private System.Windows.Forms.CheckBox chkBoxImmediateExec;
    }
}
