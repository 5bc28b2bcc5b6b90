namespace CityGMLController
{
    partial class CityGMLDialog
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
            this.labelPosition = new System.Windows.Forms.Label();
            this.textBoxPosition = new System.Windows.Forms.TextBox();
            this.labelScale = new System.Windows.Forms.Label();
            this.textBoxScale = new System.Windows.Forms.TextBox();
            this.labelRotation = new System.Windows.Forms.Label();
            this.textBoxRotation = new System.Windows.Forms.TextBox();
            this.checkBoxUnitScale = new System.Windows.Forms.CheckBox();
            this.checkBoxCutMode = new System.Windows.Forms.CheckBox();
            this.checkBoxSubGroups = new System.Windows.Forms.CheckBox();
            this.checkBoxInfo = new System.Windows.Forms.CheckBox();
            this.labelFilter = new System.Windows.Forms.Label();
            this.comboBoxFilter = new System.Windows.Forms.ComboBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(12, 15);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(90, 13);
            this.labelPosition.TabIndex = 0;
            this.labelPosition.Text = "Position (x,y,z):";
            // 
            // textBoxPosition
            // 
            this.textBoxPosition.Location = new System.Drawing.Point(130, 12);
            this.textBoxPosition.Name = "textBoxPosition";
            this.textBoxPosition.Size = new System.Drawing.Size(240, 20);
            this.textBoxPosition.TabIndex = 1;
            // 
            // labelScale
            // 
            this.labelScale.AutoSize = true;
            this.labelScale.Location = new System.Drawing.Point(12, 41);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(76, 13);
            this.labelScale.TabIndex = 2;
            this.labelScale.Text = "Scale (x,y,z):";
            // 
            // textBoxScale
            // 
            this.textBoxScale.Location = new System.Drawing.Point(130, 38);
            this.textBoxScale.Name = "textBoxScale";
            this.textBoxScale.Size = new System.Drawing.Size(240, 20);
            this.textBoxScale.TabIndex = 3;
            // 
            // labelRotation
            // 
            this.labelRotation.AutoSize = true;
            this.labelRotation.Location = new System.Drawing.Point(12, 67);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(92, 13);
            this.labelRotation.TabIndex = 4;
            this.labelRotation.Text = "Rotation (x,y,z):";
            // 
            // textBoxRotation
            // 
            this.textBoxRotation.Location = new System.Drawing.Point(130, 64);
            this.textBoxRotation.Name = "textBoxRotation";
            this.textBoxRotation.Size = new System.Drawing.Size(240, 20);
            this.textBoxRotation.TabIndex = 5;
            // 
            // checkBoxUnitScale
            // 
            this.checkBoxUnitScale.AutoSize = true;
            this.checkBoxUnitScale.Location = new System.Drawing.Point(12, 94);
            this.checkBoxUnitScale.Name = "checkBoxUnitScale";
            this.checkBoxUnitScale.Size = new System.Drawing.Size(95, 17);
            this.checkBoxUnitScale.TabIndex = 6;
            this.checkBoxUnitScale.Text = "Use unit scale";
            this.checkBoxUnitScale.UseVisualStyleBackColor = true;
            // 
            // checkBoxCutMode
            // 
            this.checkBoxCutMode.AutoSize = true;
            this.checkBoxCutMode.Location = new System.Drawing.Point(200, 94);
            this.checkBoxCutMode.Name = "checkBoxCutMode";
            this.checkBoxCutMode.Size = new System.Drawing.Size(70, 17);
            this.checkBoxCutMode.TabIndex = 7;
            this.checkBoxCutMode.Text = "Cut mode";
            this.checkBoxCutMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxSubGroups
            // 
            this.checkBoxSubGroups.AutoSize = true;
            this.checkBoxSubGroups.Location = new System.Drawing.Point(12, 118);
            this.checkBoxSubGroups.Name = "checkBoxSubGroups";
            this.checkBoxSubGroups.Size = new System.Drawing.Size(115, 17);
            this.checkBoxSubGroups.TabIndex = 8;
            this.checkBoxSubGroups.Text = "Create sub groups";
            this.checkBoxSubGroups.UseVisualStyleBackColor = true;
            // 
            // checkBoxInfo
            // 
            this.checkBoxInfo.AutoSize = true;
            this.checkBoxInfo.Location = new System.Drawing.Point(200, 118);
            this.checkBoxInfo.Name = "checkBoxInfo";
            this.checkBoxInfo.Size = new System.Drawing.Size(150, 17);
            this.checkBoxInfo.TabIndex = 9;
            this.checkBoxInfo.Text = "Import object information";
            this.checkBoxInfo.UseVisualStyleBackColor = true;
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(12, 147);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(88, 13);
            this.labelFilter.TabIndex = 10;
            this.labelFilter.Text = "Sub group filter:";
            // 
            // comboBoxFilter
            // 
            this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilter.FormattingEnabled = true;
            this.comboBoxFilter.Items.AddRange(new object[] {
            "Color",
            "Name",
            "Object Type"});
            this.comboBoxFilter.Location = new System.Drawing.Point(130, 144);
            this.comboBoxFilter.Name = "comboBoxFilter";
            this.comboBoxFilter.Size = new System.Drawing.Size(240, 21);
            this.comboBoxFilter.TabIndex = 11;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 176);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(358, 20);
            this.progressBar.TabIndex = 12;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 202);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(358, 18);
            this.labelStatus.TabIndex = 13;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(12, 224);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(358, 100);
            this.textBoxLog.TabIndex = 14;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(12, 334);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 17;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(214, 334);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(295, 334);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CityGMLDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(382, 369);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.textBoxPosition);
            this.Controls.Add(this.labelScale);
            this.Controls.Add(this.textBoxScale);
            this.Controls.Add(this.labelRotation);
            this.Controls.Add(this.textBoxRotation);
            this.Controls.Add(this.checkBoxUnitScale);
            this.Controls.Add(this.checkBoxCutMode);
            this.Controls.Add(this.checkBoxSubGroups);
            this.Controls.Add(this.checkBoxInfo);
            this.Controls.Add(this.labelFilter);
            this.Controls.Add(this.comboBoxFilter);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CityGMLDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CityGML Import";
            this.Load += new System.EventHandler(this.CityGMLDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.TextBox textBoxPosition;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.TextBox textBoxScale;
        private System.Windows.Forms.Label labelRotation;
        private System.Windows.Forms.TextBox textBoxRotation;
        private System.Windows.Forms.CheckBox checkBoxUnitScale;
        private System.Windows.Forms.CheckBox checkBoxCutMode;
        private System.Windows.Forms.CheckBox checkBoxSubGroups;
        private System.Windows.Forms.CheckBox checkBoxInfo;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.ComboBox comboBoxFilter;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
