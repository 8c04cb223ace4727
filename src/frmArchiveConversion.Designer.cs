namespace dotTraf
{
    partial class frmArchiveConversion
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
            this.panAccess = new System.Windows.Forms.Panel();
            this.cmddlgSelArchive = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbArchiveType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.dlgOpenArchive = new System.Windows.Forms.OpenFileDialog();
            this.panProgress = new System.Windows.Forms.Panel();
            this.pbConvert = new System.Windows.Forms.ProgressBar();
            this.lblConvProgress = new System.Windows.Forms.Label();
            this.panAccess.SuspendLayout();
            this.panProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // panAccess
            // 
            this.panAccess.Controls.Add(this.cmddlgSelArchive);
            this.panAccess.Controls.Add(this.txtPath);
            this.panAccess.Controls.Add(this.label2);
            this.panAccess.Location = new System.Drawing.Point(2, 32);
            this.panAccess.Name = "panAccess";
            this.panAccess.Size = new System.Drawing.Size(447, 31);
            this.panAccess.TabIndex = 13;
            // 
            // cmddlgSelArchive
            // 
            this.cmddlgSelArchive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmddlgSelArchive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmddlgSelArchive.Location = new System.Drawing.Point(389, 3);
            this.cmddlgSelArchive.Name = "cmddlgSelArchive";
            this.cmddlgSelArchive.Size = new System.Drawing.Size(26, 23);
            this.cmddlgSelArchive.TabIndex = 1;
            this.cmddlgSelArchive.Text = "...";
            this.cmddlgSelArchive.UseVisualStyleBackColor = true;
            this.cmddlgSelArchive.Click += new System.EventHandler(this.cmddlgSelArchive_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(85, 5);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(298, 20);
            this.txtPath.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Path";
            // 
            // cmbArchiveType
            // 
            this.cmbArchiveType.FormattingEnabled = true;
            this.cmbArchiveType.Location = new System.Drawing.Point(87, 5);
            this.cmbArchiveType.Name = "cmbArchiveType";
            this.cmbArchiveType.Size = new System.Drawing.Size(121, 21);
            this.cmbArchiveType.TabIndex = 11;
            this.cmbArchiveType.SelectedIndexChanged += new System.EventHandler(this.cmbArchiveType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Archive Type";
            // 
            // cmdOpen
            // 
            this.cmdOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOpen.Location = new System.Drawing.Point(463, 145);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(75, 23);
            this.cmdOpen.TabIndex = 15;
            this.cmdOpen.Text = "O&k";
            this.cmdOpen.UseVisualStyleBackColor = true;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Location = new System.Drawing.Point(463, 116);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // dlgOpenArchive
            // 
            this.dlgOpenArchive.Filter = ".Traf Local Archive|*.mdb";
            this.dlgOpenArchive.RestoreDirectory = true;
            // 
            // panProgress
            // 
            this.panProgress.Controls.Add(this.lblConvProgress);
            this.panProgress.Controls.Add(this.pbConvert);
            this.panProgress.Location = new System.Drawing.Point(2, 69);
            this.panProgress.Name = "panProgress";
            this.panProgress.Size = new System.Drawing.Size(447, 100);
            this.panProgress.TabIndex = 17;
            this.panProgress.Visible = false;
            // 
            // pbConvert
            // 
            this.pbConvert.Location = new System.Drawing.Point(12, 35);
            this.pbConvert.Name = "pbConvert";
            this.pbConvert.Size = new System.Drawing.Size(403, 23);
            this.pbConvert.TabIndex = 0;
            // 
            // lblConvProgress
            // 
            this.lblConvProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConvProgress.Location = new System.Drawing.Point(10, 11);
            this.lblConvProgress.Name = "lblConvProgress";
            this.lblConvProgress.Size = new System.Drawing.Size(405, 21);
            this.lblConvProgress.TabIndex = 17;
            this.lblConvProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmArchiveConversion
            // 
            this.AcceptButton = this.cmdOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(542, 173);
            this.Controls.Add(this.panProgress);
            this.Controls.Add(this.panAccess);
            this.Controls.Add(this.cmbArchiveType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArchiveConversion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmArchiveConversion";
            this.Load += new System.EventHandler(this.frmArchiveConversion_Load);
            this.panAccess.ResumeLayout(false);
            this.panAccess.PerformLayout();
            this.panProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panAccess;
        private System.Windows.Forms.Button cmddlgSelArchive;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbArchiveType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.OpenFileDialog dlgOpenArchive;
        private System.Windows.Forms.Panel panProgress;
        private System.Windows.Forms.ProgressBar pbConvert;
        private System.Windows.Forms.Label lblConvProgress;


    }
}
