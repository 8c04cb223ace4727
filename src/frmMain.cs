/*
 * Main window that opens or creates an archive file, shows its summary, and fills four grids with
 * top-N statistics, each mirrored by a pie chart. Assigning ActualArchive raises
 * ActualArchiveChanged, and its handler replaces the ArchiveManager; when the new manager has a
 * connection, the handler refreshes the archive info and then the statistics. Assigning a grid's
 * DataSource makes WinForms raise that grid's DataBindingComplete, whose handler rebuilds the pie
 * in the matching panel, and the refresh method then hooks hover and leave handlers on that new
 * chart. The up-down controls re-run one grid's refresh. The context menus open detail dialogs for
 * the selected row and hand them the same ArchiveManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace dotTraf
{
    public partial class frmMain : Form
    {
        #region "Attributes"

        /// <summary>
        /// Path of the archive chosen by the user; it is written only through the ActualArchive
        /// setter.
        /// </summary>
        private string m_actualArchive;
        /// <summary>
        /// Stays null until the first existing file is chosen; every statistics query, the import
        /// and the detail dialogs go through it.
        /// </summary>
        private ArchiveManager m_archiveManager;

        private delegate void ActualArchiveChangedDelegate();
        /// <summary>
        /// Raised directly by the ActualArchive setter without a null check, so the constructor's
        /// subscription must exist before the property is first set.
        /// </summary>
        private event ActualArchiveChangedDelegate ActualArchiveChanged;

        /// <summary>
        /// Size of a chart panel, saved when the chart is hovered and restored when the mouse
        /// leaves.
        /// </summary>
        private Size m_panSize = new Size();
        #endregion

        #region "Public properties"

        public string ActualArchive
        {
            get { return m_actualArchive; }
            // Stores the path and always raises the event, even for an unchanged value, so
            // assigning the same path closes and reopens it.
            set { 
                m_actualArchive = value;
                ActualArchiveChanged();
            }
        }

        #endregion

        public frmMain()
        {
            InitializeComponent();
            // Subscribing here, right after the designer setup, is what lets the setter call the
            // event safely.
            this.ActualArchiveChanged += new ActualArchiveChangedDelegate(frmMain_ActualArchiveChanged);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            this.Text = Program.APP_NAME;
            lnkVersion.Text = Program.GetVersionString();
        }

        /// <summary>
        /// Closes the archive connection if any archive was opened during the session.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_archiveManager != null)
            {
                m_archiveManager.Close();
            }
        }

        private void frmMain_ActualArchiveChanged()
        {
            // A path that does not exist changes nothing except the stored string, and no message
            // is shown.
            if (File.Exists(m_actualArchive))
            {
                // The archive open until now is closed before the next one takes its place.
                if (m_archiveManager != null) m_archiveManager.Close();
                m_archiveManager = new ArchiveManager(m_actualArchive);
                // A null connection is the only sign of an unreadable or wrong-version file; the
                // archive controls are hidden again and an error is shown.
                if (m_archiveManager.SQLConnection != null)
                {
                    _RefreshArchiveInfo();
                }
                else
                {
                    cmdImport.Visible = false;
                    cmdCompact.Visible = false;
                    grpConnectionInfo.Visible = false;

                    MessageBox.Show("Error reading archive!\n" +
                        "Selected archive is not valid or isn't correct version.", Program.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Called after an archive is opened, after an import other than Cancel, and after
        /// compaction, so the size, count and date range shown stay current.
        /// </summary>
        private void _RefreshArchiveInfo()
        {
            cmdImport.Visible = true;
            cmdCompact.Visible = true;
            grpConnectionInfo.Visible = true;

            lblConnectedTo.Text = m_actualArchive;
            FileInfo fileInfo = new FileInfo(m_actualArchive);
            // Format "n" adds group separators and two decimals; for example, 1048576 bytes shows
            // as "1,048,576.00" in an English culture.
            lblArchiveSize.Text = fileInfo.Length.ToString("n");

            ArchiveInfo info = m_archiveManager.GetArchiveInfo();
            lblRecordsCount.Text = info.RecordsCount.ToString("n");
            lblSince.Text = info.FirstDatetime.ToString(CultureInfo.CurrentCulture);
            lblTo.Text = info.LastDatetime.ToString(CultureInfo.CurrentCulture);
            lblDBVersion.Text = info.DBVersion;

            _RefreshStats();
        }

        /// <summary>
        /// The four groups become visible before they are filled, and the refreshes run in this
        /// order under a wait cursor.
        /// </summary>
        private void _RefreshStats()
        {
            this.Cursor = Cursors.WaitCursor;
            grpTopDomains.Visible = true;
            grpClientAddress.Visible = true;
            grpClientUsers.Visible = true;
            grpMIME.Visible = true;

            _RefreshTopDomains();
            _RefreshIP();
            _RefreshMIME();
            _RefreshIdent();

            this.Cursor = Cursors.Default;
        }

        private void _RefreshTopDomains()
        {
            // Clearing the source first and turning off column generation keeps the designer's
            // three columns, which bind by DataPropertyName.
            dgvTopDomains.DataSource = null;
            dgvTopDomains.AutoGenerateColumns = false;

            // The up-down value, 30 by default and at most 999999999, is passed as the number of
            // rows to fetch.
            dgvTopDomains.DataSource = m_archiveManager.GetTopDomains((long)nudDomains.Value);

            // Controls[0] is the chart that dgvTopDomains_DataBindingComplete has just put in the
            // panel during the assignment above.
            panDomainsChart.Controls[0].MouseHover += Chart_MouseHover;
            panDomainsChart.Controls[0].MouseLeave += Chart_MouseLeave;
        }

        private void _RefreshIP()
        {
            dgvIP.DataSource = null;
            dgvIP.AutoGenerateColumns = false;

            dgvIP.DataSource = m_archiveManager.GetTopIPAddress((long)nudIP.Value);

            panIPChart.Controls[0].MouseHover += Chart_MouseHover;
            panIPChart.Controls[0].MouseLeave += Chart_MouseLeave;
        }

        private void _RefreshMIME()
        {
            dgvMIME.DataSource = null;
            dgvMIME.AutoGenerateColumns = false;

            dgvMIME.DataSource = m_archiveManager.GetTopMIMEType((long)nudMIME.Value);

            panMIMEChart.Controls[0].MouseHover += Chart_MouseHover;
            panMIMEChart.Controls[0].MouseLeave += Chart_MouseLeave;
        }

        private void _RefreshIdent()
        {
            dgvIdent.DataSource = null;
            dgvIdent.AutoGenerateColumns = false;

            dgvIdent.DataSource = m_archiveManager.GetTopIdent((long)nudIdent.Value);

            panIdentChart.Controls[0].MouseHover += Chart_MouseHover;
            panIdentChart.Controls[0].MouseLeave += Chart_MouseLeave;
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            // The import dialog receives the open connection directly, so it writes into the
            // current archive.
            frmAccessImport dlg = new frmAccessImport(m_archiveManager.SQLConnection);
            if (dlg.ShowDialog(this) != DialogResult.Cancel)
            {
                _RefreshArchiveInfo();
            }
        }

        private void cmdOpenArchive_Click(object sender, EventArgs e)
        {
            // The dialog is shared with New, which changes these two.
            dlgfOpen.CheckFileExists = true;
            dlgfOpen.Title = "Select the archive to open";
            if (dlgfOpen.ShowDialog(this) == DialogResult.OK)
            {
                ActualArchive = dlgfOpen.FileName;
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Turning off CheckFileExists lets the user name a file that does not exist yet.
            dlgfOpen.CheckFileExists = false;
            dlgfOpen.Title = "Select a path and specify a name for the new archive";
            if (dlgfOpen.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create overwrites an existing file at the chosen path with the
                    // template database embedded in the assembly.
                    FileStream fs = new FileStream(dlgfOpen.FileName, FileMode.Create);
                    Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream("dotTraf.dt.sdf");
   
                    // The whole resource is read into a buffer sized by the stream length, then
                    // written to the new file.
                    byte[] archiveBytes = new byte[st.Length];
                    st.Read(archiveBytes,0,archiveBytes.Length);
                    st.Close();

                    fs.Write(archiveBytes, 0, archiveBytes.Length);
                    fs.Flush();
                    fs.Close();

                    // The archive is switched only after the copy succeeds; any exception above
                    // skips this line and is shown in a message box.
                    ActualArchive = dlgfOpen.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Program.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void cmdCredits_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog(this);
        }

        private void cmdCompact_Click(object sender, EventArgs e)
        {
            FileInfo info = new FileInfo(m_actualArchive);
            long sizeBefore = info.Length;
            this.Cursor = Cursors.WaitCursor;
            // Both sizes shown to the user are raw byte counts taken from the file before and
            // after this call.
            m_archiveManager.CompactArchive();
            // FileInfo caches Length from when it was created, so without Refresh sizeAfter would
            // repeat the size from before compaction. Both sizes are in bytes.
            info.Refresh();
            long sizeAfter = info.Length;
            this.Cursor = Cursors.Default;
            MessageBox.Show("Archive compacted succesfully!\n\nSize before compaction : " + sizeBefore +
                "\nSize after compaction : " + sizeAfter, Program.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information); 
            _RefreshArchiveInfo();
        }

        private void lnkVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }


        /// <summary>
        /// Builds one slice per grid row, labelled by column 0 and sized by column 1, the request
        /// count. The count is parsed from its display string, so a row ("text/html", 1200) becomes
        /// a slice "text/html" with value 1200.0.
        /// </summary>
        private void dgvMIME_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            List<PieSlice> slices = new List<PieSlice>();

            foreach (DataGridViewRow row in dgvMIME.Rows)
            {
                slices.Add(new PieSlice(row.Cells[0].Value.ToString(), double.Parse(row.Cells[1].Value.ToString())));
            }

            // Clearing keeps exactly one control in the panel, which the refresh methods rely on
            // when they reach it as Controls[0].
            // The chart taken out is disposed, so its window and graphics go with it.
            if (panMIMEChart.Controls.Count > 0) panMIMEChart.Controls[0].Dispose();
            panMIMEChart.Controls.Clear();
            panMIMEChart.Controls.Add(ChartHelper.CreatePie(string.Empty, slices));
        }

        /// <summary>
        /// Same chart rebuild as the MIME grid, applied to the domains grid and its panel.
        /// </summary>
        private void dgvTopDomains_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            List<PieSlice> slices = new List<PieSlice>();

            foreach (DataGridViewRow row in dgvTopDomains.Rows)
            {
                slices.Add(new PieSlice(row.Cells[0].Value.ToString(), double.Parse(row.Cells[1].Value.ToString())));
            }

            if (panDomainsChart.Controls.Count > 0) panDomainsChart.Controls[0].Dispose();
            panDomainsChart.Controls.Clear();
            panDomainsChart.Controls.Add(ChartHelper.CreatePie(string.Empty, slices));
        }

        /// <summary>
        /// Same chart rebuild, applied to the IP grid and its panel.
        /// </summary>
        private void dgvIP_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            List<PieSlice> slices = new List<PieSlice>();

            foreach (DataGridViewRow row in dgvIP.Rows)
            {
                slices.Add(new PieSlice(row.Cells[0].Value.ToString(), double.Parse(row.Cells[1].Value.ToString())));
            }

            if (panIPChart.Controls.Count > 0) panIPChart.Controls[0].Dispose();
            panIPChart.Controls.Clear();
            panIPChart.Controls.Add(ChartHelper.CreatePie(string.Empty, slices));
        }

        /// <summary>
        /// Same chart rebuild, applied to the user grid and its panel.
        /// </summary>
        private void dgvIdent_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            List<PieSlice> slices = new List<PieSlice>();

            foreach (DataGridViewRow row in dgvIdent.Rows)
            {
                slices.Add(new PieSlice(row.Cells[0].Value.ToString(), double.Parse(row.Cells[1].Value.ToString())));
            }

            if (panIdentChart.Controls.Count > 0) panIdentChart.Controls[0].Dispose();
            panIdentChart.Controls.Clear();
            panIdentChart.Controls.Add(ChartHelper.CreatePie(string.Empty, slices));
        }

        /// <summary>
        /// Changing a top-N value reloads only that one grid and its chart, under a wait cursor.
        /// </summary>
        private void nudDomains_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _RefreshTopDomains();
            this.Cursor = Cursors.Default;
        }

        private void nudIP_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _RefreshIP();
            this.Cursor = Cursors.Default;
        }

        private void nudMIME_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _RefreshMIME();
            this.Cursor = Cursors.Default;
        }

        private void nudIdent_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _RefreshIdent();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// m_panSize is shared by all four charts and stays empty until the first hover. The check
        /// makes a leave before any hover do nothing. A chart that a refresh has already taken out
        /// of its panel has no parent, and its leave does nothing either.
        /// </summary>
        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            if ((m_panSize.Height > 0) && (m_panSize.Width > 0) && (((Control)sender).Parent != null))
            {
                ZedGraph.ZedGraphControl chart = sender as ZedGraph.ZedGraphControl;
                chart.Parent.Dock = DockStyle.None;
                chart.Parent.Size = m_panSize;
            }
        }

        /// <summary>
        /// When the panel has a non-zero size, its size is saved and the panel is docked to fill
        /// its group box. The panel is brought to the front so the chart covers the grid and the
        /// up-down until the mouse leaves.
        /// </summary>
        private void Chart_MouseHover(object sender, EventArgs e)
        {
            ZedGraph.ZedGraphControl chart = sender as ZedGraph.ZedGraphControl;
            if (chart.Parent.Size.Height > 0)
            {
                if(chart.Parent.Size.Width > 0)
                {
                    m_panSize = chart.Parent.Size;
                    chart.Parent.Dock = DockStyle.Fill;
                    chart.Parent.BringToFront();
                }
            }
        }

        /// <summary>
        /// Enabling the items only when a row is selected is what lets the click handlers read
        /// SelectedRows[0].
        /// </summary>
        private void ctxIP_Opening(object sender, CancelEventArgs e)
        {
            ctxiIPVisitedDomains.Enabled = dgvIP.SelectedRows.Count > 0;
            ctxiDayByDayIP.Enabled = dgvIP.SelectedRows.Count > 0;
        }

        private void ctxiIPVisitedDomains_Click(object sender, EventArgs e)
        {
            // Column 0 holds the address; the user name is passed as empty, so the dialog receives
            // the address alone.
            string ip = dgvIP.SelectedRows[0].Cells[0].Value.ToString();
            frmDomainsDetails f = new frmDomainsDetails(m_archiveManager, ip, string.Empty);
            f.ShowDialog(this);
        }

        private void ctxiDayByDayIP_Click(object sender, EventArgs e)
        {
            // Same address and empty user name, passed to the day-by-day dialog.
            string ip = dgvIP.SelectedRows[0].Cells[0].Value.ToString();
            frmDayByDay f = new frmDayByDay(m_archiveManager, ip, string.Empty);
            f.ShowDialog(this);
        }

        private void ctxIdent_Opening(object sender, CancelEventArgs e)
        {
            ctxiIdentDomains.Enabled = dgvIdent.SelectedRows.Count > 0;
            ctxiDayByDayIdent.Enabled = dgvIdent.SelectedRows.Count > 0;
        }

        private void ctxiIdentDomains_Click(object sender, EventArgs e)
        {
            // Here the address is passed as empty and the user name from column 0 is passed
            // instead.
            string ident = dgvIdent.SelectedRows[0].Cells[0].Value.ToString();
            frmDomainsDetails f = new frmDomainsDetails(m_archiveManager, string.Empty, ident);
            f.ShowDialog(this);
        }

        private void ctxiDayByDayIdent_Click(object sender, EventArgs e)
        {
            string ident = dgvIdent.SelectedRows[0].Cells[0].Value.ToString();
            frmDayByDay f = new frmDayByDay(m_archiveManager, string.Empty, ident);
            f.ShowDialog(this);
        }

        /// <summary>
        /// All three domain items share one rule: they are enabled only when a domain row is
        /// selected.
        /// </summary>
        private void ctxDomains_Opening(object sender, CancelEventArgs e)
        {
            ctxiInvolvedClients.Enabled = dgvTopDomains.SelectedRows.Count > 0;
            ctxiInvolvedIdentities.Enabled = dgvTopDomains.SelectedRows.Count > 0;
            ctxiDetailedRequestsByDomain.Enabled = dgvTopDomains.SelectedRows.Count > 0;
        }

        private void ctxiInvolvedClients_Click(object sender, EventArgs e)
        {
            string domain = dgvTopDomains.SelectedRows[0].Cells[0].Value.ToString();
            // The two "involved" handlers open the same form and differ only in the character
            // passed, 'I' here and 'D' in the next handler.
            frmInvolved f = new frmInvolved(m_archiveManager, domain, 'I');
            f.ShowDialog(this);
        }

        private void ctxiInvolvedIdentities_Click(object sender, EventArgs e)
        {
            string domain = dgvTopDomains.SelectedRows[0].Cells[0].Value.ToString();
            frmInvolved f = new frmInvolved(m_archiveManager, domain, 'D');
            f.ShowDialog(this);
        }

        private void ctxiDetailedRequestsByDomain_Click(object sender, EventArgs e)
        {
            // The domain in column 0 of the selected row is passed to the detailed requests
            // dialog.
            string domain = dgvTopDomains.SelectedRows[0].Cells[0].Value.ToString();
            frmDomainsDetailed f = new frmDomainsDetailed(m_archiveManager, domain);
            f.ShowDialog(this);
        }
    }
}
