/*
 * Shows the client addresses or identities involved with one domain in the left grid, and the
 * selected one's requests to that domain in the right grid. Kind chooses the list: loading binds
 * the shared name column to IPAddress or Ident, and each selection change asks the manager again
 * with the domain and the selected name.
 */
using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmInvolved : Form
    {
        private ArchiveManager m_archiveManager;
        private string m_domain;
        /// <summary>
        /// Only 'I' selects addresses; any other value, not just 'D', selects identities.
        /// </summary>
        private char m_kind;

        /// <summary>
        /// Kind 'I' lists the client addresses involved with the domain, 'D' its identities. The
        /// selected one's requests to the domain show beside the list.
        /// </summary>
        public frmInvolved(ArchiveManager Manager, string Domain, char Kind)
        {
            InitializeComponent();
            m_archiveManager = Manager;
            m_domain = Domain;
            m_kind = Kind;
        }

        private void frmInvolved_Load(object sender, EventArgs e)
        {
            dgvInvolved.AutoGenerateColumns = false;
            if (m_kind == 'I')
            {
                this.Text = "Client addresses involved with " + m_domain;
                dgvcName.HeaderText = "IP Address";
                dgvcName.DataPropertyName = "IPAddress";
                dgvInvolved.DataSource = m_archiveManager.GetInvolvedIP(m_domain);
            }
            else
            {
                this.Text = "Identities involved with " + m_domain;
                dgvcName.HeaderText = "Username";
                dgvcName.DataPropertyName = "Ident";
                dgvInvolved.DataSource = m_archiveManager.GetInvolvedIdent(m_domain);
            }
        }

        private void dgvInvolved_SelectionChanged(object sender, EventArgs e)
        {
            // The event can fire with no row selected; then the right grid keeps whatever it
            // showed last.
            if (dgvInvolved.SelectedRows.Count > 0)
            {
                // Cell 0 is the name column that the load handler bound to IPAddress or Ident, so
                // it holds the name to query by.
                string name = dgvInvolved.SelectedRows[0].Cells[0].Value.ToString();
                if (m_kind == 'I')
                {
                    dgvRequests.DataSource = m_archiveManager.GetDetailedRequestsByIP(m_domain, name);
                }
                else
                {
                    dgvRequests.DataSource = m_archiveManager.GetDetailedRequestsByIdentity(m_domain, name);
                }
            }
        }
    }
}
