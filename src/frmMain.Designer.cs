namespace dotTraf
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle domainsRequestsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle domainsBandwidthStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ipRequestsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ipBandwidthStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle identRequestsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle identBandwidthStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle mimeRequestsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle mimeBandwidthStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.dlgfOpen = new System.Windows.Forms.OpenFileDialog();
            this.grpConnectionInfo = new System.Windows.Forms.GroupBox();
            this.lblDBVersion = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblSince = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRecordsCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblArchiveSize = new System.Windows.Forms.Label();
            this.lblConnectedTo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpTopDomains = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nudDomains = new System.Windows.Forms.NumericUpDown();
            this.panDomainsChart = new System.Windows.Forms.Panel();
            this.dgvTopDomains = new System.Windows.Forms.DataGridView();
            this.dgvcDomainUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcRequests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxDomains = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxiInvolvedClients = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxiInvolvedIdentities = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxiDetailedRequestsByDomain = new System.Windows.Forms.ToolStripMenuItem();
            this.grpClientAddress = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nudIP = new System.Windows.Forms.NumericUpDown();
            this.panIPChart = new System.Windows.Forms.Panel();
            this.dgvIP = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxIP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxiIPVisitedDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxiDayByDayIP = new System.Windows.Forms.ToolStripMenuItem();
            this.grpClientUsers = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nudIdent = new System.Windows.Forms.NumericUpDown();
            this.panIdentChart = new System.Windows.Forms.Panel();
            this.dgvIdent = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxIdent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxiIdentDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxiDayByDayIdent = new System.Windows.Forms.ToolStripMenuItem();
            this.grpMIME = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nudMIME = new System.Windows.Forms.NumericUpDown();
            this.panMIMEChart = new System.Windows.Forms.Panel();
            this.dgvMIME = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOpenArchive = new System.Windows.Forms.Button();
            this.cmdCredits = new System.Windows.Forms.Button();
            this.cmdCompact = new System.Windows.Forms.Button();
            this.lnkVersion = new System.Windows.Forms.LinkLabel();
            this.grpConnectionInfo.SuspendLayout();
            this.grpTopDomains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopDomains)).BeginInit();
            this.ctxDomains.SuspendLayout();
            this.grpClientAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIP)).BeginInit();
            this.ctxIP.SuspendLayout();
            this.grpClientUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIdent)).BeginInit();
            this.ctxIdent.SuspendLayout();
            this.grpMIME.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMIME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMIME)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(128, 52);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(110, 34);
            this.cmdImport.TabIndex = 0;
            this.cmdImport.Text = "Import log files";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Visible = false;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(12, 12);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(110, 34);
            this.cmdNew.TabIndex = 3;
            this.cmdNew.Text = "Create a new archive";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // dlgfOpen
            // 
            this.dlgfOpen.Filter = "Microsoft SQL Server 2005 Compact Edition|*.sdf";
            this.dlgfOpen.RestoreDirectory = true;
            this.dlgfOpen.Title = "Select the archive to open";
            // 
            // grpConnectionInfo
            // 
            this.grpConnectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpConnectionInfo.Controls.Add(this.lblDBVersion);
            this.grpConnectionInfo.Controls.Add(this.label11);
            this.grpConnectionInfo.Controls.Add(this.lblTo);
            this.grpConnectionInfo.Controls.Add(this.lblSince);
            this.grpConnectionInfo.Controls.Add(this.label5);
            this.grpConnectionInfo.Controls.Add(this.label4);
            this.grpConnectionInfo.Controls.Add(this.lblRecordsCount);
            this.grpConnectionInfo.Controls.Add(this.label3);
            this.grpConnectionInfo.Controls.Add(this.lblArchiveSize);
            this.grpConnectionInfo.Controls.Add(this.lblConnectedTo);
            this.grpConnectionInfo.Controls.Add(this.label2);
            this.grpConnectionInfo.Controls.Add(this.label1);
            this.grpConnectionInfo.Location = new System.Drawing.Point(363, 12);
            this.grpConnectionInfo.Name = "grpConnectionInfo";
            this.grpConnectionInfo.Size = new System.Drawing.Size(1064, 82);
            this.grpConnectionInfo.TabIndex = 4;
            this.grpConnectionInfo.TabStop = false;
            this.grpConnectionInfo.Text = "Connection info";
            this.grpConnectionInfo.Visible = false;
            // 
            // lblDBVersion
            // 
            this.lblDBVersion.AutoSize = true;
            this.lblDBVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBVersion.Location = new System.Drawing.Point(362, 41);
            this.lblDBVersion.Name = "lblDBVersion";
            this.lblDBVersion.Size = new System.Drawing.Size(71, 13);
            this.lblDBVersion.TabIndex = 11;
            this.lblDBVersion.Text = "Connected to";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(269, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Database version";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(435, 62);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(71, 13);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "Connected to";
            // 
            // lblSince
            // 
            this.lblSince.AutoSize = true;
            this.lblSince.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSince.Location = new System.Drawing.Point(309, 62);
            this.lblSince.Name = "lblSince";
            this.lblSince.Size = new System.Drawing.Size(71, 13);
            this.lblSince.TabIndex = 8;
            this.lblSince.Text = "Connected to";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(413, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "to";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(269, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Since";
            // 
            // lblRecordsCount
            // 
            this.lblRecordsCount.AutoSize = true;
            this.lblRecordsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordsCount.Location = new System.Drawing.Point(127, 41);
            this.lblRecordsCount.Name = "lblRecordsCount";
            this.lblRecordsCount.Size = new System.Drawing.Size(71, 13);
            this.lblRecordsCount.TabIndex = 5;
            this.lblRecordsCount.Text = "Connected to";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Records count";
            // 
            // lblArchiveSize
            // 
            this.lblArchiveSize.AutoSize = true;
            this.lblArchiveSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchiveSize.Location = new System.Drawing.Point(127, 62);
            this.lblArchiveSize.Name = "lblArchiveSize";
            this.lblArchiveSize.Size = new System.Drawing.Size(112, 13);
            this.lblArchiveSize.TabIndex = 3;
            this.lblArchiveSize.Text = "4.000.000.000.000,00";
            // 
            // lblConnectedTo
            // 
            this.lblConnectedTo.AutoSize = true;
            this.lblConnectedTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectedTo.Location = new System.Drawing.Point(127, 21);
            this.lblConnectedTo.Name = "lblConnectedTo";
            this.lblConnectedTo.Size = new System.Drawing.Size(71, 13);
            this.lblConnectedTo.TabIndex = 2;
            this.lblConnectedTo.Text = "Connected to";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Archive size (bytes)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connected to";
            // 
            // grpTopDomains
            // 
            this.grpTopDomains.Controls.Add(this.label6);
            this.grpTopDomains.Controls.Add(this.nudDomains);
            this.grpTopDomains.Controls.Add(this.panDomainsChart);
            this.grpTopDomains.Controls.Add(this.dgvTopDomains);
            this.grpTopDomains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTopDomains.Location = new System.Drawing.Point(3, 103);
            this.grpTopDomains.Name = "grpTopDomains";
            this.grpTopDomains.Size = new System.Drawing.Size(707, 368);
            this.grpTopDomains.TabIndex = 5;
            this.grpTopDomains.TabStop = false;
            this.grpTopDomains.Text = "TOP VISITED DOMAINS";
            this.grpTopDomains.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Top";
            // 
            // nudDomains
            // 
            this.nudDomains.Location = new System.Drawing.Point(39, 19);
            this.nudDomains.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudDomains.Name = "nudDomains";
            this.nudDomains.Size = new System.Drawing.Size(120, 20);
            this.nudDomains.TabIndex = 2;
            this.nudDomains.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudDomains.ValueChanged += new System.EventHandler(this.nudDomains_ValueChanged);
            // 
            // panDomainsChart
            // 
            this.panDomainsChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panDomainsChart.Location = new System.Drawing.Point(271, 19);
            this.panDomainsChart.Name = "panDomainsChart";
            this.panDomainsChart.Size = new System.Drawing.Size(430, 343);
            this.panDomainsChart.TabIndex = 1;
            // 
            // dgvTopDomains
            // 
            this.dgvTopDomains.AllowUserToAddRows = false;
            this.dgvTopDomains.AllowUserToDeleteRows = false;
            this.dgvTopDomains.AllowUserToOrderColumns = true;
            this.dgvTopDomains.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvTopDomains.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTopDomains.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcDomainUrl,
            this.dgvcRequests,
            this.Column3});
            this.dgvTopDomains.ContextMenuStrip = this.ctxDomains;
            this.dgvTopDomains.Location = new System.Drawing.Point(6, 49);
            this.dgvTopDomains.Name = "dgvTopDomains";
            this.dgvTopDomains.ReadOnly = true;
            this.dgvTopDomains.RowHeadersVisible = false;
            this.dgvTopDomains.RowHeadersWidth = 20;
            this.dgvTopDomains.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTopDomains.Size = new System.Drawing.Size(259, 313);
            this.dgvTopDomains.TabIndex = 0;
            this.dgvTopDomains.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvTopDomains_DataBindingComplete);
            // 
            // dgvcDomainUrl
            // 
            this.dgvcDomainUrl.DataPropertyName = "DomainName";
            this.dgvcDomainUrl.HeaderText = "Domain";
            this.dgvcDomainUrl.MinimumWidth = 150;
            this.dgvcDomainUrl.Name = "dgvcDomainUrl";
            this.dgvcDomainUrl.ReadOnly = true;
            this.dgvcDomainUrl.Width = 150;
            // 
            // dgvcRequests
            // 
            this.dgvcRequests.DataPropertyName = "Requests";
            domainsRequestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            domainsRequestsStyle.Format = "N0";
            domainsRequestsStyle.NullValue = null;
            this.dgvcRequests.DefaultCellStyle = domainsRequestsStyle;
            this.dgvcRequests.HeaderText = "Requests";
            this.dgvcRequests.MinimumWidth = 60;
            this.dgvcRequests.Name = "dgvcRequests";
            this.dgvcRequests.ReadOnly = true;
            this.dgvcRequests.Width = 60;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Bandwidth";
            domainsBandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            domainsBandwidthStyle.Format = "N4";
            domainsBandwidthStyle.NullValue = null;
            this.Column3.DefaultCellStyle = domainsBandwidthStyle;
            this.Column3.HeaderText = "Bandwidth (Mb)";
            this.Column3.MinimumWidth = 120;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 120;
            // 
            // ctxDomains
            // 
            this.ctxDomains.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxiInvolvedClients,
            this.ctxiInvolvedIdentities,
            this.toolStripSeparator1,
            this.ctxiDetailedRequestsByDomain});
            this.ctxDomains.Name = "ctxIP";
            this.ctxDomains.Size = new System.Drawing.Size(203, 76);
            this.ctxDomains.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDomains_Opening);
            // 
            // ctxiInvolvedClients
            // 
            this.ctxiInvolvedClients.Image = global::dotTraf.Properties.Resources.computer;
            this.ctxiInvolvedClients.Name = "ctxiInvolvedClients";
            this.ctxiInvolvedClients.Size = new System.Drawing.Size(202, 22);
            this.ctxiInvolvedClients.Text = "&Show involved clients";
            this.ctxiInvolvedClients.Click += new System.EventHandler(this.ctxiInvolvedClients_Click);
            // 
            // ctxiInvolvedIdentities
            // 
            this.ctxiInvolvedIdentities.Image = global::dotTraf.Properties.Resources.user_gray;
            this.ctxiInvolvedIdentities.Name = "ctxiInvolvedIdentities";
            this.ctxiInvolvedIdentities.Size = new System.Drawing.Size(202, 22);
            this.ctxiInvolvedIdentities.Text = "S&how involved identities";
            this.ctxiInvolvedIdentities.Click += new System.EventHandler(this.ctxiInvolvedIdentities_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // ctxiDetailedRequestsByDomain
            // 
            this.ctxiDetailedRequestsByDomain.Image = global::dotTraf.Properties.Resources.zoom;
            this.ctxiDetailedRequestsByDomain.Name = "ctxiDetailedRequestsByDomain";
            this.ctxiDetailedRequestsByDomain.Size = new System.Drawing.Size(202, 22);
            this.ctxiDetailedRequestsByDomain.Text = "Show &detailed requests";
            this.ctxiDetailedRequestsByDomain.Click += new System.EventHandler(this.ctxiDetailedRequestsByDomain_Click);
            // 
            // grpClientAddress
            // 
            this.grpClientAddress.Controls.Add(this.label7);
            this.grpClientAddress.Controls.Add(this.nudIP);
            this.grpClientAddress.Controls.Add(this.panIPChart);
            this.grpClientAddress.Controls.Add(this.dgvIP);
            this.grpClientAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpClientAddress.Location = new System.Drawing.Point(716, 103);
            this.grpClientAddress.Name = "grpClientAddress";
            this.grpClientAddress.Size = new System.Drawing.Size(708, 368);
            this.grpClientAddress.TabIndex = 6;
            this.grpClientAddress.TabStop = false;
            this.grpClientAddress.Text = "CLIENTS IP ADDRESSES";
            this.grpClientAddress.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Top";
            // 
            // nudIP
            // 
            this.nudIP.Location = new System.Drawing.Point(38, 19);
            this.nudIP.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudIP.Name = "nudIP";
            this.nudIP.Size = new System.Drawing.Size(120, 20);
            this.nudIP.TabIndex = 4;
            this.nudIP.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudIP.ValueChanged += new System.EventHandler(this.nudIP_ValueChanged);
            // 
            // panIPChart
            // 
            this.panIPChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panIPChart.Location = new System.Drawing.Point(268, 19);
            this.panIPChart.Name = "panIPChart";
            this.panIPChart.Size = new System.Drawing.Size(434, 343);
            this.panIPChart.TabIndex = 2;
            // 
            // dgvIP
            // 
            this.dgvIP.AllowUserToAddRows = false;
            this.dgvIP.AllowUserToDeleteRows = false;
            this.dgvIP.AllowUserToOrderColumns = true;
            this.dgvIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvIP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column1});
            this.dgvIP.ContextMenuStrip = this.ctxIP;
            this.dgvIP.Location = new System.Drawing.Point(6, 49);
            this.dgvIP.Name = "dgvIP";
            this.dgvIP.ReadOnly = true;
            this.dgvIP.RowHeadersVisible = false;
            this.dgvIP.RowHeadersWidth = 20;
            this.dgvIP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIP.Size = new System.Drawing.Size(256, 313);
            this.dgvIP.TabIndex = 1;
            this.dgvIP.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvIP_DataBindingComplete);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "IPAddress";
            this.dataGridViewTextBoxColumn3.HeaderText = "IP Address";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Requests";
            ipRequestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ipRequestsStyle.Format = "N0";
            ipRequestsStyle.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = ipRequestsStyle;
            this.dataGridViewTextBoxColumn4.HeaderText = "Requests";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Bandwidth";
            ipBandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ipBandwidthStyle.Format = "N4";
            ipBandwidthStyle.NullValue = null;
            this.Column1.DefaultCellStyle = ipBandwidthStyle;
            this.Column1.HeaderText = "Bandwidth (Mb)";
            this.Column1.MinimumWidth = 120;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // ctxIP
            // 
            this.ctxIP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxiIPVisitedDomains,
            this.toolStripSeparator2,
            this.ctxiDayByDayIP});
            this.ctxIP.Name = "ctxIP";
            this.ctxIP.Size = new System.Drawing.Size(190, 54);
            this.ctxIP.Opening += new System.ComponentModel.CancelEventHandler(this.ctxIP_Opening);
            // 
            // ctxiIPVisitedDomains
            // 
            this.ctxiIPVisitedDomains.Image = global::dotTraf.Properties.Resources.page_white_world;
            this.ctxiIPVisitedDomains.Name = "ctxiIPVisitedDomains";
            this.ctxiIPVisitedDomains.Size = new System.Drawing.Size(189, 22);
            this.ctxiIPVisitedDomains.Text = "&Show visited domains";
            this.ctxiIPVisitedDomains.Click += new System.EventHandler(this.ctxiIPVisitedDomains_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(186, 6);
            // 
            // ctxiDayByDayIP
            // 
            this.ctxiDayByDayIP.Image = global::dotTraf.Properties.Resources.calendar;
            this.ctxiDayByDayIP.Name = "ctxiDayByDayIP";
            this.ctxiDayByDayIP.Size = new System.Drawing.Size(189, 22);
            this.ctxiDayByDayIP.Text = "&Day by day";
            this.ctxiDayByDayIP.Click += new System.EventHandler(this.ctxiDayByDayIP_Click);
            // 
            // grpClientUsers
            // 
            this.grpClientUsers.Controls.Add(this.label9);
            this.grpClientUsers.Controls.Add(this.nudIdent);
            this.grpClientUsers.Controls.Add(this.panIdentChart);
            this.grpClientUsers.Controls.Add(this.dgvIdent);
            this.grpClientUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpClientUsers.Location = new System.Drawing.Point(716, 477);
            this.grpClientUsers.Name = "grpClientUsers";
            this.grpClientUsers.Size = new System.Drawing.Size(708, 368);
            this.grpClientUsers.TabIndex = 8;
            this.grpClientUsers.TabStop = false;
            this.grpClientUsers.Text = "USERS";
            this.grpClientUsers.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Top";
            // 
            // nudIdent
            // 
            this.nudIdent.Location = new System.Drawing.Point(38, 25);
            this.nudIdent.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudIdent.Name = "nudIdent";
            this.nudIdent.Size = new System.Drawing.Size(120, 20);
            this.nudIdent.TabIndex = 4;
            this.nudIdent.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudIdent.ValueChanged += new System.EventHandler(this.nudIdent_ValueChanged);
            // 
            // panIdentChart
            // 
            this.panIdentChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panIdentChart.Location = new System.Drawing.Point(268, 19);
            this.panIdentChart.Name = "panIdentChart";
            this.panIdentChart.Size = new System.Drawing.Size(434, 340);
            this.panIdentChart.TabIndex = 2;
            // 
            // dgvIdent
            // 
            this.dgvIdent.AllowUserToAddRows = false;
            this.dgvIdent.AllowUserToDeleteRows = false;
            this.dgvIdent.AllowUserToOrderColumns = true;
            this.dgvIdent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvIdent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIdent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column2});
            this.dgvIdent.ContextMenuStrip = this.ctxIdent;
            this.dgvIdent.Location = new System.Drawing.Point(6, 51);
            this.dgvIdent.Name = "dgvIdent";
            this.dgvIdent.ReadOnly = true;
            this.dgvIdent.RowHeadersVisible = false;
            this.dgvIdent.RowHeadersWidth = 20;
            this.dgvIdent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIdent.Size = new System.Drawing.Size(256, 308);
            this.dgvIdent.TabIndex = 1;
            this.dgvIdent.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvIdent_DataBindingComplete);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Ident";
            this.dataGridViewTextBoxColumn1.HeaderText = "Username";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Requests";
            identRequestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            identRequestsStyle.Format = "N0";
            identRequestsStyle.NullValue = null;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = identRequestsStyle;
            this.dataGridViewTextBoxColumn2.HeaderText = "Requests";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Bandwidth";
            identBandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            identBandwidthStyle.Format = "N4";
            identBandwidthStyle.NullValue = null;
            this.Column2.DefaultCellStyle = identBandwidthStyle;
            this.Column2.HeaderText = "Bandwidth (Mb)";
            this.Column2.MinimumWidth = 120;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // ctxIdent
            // 
            this.ctxIdent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxiIdentDomains,
            this.toolStripSeparator3,
            this.ctxiDayByDayIdent});
            this.ctxIdent.Name = "ctxIP";
            this.ctxIdent.Size = new System.Drawing.Size(190, 76);
            this.ctxIdent.Opening += new System.ComponentModel.CancelEventHandler(this.ctxIdent_Opening);
            // 
            // ctxiIdentDomains
            // 
            this.ctxiIdentDomains.Image = global::dotTraf.Properties.Resources.page_white_world;
            this.ctxiIdentDomains.Name = "ctxiIdentDomains";
            this.ctxiIdentDomains.Size = new System.Drawing.Size(189, 22);
            this.ctxiIdentDomains.Text = "&Show visited domains";
            this.ctxiIdentDomains.Click += new System.EventHandler(this.ctxiIdentDomains_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(186, 6);
            // 
            // ctxiDayByDayIdent
            // 
            this.ctxiDayByDayIdent.Image = global::dotTraf.Properties.Resources.calendar;
            this.ctxiDayByDayIdent.Name = "ctxiDayByDayIdent";
            this.ctxiDayByDayIdent.Size = new System.Drawing.Size(189, 22);
            this.ctxiDayByDayIdent.Text = "&Day by day";
            this.ctxiDayByDayIdent.Click += new System.EventHandler(this.ctxiDayByDayIdent_Click);
            // 
            // grpMIME
            // 
            this.grpMIME.Controls.Add(this.label8);
            this.grpMIME.Controls.Add(this.nudMIME);
            this.grpMIME.Controls.Add(this.panMIMEChart);
            this.grpMIME.Controls.Add(this.dgvMIME);
            this.grpMIME.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMIME.Location = new System.Drawing.Point(3, 477);
            this.grpMIME.Name = "grpMIME";
            this.grpMIME.Size = new System.Drawing.Size(707, 368);
            this.grpMIME.TabIndex = 7;
            this.grpMIME.TabStop = false;
            this.grpMIME.Text = "MIME TYPES";
            this.grpMIME.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Top";
            // 
            // nudMIME
            // 
            this.nudMIME.Location = new System.Drawing.Point(39, 25);
            this.nudMIME.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudMIME.Name = "nudMIME";
            this.nudMIME.Size = new System.Drawing.Size(120, 20);
            this.nudMIME.TabIndex = 4;
            this.nudMIME.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudMIME.ValueChanged += new System.EventHandler(this.nudMIME_ValueChanged);
            // 
            // panMIMEChart
            // 
            this.panMIMEChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panMIMEChart.Location = new System.Drawing.Point(271, 19);
            this.panMIMEChart.Name = "panMIMEChart";
            this.panMIMEChart.Size = new System.Drawing.Size(430, 340);
            this.panMIMEChart.TabIndex = 2;
            // 
            // dgvMIME
            // 
            this.dgvMIME.AllowUserToAddRows = false;
            this.dgvMIME.AllowUserToDeleteRows = false;
            this.dgvMIME.AllowUserToOrderColumns = true;
            this.dgvMIME.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvMIME.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMIME.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.Column4});
            this.dgvMIME.Location = new System.Drawing.Point(6, 51);
            this.dgvMIME.Name = "dgvMIME";
            this.dgvMIME.ReadOnly = true;
            this.dgvMIME.RowHeadersVisible = false;
            this.dgvMIME.RowHeadersWidth = 20;
            this.dgvMIME.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMIME.Size = new System.Drawing.Size(259, 308);
            this.dgvMIME.TabIndex = 1;
            this.dgvMIME.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvMIME_DataBindingComplete);
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "MIMEType";
            this.dataGridViewTextBoxColumn5.HeaderText = "MIME Type";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 150;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Requests";
            mimeRequestsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            mimeRequestsStyle.Format = "N0";
            mimeRequestsStyle.NullValue = null;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = mimeRequestsStyle;
            this.dataGridViewTextBoxColumn6.HeaderText = "Requests";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 60;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Bandwidth";
            mimeBandwidthStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            mimeBandwidthStyle.Format = "N4";
            mimeBandwidthStyle.NullValue = null;
            this.Column4.DefaultCellStyle = mimeBandwidthStyle;
            this.Column4.HeaderText = "Bandwidth (Mb)";
            this.Column4.MinimumWidth = 120;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 120;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.grpTopDomains, 0, 1);
            this.tlpMain.Controls.Add(this.grpMIME, 0, 2);
            this.tlpMain.Controls.Add(this.grpClientUsers, 1, 2);
            this.tlpMain.Controls.Add(this.grpClientAddress, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(1427, 848);
            this.tlpMain.TabIndex = 9;
            // 
            // cmdOpenArchive
            // 
            this.cmdOpenArchive.Location = new System.Drawing.Point(128, 12);
            this.cmdOpenArchive.Name = "cmdOpenArchive";
            this.cmdOpenArchive.Size = new System.Drawing.Size(110, 34);
            this.cmdOpenArchive.TabIndex = 1;
            this.cmdOpenArchive.Text = "Open archive";
            this.cmdOpenArchive.UseVisualStyleBackColor = true;
            this.cmdOpenArchive.Click += new System.EventHandler(this.cmdOpenArchive_Click);
            // 
            // cmdCredits
            // 
            this.cmdCredits.Location = new System.Drawing.Point(244, 12);
            this.cmdCredits.Name = "cmdCredits";
            this.cmdCredits.Size = new System.Drawing.Size(110, 34);
            this.cmdCredits.TabIndex = 10;
            this.cmdCredits.Text = "About .Traf";
            this.cmdCredits.UseVisualStyleBackColor = true;
            this.cmdCredits.Click += new System.EventHandler(this.cmdCredits_Click);
            // 
            // cmdCompact
            // 
            this.cmdCompact.Location = new System.Drawing.Point(244, 52);
            this.cmdCompact.Name = "cmdCompact";
            this.cmdCompact.Size = new System.Drawing.Size(110, 34);
            this.cmdCompact.TabIndex = 11;
            this.cmdCompact.Text = "Compact archive";
            this.cmdCompact.UseVisualStyleBackColor = true;
            this.cmdCompact.Visible = false;
            this.cmdCompact.Click += new System.EventHandler(this.cmdCompact_Click);
            // 
            // lnkVersion
            // 
            this.lnkVersion.ActiveLinkColor = System.Drawing.Color.Lime;
            this.lnkVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkVersion.BackColor = System.Drawing.Color.Transparent;
            this.lnkVersion.LinkColor = System.Drawing.Color.Green;
            this.lnkVersion.Location = new System.Drawing.Point(1257, 22);
            this.lnkVersion.Name = "lnkVersion";
            this.lnkVersion.Size = new System.Drawing.Size(158, 15);
            this.lnkVersion.TabIndex = 12;
            this.lnkVersion.TabStop = true;
            this.lnkVersion.Text = "version";
            this.lnkVersion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lnkVersion.VisitedLinkColor = System.Drawing.Color.Green;
            this.lnkVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkVersion_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1427, 848);
            this.Controls.Add(this.lnkVersion);
            this.Controls.Add(this.cmdCompact);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdOpenArchive);
            this.Controls.Add(this.cmdCredits);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.grpConnectionInfo);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ".Traf";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.grpConnectionInfo.ResumeLayout(false);
            this.grpConnectionInfo.PerformLayout();
            this.grpTopDomains.ResumeLayout(false);
            this.grpTopDomains.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopDomains)).EndInit();
            this.ctxDomains.ResumeLayout(false);
            this.grpClientAddress.ResumeLayout(false);
            this.grpClientAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIP)).EndInit();
            this.ctxIP.ResumeLayout(false);
            this.grpClientUsers.ResumeLayout(false);
            this.grpClientUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIdent)).EndInit();
            this.ctxIdent.ResumeLayout(false);
            this.grpMIME.ResumeLayout(false);
            this.grpMIME.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMIME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMIME)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.OpenFileDialog dlgfOpen;
        private System.Windows.Forms.GroupBox grpConnectionInfo;
        private System.Windows.Forms.Label lblArchiveSize;
        private System.Windows.Forms.Label lblConnectedTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecordsCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblSince;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grpTopDomains;
        private System.Windows.Forms.GroupBox grpClientAddress;
        private System.Windows.Forms.GroupBox grpClientUsers;
        private System.Windows.Forms.GroupBox grpMIME;
        private System.Windows.Forms.DataGridView dgvTopDomains;
        private System.Windows.Forms.DataGridView dgvIP;
        private System.Windows.Forms.DataGridView dgvIdent;
        private System.Windows.Forms.DataGridView dgvMIME;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel panDomainsChart;
        private System.Windows.Forms.Panel panIPChart;
        private System.Windows.Forms.Panel panIdentChart;
        private System.Windows.Forms.Panel panMIMEChart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudDomains;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudIP;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudIdent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudMIME;
        private System.Windows.Forms.ContextMenuStrip ctxIP;
        private System.Windows.Forms.ToolStripMenuItem ctxiIPVisitedDomains;
        private System.Windows.Forms.ContextMenuStrip ctxIdent;
        private System.Windows.Forms.ToolStripMenuItem ctxiIdentDomains;
        private System.Windows.Forms.ContextMenuStrip ctxDomains;
        private System.Windows.Forms.ToolStripMenuItem ctxiInvolvedClients;
        private System.Windows.Forms.ToolStripMenuItem ctxiInvolvedIdentities;
        private System.Windows.Forms.Label lblDBVersion;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button cmdOpenArchive;
        private System.Windows.Forms.Button cmdCredits;
        private System.Windows.Forms.Button cmdCompact;
        private System.Windows.Forms.LinkLabel lnkVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcDomainUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcRequests;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ctxiDetailedRequestsByDomain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ctxiDayByDayIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ctxiDayByDayIdent;
    }
}
