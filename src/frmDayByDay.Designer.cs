namespace dotTraf
{
    partial class frmDayByDay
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
            System.Windows.Forms.DataGridViewCellStyle requestsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle bandwidthStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDays = new System.Windows.Forms.DataGridView();
            this.dgvcDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcRequests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcBandwidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDays
            // 
            this.dgvDays.AllowUserToAddRows = false;
            this.dgvDays.AllowUserToDeleteRows = false;
            this.dgvDays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcDay,
            this.dgvcRequests,
            this.dgvcBandwidth});
            this.dgvDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDays.Name = "dgvDays";
            this.dgvDays.ReadOnly = true;
            this.dgvDays.RowHeadersVisible = false;
            this.dgvDays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDays.TabIndex = 0;
            // 
            // dgvcDay
            // 
            this.dgvcDay.DataPropertyName = "onlydate";
            this.dgvcDay.HeaderText = "Day";
            this.dgvcDay.Name = "dgvcDay";
            this.dgvcDay.Width = 100;
            // 
            // dgvcRequests
            // 
            this.dgvcRequests.DataPropertyName = "requests";
            requestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            requestsStyle.Format = "N0";
            this.dgvcRequests.DefaultCellStyle = requestsStyle;
            this.dgvcRequests.HeaderText = "Requests";
            this.dgvcRequests.Name = "dgvcRequests";
            // 
            // dgvcBandwidth
            // 
            this.dgvcBandwidth.DataPropertyName = "bandw";
            bandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            bandwidthStyle.Format = "N4";
            this.dgvcBandwidth.DefaultCellStyle = bandwidthStyle;
            this.dgvcBandwidth.HeaderText = "Bandwidth (Mb)";
            this.dgvcBandwidth.Name = "dgvcBandwidth";
            this.dgvcBandwidth.Width = 120;
            // 
            // frmDayByDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 400);
            this.Controls.Add(this.dgvDays);
            this.Name = "frmDayByDay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDayByDay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcRequests;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcBandwidth;
    }
}
