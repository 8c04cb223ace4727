/*
 * Lists the domains that one client address or one user visited, with the requests and bandwidth
 * for each. The constructor only stores its arguments; loading picks the address or the user,
 * titles the window and binds the grid to the manager's result.
 */
using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmDomainsDetails : Form
    {
        private ArchiveManager m_archiveManager;
        private string m_ip;
        private string m_ident;

        /// <summary>
        /// Shows the domains visited by the client address, or by the user when the address is
        /// empty.
        /// </summary>
        public frmDomainsDetails(ArchiveManager Manager, string IPAddress, string Ident)
        {
            InitializeComponent();
            m_archiveManager = Manager;
            m_ip = IPAddress;
            m_ident = Ident;
        }

        private void frmDomainsDetails_Load(object sender, EventArgs e)
        {
            // Turning off generation keeps only the designer's three columns, bound to DomainName,
            // Requests and Bandwidth.
            dgvDomains.AutoGenerateColumns = false;
            // The check is against empty, not null: a null address takes this branch too.
            if (m_ip != string.Empty)
            {
                this.Text = "Domains visited by the client address " + m_ip;
                dgvDomains.DataSource = m_archiveManager.GetIPDetails(m_ip);
            }
            else
            {
                this.Text = "Domains visited by the user " + m_ident;
                dgvDomains.DataSource = m_archiveManager.GetIdentDetails(m_ident);
            }
        }
    }
}
