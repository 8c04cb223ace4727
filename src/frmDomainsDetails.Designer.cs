namespace dotTraf
{
    partial class frmDomainsDetails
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
            this.dgvDomains = new System.Windows.Forms.DataGridView();
            this.dgvcDomainUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcRequests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcBandwidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDomains)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDomains
            // 
            this.dgvDomains.AllowUserToAddRows = false;
            this.dgvDomains.AllowUserToDeleteRows = false;
            this.dgvDomains.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDomains.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcDomainUrl,
            this.dgvcRequests,
            this.dgvcBandwidth});
            this.dgvDomains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDomains.Name = "dgvDomains";
            this.dgvDomains.ReadOnly = true;
            this.dgvDomains.RowHeadersVisible = false;
            this.dgvDomains.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDomains.TabIndex = 0;
            // 
            // dgvcDomainUrl
            // 
            this.dgvcDomainUrl.DataPropertyName = "DomainName";
            this.dgvcDomainUrl.HeaderText = "Domain";
            this.dgvcDomainUrl.Name = "dgvcDomainUrl";
            this.dgvcDomainUrl.Width = 250;
            // 
            // dgvcRequests
            // 
            this.dgvcRequests.DataPropertyName = "Requests";
            requestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            requestsStyle.Format = "N0";
            this.dgvcRequests.DefaultCellStyle = requestsStyle;
            this.dgvcRequests.HeaderText = "Requests";
            this.dgvcRequests.Name = "dgvcRequests";
            // 
            // dgvcBandwidth
            // 
            this.dgvcBandwidth.DataPropertyName = "Bandwidth";
            bandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            bandwidthStyle.Format = "N4";
            this.dgvcBandwidth.DefaultCellStyle = bandwidthStyle;
            this.dgvcBandwidth.HeaderText = "Bandwidth (Mb)";
            this.dgvcBandwidth.Name = "dgvcBandwidth";
            this.dgvcBandwidth.Width = 120;
            // 
            // frmDomainsDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.dgvDomains);
            this.Name = "frmDomainsDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDomainsDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDomains)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDomains;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcDomainUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcRequests;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcBandwidth;
    }
}
