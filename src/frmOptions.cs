/*
 * Edits the program's settings in a dialog and keeps an editable address-to-name table in the
 * database in step with them. The constructor loads the saved Options. The Load handler copies
 * them into the controls and fills the grid through an adapter built on the given connection. Save
 * builds a new Options from the controls, serializes it, and pushes grid edits back through that
 * same adapter. Import appends rows read from a text file and writes them at once. Load must run
 * before Save or Import, since it creates the adapter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace dotTraf
{
	public class frmOptions : Form
	{
		#region Construction
		// Required designer variable.
		private IContainer components = null;
		private Button cmdSave;
		private Button cmdCancel;
		private Label label1;
		private TextBox txtMbCost;
		private CheckBox chkExclude;
		private ListBox lstExcludeItems;
		private TextBox txtNewClient;
		private Button cmdAdd;
		private Button cmdRemove;
		private TabControl tabOptions;
		private TabPage tabpExclusions;
		private TabPage tabpMisc;
		private TabPage tabpResolve;
		private Button cmdImportFromFile;
		private DataGridView dgrResolveTable;
		private OpenFileDialog dlgImportResolve;
		private GroupBox grpProxy;
		private TextBox txtProxyUser;
		private TextBox txtProxyPort;
		private TextBox txtProxyServer;
		private Label label5;
		private Label label4;
		private Label label3;
		private Label label2;
		private RadioButton optProxy;
		private RadioButton optNoProxy;
		private TextBox txtProxyPassword;
		private DataGridViewTextBoxColumn resip;
		private DataGridViewTextBoxColumn resname;
		/// <summary>
		/// Created in Load and shared by Save and Import, so grid rows return through the adapter
		/// that filled them.
		/// </summary>
		private SqlCeDataAdapter m_adp;
		private SqlCeConnection m_connection;
		private Options m_Options = new Options();
		/// <summary>
		/// A new CultureInfo is built so its NumberFormat can be changed; the constructor sets the
		/// decimal digits on it.
		/// </summary>
		private NumberFormatInfo m_currencyFormat = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;

		public frmOptions(SqlCeConnection Connection)
		{
			InitializeComponent();
			// Used both to show and to parse the cost, so a cost of 0.125 keeps all three decimals
			// on the round trip.
			m_currencyFormat.CurrencyDecimalDigits = 3;

			// The saved settings are read here, before Load copies them into the controls.
			m_Options = m_Options.DeSerialize();
			m_connection = Connection;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMbCost = new System.Windows.Forms.TextBox();
			this.chkExclude = new System.Windows.Forms.CheckBox();
			this.lstExcludeItems = new System.Windows.Forms.ListBox();
			this.txtNewClient = new System.Windows.Forms.TextBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.tabOptions = new System.Windows.Forms.TabControl();
			this.tabpExclusions = new System.Windows.Forms.TabPage();
			this.tabpMisc = new System.Windows.Forms.TabPage();
			this.grpProxy = new System.Windows.Forms.GroupBox();
			this.txtProxyPassword = new System.Windows.Forms.TextBox();
			this.txtProxyUser = new System.Windows.Forms.TextBox();
			this.txtProxyPort = new System.Windows.Forms.TextBox();
			this.txtProxyServer = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.optProxy = new System.Windows.Forms.RadioButton();
			this.optNoProxy = new System.Windows.Forms.RadioButton();
			this.tabpResolve = new System.Windows.Forms.TabPage();
			this.cmdImportFromFile = new System.Windows.Forms.Button();
			this.dgrResolveTable = new System.Windows.Forms.DataGridView();
			this.dlgImportResolve = new System.Windows.Forms.OpenFileDialog();
			this.resip = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.resname = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabOptions.SuspendLayout();
			this.tabpExclusions.SuspendLayout();
			this.tabpMisc.SuspendLayout();
			this.grpProxy.SuspendLayout();
			this.tabpResolve.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgrResolveTable)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdSave
			// 
			this.cmdSave.AccessibleDescription = null;
			this.cmdSave.AccessibleName = null;
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.BackgroundImage = null;
			this.cmdSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdSave.Font = null;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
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
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// txtMbCost
			// 
			this.txtMbCost.AccessibleDescription = null;
			this.txtMbCost.AccessibleName = null;
			resources.ApplyResources(this.txtMbCost, "txtMbCost");
			this.txtMbCost.BackgroundImage = null;
			this.txtMbCost.Font = null;
			this.txtMbCost.Name = "txtMbCost";
			this.txtMbCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumberAndPunctuation_KeyPress);
			// 
			// chkExclude
			// 
			this.chkExclude.AccessibleDescription = null;
			this.chkExclude.AccessibleName = null;
			resources.ApplyResources(this.chkExclude, "chkExclude");
			this.chkExclude.BackgroundImage = null;
			this.chkExclude.Font = null;
			this.chkExclude.Name = "chkExclude";
			this.chkExclude.UseVisualStyleBackColor = true;
			// 
			// lstExcludeItems
			// 
			this.lstExcludeItems.AccessibleDescription = null;
			this.lstExcludeItems.AccessibleName = null;
			resources.ApplyResources(this.lstExcludeItems, "lstExcludeItems");
			this.lstExcludeItems.BackgroundImage = null;
			this.lstExcludeItems.Font = null;
			this.lstExcludeItems.FormattingEnabled = true;
			this.lstExcludeItems.Name = "lstExcludeItems";
			// 
			// txtNewClient
			// 
			this.txtNewClient.AccessibleDescription = null;
			this.txtNewClient.AccessibleName = null;
			resources.ApplyResources(this.txtNewClient, "txtNewClient");
			this.txtNewClient.BackgroundImage = null;
			this.txtNewClient.Font = null;
			this.txtNewClient.Name = "txtNewClient";
			this.txtNewClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumberAndPunctuation_KeyPress);
			// 
			// cmdAdd
			// 
			this.cmdAdd.AccessibleDescription = null;
			this.cmdAdd.AccessibleName = null;
			resources.ApplyResources(this.cmdAdd, "cmdAdd");
			this.cmdAdd.BackgroundImage = null;
			this.cmdAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdAdd.Font = null;
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.AccessibleDescription = null;
			this.cmdRemove.AccessibleName = null;
			resources.ApplyResources(this.cmdRemove, "cmdRemove");
			this.cmdRemove.BackgroundImage = null;
			this.cmdRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdRemove.Font = null;
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.UseVisualStyleBackColor = true;
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// tabOptions
			// 
			this.tabOptions.AccessibleDescription = null;
			this.tabOptions.AccessibleName = null;
			resources.ApplyResources(this.tabOptions, "tabOptions");
			this.tabOptions.BackgroundImage = null;
			this.tabOptions.Controls.Add(this.tabpExclusions);
			this.tabOptions.Controls.Add(this.tabpMisc);
			this.tabOptions.Controls.Add(this.tabpResolve);
			this.tabOptions.Font = null;
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			// 
			// tabpExclusions
			// 
			this.tabpExclusions.AccessibleDescription = null;
			this.tabpExclusions.AccessibleName = null;
			resources.ApplyResources(this.tabpExclusions, "tabpExclusions");
			this.tabpExclusions.BackgroundImage = null;
			this.tabpExclusions.Controls.Add(this.chkExclude);
			this.tabpExclusions.Controls.Add(this.cmdAdd);
			this.tabpExclusions.Controls.Add(this.cmdRemove);
			this.tabpExclusions.Controls.Add(this.txtNewClient);
			this.tabpExclusions.Controls.Add(this.lstExcludeItems);
			this.tabpExclusions.Font = null;
			this.tabpExclusions.Name = "tabpExclusions";
			this.tabpExclusions.UseVisualStyleBackColor = true;
			// 
			// tabpMisc
			// 
			this.tabpMisc.AccessibleDescription = null;
			this.tabpMisc.AccessibleName = null;
			resources.ApplyResources(this.tabpMisc, "tabpMisc");
			this.tabpMisc.BackgroundImage = null;
			this.tabpMisc.Controls.Add(this.grpProxy);
			this.tabpMisc.Controls.Add(this.txtMbCost);
			this.tabpMisc.Controls.Add(this.label1);
			this.tabpMisc.Font = null;
			this.tabpMisc.Name = "tabpMisc";
			this.tabpMisc.UseVisualStyleBackColor = true;
			// 
			// grpProxy
			// 
			this.grpProxy.AccessibleDescription = null;
			this.grpProxy.AccessibleName = null;
			resources.ApplyResources(this.grpProxy, "grpProxy");
			this.grpProxy.BackgroundImage = null;
			this.grpProxy.Controls.Add(this.txtProxyPassword);
			this.grpProxy.Controls.Add(this.txtProxyUser);
			this.grpProxy.Controls.Add(this.txtProxyPort);
			this.grpProxy.Controls.Add(this.txtProxyServer);
			this.grpProxy.Controls.Add(this.label5);
			this.grpProxy.Controls.Add(this.label4);
			this.grpProxy.Controls.Add(this.label3);
			this.grpProxy.Controls.Add(this.label2);
			this.grpProxy.Controls.Add(this.optProxy);
			this.grpProxy.Controls.Add(this.optNoProxy);
			this.grpProxy.Font = null;
			this.grpProxy.Name = "grpProxy";
			this.grpProxy.TabStop = false;
			// 
			// txtProxyPassword
			// 
			this.txtProxyPassword.AccessibleDescription = null;
			this.txtProxyPassword.AccessibleName = null;
			resources.ApplyResources(this.txtProxyPassword, "txtProxyPassword");
			this.txtProxyPassword.BackgroundImage = null;
			this.txtProxyPassword.Font = null;
			this.txtProxyPassword.Name = "txtProxyPassword";
			// 
			// txtProxyUser
			// 
			this.txtProxyUser.AccessibleDescription = null;
			this.txtProxyUser.AccessibleName = null;
			resources.ApplyResources(this.txtProxyUser, "txtProxyUser");
			this.txtProxyUser.BackgroundImage = null;
			this.txtProxyUser.Font = null;
			this.txtProxyUser.Name = "txtProxyUser";
			// 
			// txtProxyPort
			// 
			this.txtProxyPort.AccessibleDescription = null;
			this.txtProxyPort.AccessibleName = null;
			resources.ApplyResources(this.txtProxyPort, "txtProxyPort");
			this.txtProxyPort.BackgroundImage = null;
			this.txtProxyPort.Font = null;
			this.txtProxyPort.Name = "txtProxyPort";
			this.txtProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProxyPort_KeyPress);
			// 
			// txtProxyServer
			// 
			this.txtProxyServer.AccessibleDescription = null;
			this.txtProxyServer.AccessibleName = null;
			resources.ApplyResources(this.txtProxyServer, "txtProxyServer");
			this.txtProxyServer.BackgroundImage = null;
			this.txtProxyServer.Font = null;
			this.txtProxyServer.Name = "txtProxyServer";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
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
			// optProxy
			// 
			this.optProxy.AccessibleDescription = null;
			this.optProxy.AccessibleName = null;
			resources.ApplyResources(this.optProxy, "optProxy");
			this.optProxy.BackgroundImage = null;
			this.optProxy.Font = null;
			this.optProxy.Name = "optProxy";
			this.optProxy.TabStop = true;
			this.optProxy.UseVisualStyleBackColor = true;
			// 
			// optNoProxy
			// 
			this.optNoProxy.AccessibleDescription = null;
			this.optNoProxy.AccessibleName = null;
			resources.ApplyResources(this.optNoProxy, "optNoProxy");
			this.optNoProxy.BackgroundImage = null;
			this.optNoProxy.Font = null;
			this.optNoProxy.Name = "optNoProxy";
			this.optNoProxy.TabStop = true;
			this.optNoProxy.UseVisualStyleBackColor = true;
			this.optNoProxy.CheckedChanged += new System.EventHandler(this.optNoProxy_CheckedChanged);
			// 
			// tabpResolve
			// 
			this.tabpResolve.AccessibleDescription = null;
			this.tabpResolve.AccessibleName = null;
			resources.ApplyResources(this.tabpResolve, "tabpResolve");
			this.tabpResolve.BackgroundImage = null;
			this.tabpResolve.Controls.Add(this.cmdImportFromFile);
			this.tabpResolve.Controls.Add(this.dgrResolveTable);
			this.tabpResolve.Font = null;
			this.tabpResolve.Name = "tabpResolve";
			this.tabpResolve.UseVisualStyleBackColor = true;
			// 
			// cmdImportFromFile
			// 
			this.cmdImportFromFile.AccessibleDescription = null;
			this.cmdImportFromFile.AccessibleName = null;
			resources.ApplyResources(this.cmdImportFromFile, "cmdImportFromFile");
			this.cmdImportFromFile.BackgroundImage = null;
			this.cmdImportFromFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdImportFromFile.Font = null;
			this.cmdImportFromFile.Name = "cmdImportFromFile";
			this.cmdImportFromFile.UseVisualStyleBackColor = true;
			this.cmdImportFromFile.Click += new System.EventHandler(this.cmdImportFromFile_Click);
			// 
			// dgrResolveTable
			// 
			this.dgrResolveTable.AccessibleDescription = null;
			this.dgrResolveTable.AccessibleName = null;
			this.dgrResolveTable.AllowUserToOrderColumns = true;
			resources.ApplyResources(this.dgrResolveTable, "dgrResolveTable");
			this.dgrResolveTable.BackgroundImage = null;
			this.dgrResolveTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgrResolveTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resip,
            this.resname});
			this.dgrResolveTable.Font = null;
			this.dgrResolveTable.Name = "dgrResolveTable";
			this.dgrResolveTable.RowHeadersVisible = false;
			this.dgrResolveTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			// 
			// dlgImportResolve
			// 
			resources.ApplyResources(this.dlgImportResolve, "dlgImportResolve");
			this.dlgImportResolve.RestoreDirectory = true;
			// 
			// resip
			// 
			this.resip.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.resip.DataPropertyName = "resip";
			this.resip.FillWeight = 120F;
			resources.ApplyResources(this.resip, "resip");
			this.resip.Name = "resip";
			// 
			// resname
			// 
			this.resname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.resname.DataPropertyName = "resname";
			this.resname.FillWeight = 200F;
			resources.ApplyResources(this.resname, "resname");
			this.resname.Name = "resname";
			// 
			// frmOptions
			// 
			this.AcceptButton = this.cmdSave;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.tabOptions);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdCancel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.Load += new System.EventHandler(this.frmOptions_Load);
			this.tabOptions.ResumeLayout(false);
			this.tabpExclusions.ResumeLayout(false);
			this.tabpExclusions.PerformLayout();
			this.tabpMisc.ResumeLayout(false);
			this.tabpMisc.PerformLayout();
			this.grpProxy.ResumeLayout(false);
			this.grpProxy.PerformLayout();
			this.tabpResolve.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgrResolveTable)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmOptions_Load(object sender, EventArgs e)
		{
			this.Text = Program.APP_TITLE;

			chkExclude.Checked = m_Options.ExcludeListed;
			if (m_Options.ImportExclusions != null)
			{
				foreach (string host in m_Options.ImportExclusions)
				{
					lstExcludeItems.Items.Add(host);
				}
			}

			txtMbCost.Text = m_Options.MegaByteCost.ToString("C", m_currencyFormat);

			optNoProxy.Checked = !m_Options.UseProxy;
			optProxy.Checked = m_Options.UseProxy;
			// Setting the radio buttons raises no event when a value is already what it is set to,
			// so the enabled state is applied directly here.
			_ProxyEnabler();
			txtProxyServer.Text = m_Options.ProxyServer;
			// Undoes the unchecked store in Save: a stored -25536 is shown as 40000, while 8080
			// stays 8080.
			txtProxyPort.Text = ((ushort)m_Options.ProxyPort).ToString();
			txtProxyUser.Text = m_Options.ProxyUser;
			txtProxyPassword.Text = m_Options.ProxyPassword;

			Names resolveNames = new Names(m_connection);

			DataSet ds = new DataSet();
			m_adp = resolveNames.GetAdapter();
			m_adp.Fill(ds);

			// The grid's columns bind by DataPropertyName to the filled table's resip and resname
			// columns.
			dgrResolveTable.DataSource = ds.Tables[0];
		}

		private void _ProxyEnabler()
		{
			txtProxyServer.Enabled = optProxy.Checked;
			txtProxyPort.Enabled = optProxy.Checked;
			txtProxyUser.Enabled = optProxy.Checked;
			txtProxyPassword.Enabled = optProxy.Checked;
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			// Every value is taken from the controls, so nothing from the loaded object is carried
			// over.
			m_Options = new Options();

			m_Options.ExcludeListed = chkExclude.Checked;
			// Reads the currency format written by Load, whatever the symbol and its place;
			// "$0.125" gives 0.125. A cleared box gives no cost.
			m_Options.MegaByteCost = txtMbCost.Text.Trim().Length == 0 ? 0 : decimal.Parse(txtMbCost.Text.Trim(), NumberStyles.Currency, m_currencyFormat);

			m_Options.UseProxy = optProxy.Checked;
			m_Options.ProxyServer = txtProxyServer.Text.Trim();
			// An empty box means no port. The port is kept in a short: one above 32767 keeps its
			// bits, and is read back unsigned.
			m_Options.ProxyPort = txtProxyPort.Text.Length == 0 ? (short)0 : unchecked((short)ushort.Parse(txtProxyPort.Text));
			m_Options.ProxyUser = txtProxyUser.Text.Trim();
			m_Options.ProxyPassword = txtProxyPassword.Text.Trim();

			foreach (string host in lstExcludeItems.Items)
			{
				m_Options.ImportExclusions.Add(host);
			}

			m_Options.Serialize();

			// Commits a cell still being edited into the DataTable; without this, Update would not
			// send that edit.
			BindingContext[dgrResolveTable.DataSource].EndCurrentEdit();
			m_adp.Update(dgrResolveTable.DataSource as DataTable);

			this.Close();
		}

		private void OnlyNumberAndPunctuation_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && !char.IsPunctuation(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			// The trimmed text is compared exactly, so the same entry is never listed twice.
			if (lstExcludeItems.Items.IndexOf(txtNewClient.Text.Trim()) == -1)
			{
				lstExcludeItems.Items.Add(txtNewClient.Text.Trim());
			}
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			if (lstExcludeItems.SelectedItem != null)
			{
				lstExcludeItems.Items.Remove(lstExcludeItems.SelectedItem);
			}
		}

		private void cmdImportFromFile_Click(object sender, EventArgs e)
		{
			// Nothing happens unless the dialog is accepted and the chosen file exists.
			if (DialogResult.OK == dlgImportResolve.ShowDialog(this) && File.Exists(dlgImportResolve.FileName))
			{
				this.Cursor = Cursors.WaitCursor;

				FileStream fs = new FileStream(dlgImportResolve.FileName, FileMode.Open, FileAccess.Read);
				TextReader reader = new StreamReader(fs);
				try
				{
					string line = reader.ReadLine();
					char[] separator = { ' ' };
					while (line != null)
					{
						// get the first columns from the split
						string[] cols = line.Split(separator);

						// Only the second space-separated column is kept; a line with one column,
						// or whose first column is too short to drop its first and last
						// characters, is passed over.
						if (cols.Length > 1 && cols[0].Length > 1)
						{
							DataRow dr = ((DataTable)dgrResolveTable.DataSource).NewRow();
							dr[0] = cols[0].Substring(1, cols[0].Length - 2);
							dr[1] = cols[1];
							((DataTable)dgrResolveTable.DataSource).Rows.Add(dr);
						}

						line = reader.ReadLine();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					reader.Close();
					fs.Close();

					// This runs in finally, so rows added before a read error are still written to
					// the database.
					BindingContext[dgrResolveTable.DataSource].EndCurrentEdit();
					m_adp.Update(dgrResolveTable.DataSource as DataTable);

					this.Cursor = Cursors.Default;
				}
			}
		}

		private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) )
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// The two radio buttons switch together, so this one handler sees every proxy choice
		/// change.
		/// </summary>
		private void optNoProxy_CheckedChanged(object sender, EventArgs e)
		{
			_ProxyEnabler();
		}
	}
}
