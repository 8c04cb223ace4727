namespace dotTraf
{
    partial class frmAccessImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessImport));
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.lblExcluded = new System.Windows.Forms.Label();
            this.lblRecordSkipped = new System.Windows.Forms.Label();
            this.lblRecordParsed = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.dlgAccessLogFile = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.cmdSelFile = new System.Windows.Forms.Button();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInfo
            // 
            this.grpInfo.AccessibleDescription = null;
            this.grpInfo.AccessibleName = null;
            resources.ApplyResources(this.grpInfo, "grpInfo");
            this.grpInfo.BackgroundImage = null;
            this.grpInfo.Controls.Add(this.lblExcluded);
            this.grpInfo.Controls.Add(this.lblRecordSkipped);
            this.grpInfo.Controls.Add(this.lblRecordParsed);
            this.grpInfo.Controls.Add(this.label4);
            this.grpInfo.Controls.Add(this.label3);
            this.grpInfo.Controls.Add(this.label2);
            this.grpInfo.Font = null;
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.TabStop = false;
            // 
            // lblExcluded
            // 
            this.lblExcluded.AccessibleDescription = null;
            this.lblExcluded.AccessibleName = null;
            resources.ApplyResources(this.lblExcluded, "lblExcluded");
            this.lblExcluded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExcluded.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblExcluded.Name = "lblExcluded";
            // 
            // lblRecordSkipped
            // 
            this.lblRecordSkipped.AccessibleDescription = null;
            this.lblRecordSkipped.AccessibleName = null;
            resources.ApplyResources(this.lblRecordSkipped, "lblRecordSkipped");
            this.lblRecordSkipped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecordSkipped.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRecordSkipped.Name = "lblRecordSkipped";
            // 
            // lblRecordParsed
            // 
            this.lblRecordParsed.AccessibleDescription = null;
            this.lblRecordParsed.AccessibleName = null;
            resources.ApplyResources(this.lblRecordParsed, "lblRecordParsed");
            this.lblRecordParsed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecordParsed.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblRecordParsed.Name = "lblRecordParsed";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // cmdImport
            // 
            this.cmdImport.AccessibleDescription = null;
            this.cmdImport.AccessibleName = null;
            resources.ApplyResources(this.cmdImport, "cmdImport");
            this.cmdImport.BackgroundImage = null;
            this.cmdImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdImport.Font = null;
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = null;
            this.cmdCancel.AccessibleName = null;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundImage = null;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdCancel.Font = null;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // dlgAccessLogFile
            // 
            resources.ApplyResources(this.dlgAccessLogFile, "dlgAccessLogFile");
            this.dlgAccessLogFile.RestoreDirectory = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtFilename
            // 
            this.txtFilename.AccessibleDescription = null;
            this.txtFilename.AccessibleName = null;
            resources.ApplyResources(this.txtFilename, "txtFilename");
            this.txtFilename.BackgroundImage = null;
            this.txtFilename.Font = null;
            this.txtFilename.Name = "txtFilename";
            // 
            // cmdSelFile
            // 
            this.cmdSelFile.AccessibleDescription = null;
            this.cmdSelFile.AccessibleName = null;
            resources.ApplyResources(this.cmdSelFile, "cmdSelFile");
            this.cmdSelFile.BackgroundImage = null;
            this.cmdSelFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdSelFile.Font = null;
            this.cmdSelFile.Name = "cmdSelFile";
            this.cmdSelFile.UseVisualStyleBackColor = true;
            this.cmdSelFile.Click += new System.EventHandler(this.cmdSelFile_Click);
            // 
            // frmAccessImport
            // 
            this.AcceptButton = this.cmdImport;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.cmdSelFile);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.grpInfo);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccessImport";
            this.Load += new System.EventHandler(this.frmAccessImport_Load);
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.OpenFileDialog dlgAccessLogFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Button cmdSelFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblExcluded;
        private System.Windows.Forms.Label lblRecordSkipped;
        private System.Windows.Forms.Label lblRecordParsed;
    }
}
