/*
 * Imports a space-separated proxy access log into the access_log table on a background thread and
 * shows running counts of inserted, skipped and excluded lines. The Import button starts
 * _ImportData on a new thread once the file is found to exist. That thread reads the file line by
 * line, collapses space runs and splits each line into ten fields. It derives the domain part and
 * the calendar time and runs one reused INSERT per line. Counters and the final message go back to
 * the form with BeginInvoke, and DialogResult is set to OK once the file has been read to its end.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Data.SqlServerCe;

namespace dotTraf
{
    public partial class frmAccessImport : Form
    {
        /// <summary>
        /// Replaced in the constructor by the deserialized options, whose exclusion flag and list
        /// decide which client addresses are left out of the import.
        /// </summary>
        private Options m_Options = new Options();
		private Thread m_th;
        private SqlCeConnection m_connection;
        /// <summary>
        /// A CultureInfo built anew from the current culture's name has a writable NumberFormat,
        /// which lets the constructor set NumberDecimalDigits to 0; with the "N" format this prints
        /// 12345 as "12,345" under a culture that groups with commas.
        /// </summary>
        private NumberFormatInfo m_nfiNoDecimal = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;

        public frmAccessImport(SqlCeConnection Connection)
        {
            InitializeComponent();
            m_Options = m_Options.DeSerialize();
            m_nfiNoDecimal.NumberDecimalDigits = 0;
			// The connection comes from the caller; this form only runs commands on it and never
			// opens or closes it.
			m_connection = Connection;
        }

        private void frmAccessImport_Load(object sender, EventArgs e)
        {
            this.Text = Program.APP_TITLE;
			// The import thread hands the labels, the cursor and the form's result to this form's
			// own thread with BeginInvoke; it only reads the file name from here.
			Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void cmdSelFile_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == dlgAccessLogFile.ShowDialog(this))
            {
                txtFilename.Text = dlgAccessLogFile.FileName;
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtFilename.Text))
            {
                grpInfo.Visible = true;
                // One import at a time: the dialog closes when it ends or is cancelled, and
                // Import comes back when the file cannot be read.
                cmdImport.Enabled = false;
				// The thread reads txtFilename.Text itself, so the name used is the one in the box
				// when the thread reaches that read.
				m_th = new Thread(new ThreadStart(_ImportData));
				m_th.Name = "_dotTrafImportDataThread";
                m_th.Start();
            }
            else
            {
                MessageBox.Show(Properties.Resources.szMsgFileNotFound, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtFilename.Focus();
            }
        }

        /// <summary>
        /// Collapses runs of spaces so that Split on a single space gives one field per column,
        /// since Split without options turns each extra space into an empty field. Longer runs are
        /// replaced first: seven spaces become two after the six-space pass and one after the
        /// two-space pass, and the three spaces between "1197581912.435" and "3330" become one.
        /// </summary>
        private string _NormalizeString(string Line){
            string szNorm = Line.Replace("      ", " ");
            szNorm = szNorm.Replace("     ", " ");
            szNorm = szNorm.Replace("    ", " ");
            szNorm = szNorm.Replace("   ", " ");
            szNorm = szNorm.Replace("  ", " ");
            return szNorm;
        }

        /// <summary>
        /// Splits a "seconds.milliseconds" stamp at the dot and adds both parts to 1 January 1970;
        /// "1197581912.435" adds 1197581912 seconds and 435 milliseconds. A stamp without a dot
        /// throws on the second index, which the caller counts as a skipped line.
        /// </summary>
        private DateTime _GetRealDateTime(string Unixtime){
            char[] sep = { '.' };
            string[] strDateTime = Unixtime.Trim().Split(sep);
            double dblSeconds = double.Parse(strDateTime[0]);
            double dblMiliSeconds = double.Parse(strDateTime[1]);
            DateTime dtRET = new DateTime(1970, 1, 1);
            dtRET = dtRET.AddSeconds(dblSeconds);
            dtRET = dtRET.AddMilliseconds(dblMiliSeconds);
            dtRET = DateTime.Parse(dtRET.ToString(), new CultureInfo(CultureInfo.CurrentCulture.Name).DateTimeFormat, DateTimeStyles.AdjustToUniversal);
            return dtRET;
        }

        private string _GetDomainUrl(string Fullurl){
            string szDomain = "/";
            if (Fullurl.Length > 1)
            {
                if (Fullurl.Length > 7)
                {
                    int iPos = Fullurl.Trim().IndexOf("/", 7, Fullurl.Trim().Length - 7);
                    if (iPos > 0)
                    {
                        szDomain = Fullurl.Trim().Substring(0, iPos);
                    }
                    else
                    {
                        szDomain = Fullurl.Trim();
                    }
                }
                else
                {
                    // For seven characters or fewer the search starts at 0, but a slash at index 0
                    // fails the iPos > 0 test, so "/a" returns the whole string.
                    int iPos = Fullurl.Trim().IndexOf("/", 0, Fullurl.Trim().Length);
                    if (iPos > 0)
                    {
                        szDomain = Fullurl.Trim().Substring(0, iPos);
                    }
                    else
                    {
                        szDomain = Fullurl.Trim();
                    }
                }
            }
            return szDomain;
        }

        private void _ImportData()
        {
			// Runs on the form's thread; the reset to the default cursor is queued on both the
			// open-failure path and the completion path.
			this.BeginInvoke((MethodInvoker)delegate { this.Cursor = Cursors.WaitCursor; });
            int nRecordParsed = 0, nRecordSkipped = 0, nRecordExcluded = 0;
            StreamReader sr;
            try
            {
                sr = new StreamReader(txtFilename.Text);
            }
            catch (Exception ex)
            {
                // A file that cannot be read, for want of rights or locked by the proxy, is shown
                // and another can be chosen.
                this.BeginInvoke((MethodInvoker)delegate
                {
                this.Cursor = Cursors.Default;
                cmdImport.Enabled = true;
                MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                });
                return;
            }
            string szLine = null;
            char[] seps = { ' ' };
            // Built once and reused for every line; its parameters are cleared at the start of
            // each line so the previous line's values are not sent again.
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO access_log (timestamp,clientaddress,elapsedtime,logtag,reqsize,reqmethod,domainurl,fullurl,ident,hierarchy,contenttype,realdatetime) VALUES(@timestampunix,@clientip,@elapsedtime,@logtag,@reqsize,@reqmethod,@domainurl,@fullurl,@rfc931,@hierarchy,@mimetype,@realdatetime)", m_connection);

            while ((szLine = sr.ReadLine()) != null)
            {
                // Empty and one-character lines are ignored entirely: no counter changes and no
                // label update is queued.
                if (szLine.Length > 1)
                {
					cmd.Parameters.Clear();
                    szLine = _NormalizeString(szLine);
                    try
                    {
                        // A limit of 10 keeps any spaces in the last field inside it.
                        string[] strEntry = szLine.Split(seps, 10);
                        /////////////////////////////////////////////////
                        // 1197581912.435   3330 192.168.1.100 TCP_MISS/000 1542 GET http://client2.google.com/generate_204 - DIRECT/209.85.171.104 text/html
						/////////////////////////////////////////////////
						if (m_Options.ExcludeListed && m_Options.ImportExclusions.Contains(strEntry[2].Trim()))
						{
							// Exclusion is tested on the third field, the client address, before
							// any number is parsed, so an excluded line never reaches the database
							// even when its other fields are malformed.
							nRecordExcluded++;
						}
						else
						{
							//timestampunix
							cmd.Parameters.AddWithValue("@timestampunix", strEntry[0].Trim());
							//clientip
							cmd.Parameters.AddWithValue("@clientip", strEntry[2].Trim());
							//elapsedtime
							cmd.Parameters.AddWithValue("@elapsedtime", int.Parse(strEntry[1].Trim()));
							//logtag
							cmd.Parameters.AddWithValue("@logtag", strEntry[3].Trim());
							//reqsize
							cmd.Parameters.AddWithValue("@reqsize", long.Parse(strEntry[4].Trim()));
							//reqmethod
							cmd.Parameters.AddWithValue("@reqmethod", strEntry[5].Trim());
							//domainurl
							cmd.Parameters.AddWithValue("@domainurl", _GetDomainUrl(strEntry[6]));
							//fullurl
							cmd.Parameters.AddWithValue("@fullurl", strEntry[6].Trim());
							//rfc931
							cmd.Parameters.AddWithValue("@rfc931", strEntry[7].Trim());
							//hierarchy
							cmd.Parameters.AddWithValue("@hierarchy", strEntry[8].Trim());
							//mimetype
							cmd.Parameters.AddWithValue("@mimetype", strEntry[9].Trim());
							//realdatetime
							cmd.Parameters.AddWithValue("@realdatetime", _GetRealDateTime(strEntry[0].Trim()));
							/////////////////////////////////////////////////
		                    try
		                    {
		                        // A failed insert counts as skipped.
		                        cmd.ExecuteNonQuery();
		                        nRecordParsed++;
		                    }
		                    catch (Exception)
		                    {
		                        nRecordSkipped++;
		                    }
						}
                    }
                    catch (Exception)
                    {
                        // A line that does not give the ten fields, or whose numbers and
                        // time do not parse, is skipped as well.
                        nRecordSkipped++;
                    }
                    // Counters are redrawn after every non-trivial line, including excluded ones,
                    // on the form's own thread.
                    int nParsed = nRecordParsed, nSkipped = nRecordSkipped, nExcluded = nRecordExcluded;
                    // The counts copied just above give each queued update the values of its own
                    // line, not whatever the loop has reached by the time the delegate runs.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                    lblRecordParsed.Text = nParsed.ToString("N", m_nfiNoDecimal);
                    lblRecordSkipped.Text = nSkipped.ToString("N", m_nfiNoDecimal);
                    lblExcluded.Text = nExcluded.ToString("N", m_nfiNoDecimal);
                    grpInfo.Refresh();
                    });
                }
            }//End while. Done.
            // The reader is closed before the success message is queued, so the log file is
            // released while the message box is still open.
            sr.Close();
			this.BeginInvoke((MethodInvoker)delegate
			{
			this.Cursor = Cursors.Default;
			MessageBox.Show(Properties.Resources.szMsgImportSucceeded.Replace("#records#", nRecordParsed.ToString("N", m_nfiNoDecimal)), Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			// Setting DialogResult closes the form when it was shown with ShowDialog; because
			// MessageBox.Show blocks inside the delegate, this happens only after the message is
			// dismissed.
			this.DialogResult = DialogResult.OK;
			});
		}

		/// <summary>
		/// Cancel closes the dialog through the button's DialogResult.Cancel whatever this handler
		/// does. The thread is aborted only while its state is exactly Running; before a start,
		/// after the end, or in a state such as WaitSleepJoin nothing is aborted. Rows already
		/// inserted stay in the table.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			if (null != m_th)
			{
                if (m_th.IsAlive && m_th.ThreadState == ThreadState.Running)
				{
					m_th.Abort();
					MessageBox.Show(Properties.Resources.szMsgImportAborted, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
			}
		}
    }
}
