/*
 * Converts an existing Microsoft Access archive through the data layer: the user picks the archive
 * type and a .mdb file, and Ok starts a worker thread that builds an ArchiveInformation and hands
 * it, with the progress label and bar, to DBLayer.ImportFromDatabase. DBLayer must be set before
 * Ok is pressed. Only Microsoft_Access is accepted as a source; on success the form closes,
 * otherwise a message is shown and Ok is enabled again.
 */
using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmArchiveConversion : Form
    {
        /// <summary>
        /// Built by _CreateDBSourceInfo on the worker thread; null when the inputs were rejected,
        /// which _ConversionThread checks.
        /// </summary>
        private ArchiveInformation m_srcArchive = null;
        public IDBLayer DBLayer = null;

        public frmArchiveConversion()
        {
            // The progressbar and the label are set by another thread
            // and the framework doesn't allow this as default.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // The check setting is static, so it stays off for every control in the process, not
            // just this form.
            InitializeComponent();
        }

        #region Events handler

        private void frmArchiveConversion_Load(object sender, EventArgs e)
        {
            this.Text = Program.APP_TITLE;
            this.cmbArchiveType.Items.Clear();
            // The combo holds the enum's member names as strings; later code compares and parses
            // those same strings.
            foreach (string DisplayType in Enum.GetNames(typeof(ArchiveType)))
            {
                this.cmbArchiveType.Items.Add(DisplayType);
            }
            // Setting the item raises SelectedIndexChanged, which shows the path panel.
            this.cmbArchiveType.SelectedItem = "Microsoft_Access";
        }

        private void cmddlgSelArchive_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.OK == this.dlgOpenArchive.ShowDialog(this))
            {
                this.txtPath.Text = this.dlgOpenArchive.FileName;
            }
        }

        private void cmbArchiveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cmbArchiveType.SelectedItem.ToString())
            {
                case "Microsoft_Access":
                    this.panAccess.Visible = true;
                    break;
                case "PostgreSQL":
                    this.panAccess.Visible = true;
                    MessageBox.Show("Actually you can convert only from Microsoft Access(tm) to PostgreSQL!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Resetting the item raises this handler again, which then takes the
                    // Microsoft_Access branch.
                    this.cmbArchiveType.SelectedItem = "Microsoft_Access";
                    break;
                default:
                    break;
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // One conversion at a time; Ok is enabled again when the form stays open.
            this.cmdOpen.Enabled = false;
            System.Threading.Thread FormThread = new System.Threading.Thread(new System.Threading.ThreadStart(_ConversionThread));
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // conversion finishes.
            FormThread.Start();
        }

        #endregion

        #region Private methods

        private void _ConversionThread()
        {
            this._CreateDBSourceInfo();
            if (this.m_srcArchive != null)
            {
                this.panProgress.Visible = true;
                // Progress controls are passed in so the import can report to the user as it goes;
                // the cursor is reset only after it returns, or after it fails.
                try
                {
                    this.DBLayer.ImportFromDatabase(this.m_srcArchive, this.lblConvProgress, this.pbConvert);
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    this.cmdOpen.Enabled = true;
                    // The form stays open so the user can correct the input and press Ok again.
                    MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("Conversion completed succesfully!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Close runs on the worker thread, relying on the cross-thread check turned off in
                // the constructor.
                this.Close();
            }
            else
            {
                this.Cursor = Cursors.Default;
                this.cmdOpen.Enabled = true;
                MessageBox.Show("Invalid source database!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _CreateDBSourceInfo()
        {
            // A type typed in the box selects no item, and counts as no type.
            if (System.IO.File.Exists(this.txtPath.Text.Trim()) && Convert.ToString(this.cmbArchiveType.SelectedItem) == "Microsoft_Access")
            {
                this.m_srcArchive = new ArchiveInformation();
                this.m_srcArchive.Server = string.Empty;
                this.m_srcArchive.Username = string.Empty;
                this.m_srcArchive.Password = string.Empty;
                // The condition above admits only Microsoft_Access, so the switch below always
                // takes that case.
                this.m_srcArchive.Type = (ArchiveType)Enum.Parse(typeof(ArchiveType), this.cmbArchiveType.SelectedItem.ToString());
                switch (this.m_srcArchive.Type)
                {
                    case ArchiveType.Microsoft_Access:
                        System.IO.FileInfo SrcFileInfo = new System.IO.FileInfo(this.txtPath.Text.Trim());
                        // Drops the extension, e.g. "traffic.mdb" gives "traffic".
                        this.m_srcArchive.DBName = System.IO.Path.GetFileNameWithoutExtension(SrcFileInfo.Name);
                        this.m_srcArchive.DBFileName = SrcFileInfo.Name;
                        // Folder only: for C:\logs\traffic.mdb, DBFileName is "traffic.mdb" and
                        // DBFileFullPath is "C:\logs".
                        this.m_srcArchive.DBFileFullPath = SrcFileInfo.DirectoryName;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                MessageBox.Show("All fields are required!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cleared so a source built by an earlier attempt is not reused by the caller's
                // check.
                this.m_srcArchive = null;
            }
        }

        #endregion

    }
}
