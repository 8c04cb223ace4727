/*
 * Lists the requests to one domain: the constructor keeps the archive manager and domain, and
 * loading titles the window and binds the grid to the manager's result.
 */
using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmDomainsDetailed : Form
    {
        private ArchiveManager m_archiveManager;
        private string m_domain;

        /// <summary>
        /// Shows every request to the domain, oldest first.
        /// </summary>
        public frmDomainsDetailed(ArchiveManager Manager, string Domain)
        {
            InitializeComponent();
            m_archiveManager = Manager;
            m_domain = Domain;
        }

        private void frmDomainsDetailed_Load(object sender, EventArgs e)
        {
            this.Text = "Detailed requests to " + m_domain;
            // The designer defines no columns for this grid, so its columns are generated from
            // whatever the returned data holds.
            dgvRequests.DataSource = m_archiveManager.GetDetailedRequestsByDomain(m_domain);
        }
    }
}
