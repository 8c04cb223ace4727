namespace dotTraf
{
	partial class frmDetails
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
			this.lstDetails = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lstDetails
			// 
			this.lstDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstDetails.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstDetails.FormattingEnabled = true;
			this.lstDetails.Location = new System.Drawing.Point(0, 0);
			this.lstDetails.Name = "lstDetails";
			this.lstDetails.ScrollAlwaysVisible = true;
			this.lstDetails.Size = new System.Drawing.Size(792, 323);
			this.lstDetails.TabIndex = 0;
			this.lstDetails.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstDetails_DrawItem);
			this.lstDetails.SelectedIndexChanged += new System.EventHandler(this.lstDetails_SelectedIndexChanged);
			// 
			// frmDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 323);
			this.Controls.Add(this.lstDetails);
			this.Name = "frmDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Detailed Information";
			this.Load += new System.EventHandler(this.frmDetails_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListBox lstDetails;
	}
}
