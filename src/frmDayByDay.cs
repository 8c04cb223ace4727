using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmDayByDay : Form
    {
        private ArchiveManager m_archiveManager;
        private string m_ip;
        private string m_ident;

        /// <summary>
        /// Shows requests and bandwidth day by day for the client address, or for the user when
        /// the address is empty.
        /// </summary>
        public frmDayByDay(ArchiveManager Manager, string IPAddress, string Ident)
        {
            InitializeComponent();
            m_archiveManager = Manager;
            m_ip = IPAddress;
            m_ident = Ident;
        }

        private void frmDayByDay_Load(object sender, EventArgs e)
        {
            dgvDays.AutoGenerateColumns = false;
            if (m_ip != string.Empty)
            {
                this.Text = "Day by day of the client address " + m_ip;
                dgvDays.DataSource = m_archiveManager.DayByDayIP(m_ip);
            }
            else
            {
                this.Text = "Day by day of the user " + m_ident;
                dgvDays.DataSource = m_archiveManager.DayByDayIdent(m_ident);
            }
        }
    }
}
