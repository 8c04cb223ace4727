namespace dotTraf
{
    partial class frmInvolved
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
            this.dgvInvolved = new System.Windows.Forms.DataGridView();
            this.dgvRequests = new System.Windows.Forms.DataGridView();
            this.dgvcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcRequests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcBandwidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvolved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequests)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvInvolved
            // 
            this.dgvInvolved.AllowUserToAddRows = false;
            this.dgvInvolved.AllowUserToDeleteRows = false;
            this.dgvInvolved.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInvolved.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcName,
            this.dgvcRequests,
            this.dgvcBandwidth});
            this.dgvInvolved.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvInvolved.Name = "dgvInvolved";
            this.dgvInvolved.ReadOnly = true;
            this.dgvInvolved.RowHeadersVisible = false;
            this.dgvInvolved.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInvolved.Size = new System.Drawing.Size(390, 500);
            this.dgvInvolved.TabIndex = 0;
            this.dgvInvolved.SelectionChanged += new System.EventHandler(this.dgvInvolved_SelectionChanged);
            // 
            // dgvRequests
            // 
            this.dgvRequests.AllowUserToAddRows = false;
            this.dgvRequests.AllowUserToDeleteRows = false;
            this.dgvRequests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRequests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRequests.Name = "dgvRequests";
            this.dgvRequests.ReadOnly = true;
            this.dgvRequests.RowHeadersVisible = false;
            this.dgvRequests.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRequests.TabIndex = 1;
            // 
            // dgvcName
            // 
            this.dgvcName.Name = "dgvcName";
            this.dgvcName.Width = 150;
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
            // frmInvolved
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.dgvRequests);
            this.Controls.Add(this.dgvInvolved);
            this.Name = "frmInvolved";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmInvolved_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvolved)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequests)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvInvolved;
        private System.Windows.Forms.DataGridView dgvRequests;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcRequests;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcBandwidth;
    }
}
