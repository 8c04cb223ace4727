using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Reflection;

namespace dotTraf
{
    /// <summary>
    /// MSAccess DataBase layer class.
    /// 
    /// This is a database concrete implementation.
    /// It works on querying directly a MDB file via OleDb.
    /// </summary>
    public class MSALayer : IDBLayer
    {

        #region Private variables

        private OleDbConnection m_conn;
        private string m_ConnectionString;
        private ArchiveInformation m_Database;
        private string m_TempConnectionString;

        #endregion
        
        #region Private methods

        /// <summary>
        /// Create a valid MSAccess Oledb connection.
        /// </summary>
        private void _CreateConnectionString()
        {
            // Engine Type=5 selects the Jet 4.0 file format. Share Deny None lets other processes
            // open the same file. The path is quoted so folders with spaces still parse, and the
            // #MDB# placeholder is filled in just below.
            m_ConnectionString = "Jet OLEDB:Database Locking Mode=1;" +
                "Data Source=\"#MDB#\";" +
                "Jet OLEDB:Engine Type=5;" +
                "Provider=\"Microsoft.Jet.OLEDB.4.0\"" +
                ";Mode=Share Deny None;";

            // The folder and file name are joined with one backslash, so "C:\logs" and "traf.mdb"
            // give "C:\logs\traf.mdb". DBFileFullPath is therefore expected without a trailing
            // backslash.
            m_ConnectionString = m_ConnectionString.Replace  ("#MDB#", m_Database.DBFileFullPath + "\\" + m_Database.DBFileName);
        }

        /// <summary>
        /// Creates a temp connectio string (used for coimpactin the database).
        /// </summary>
        private void _CreateTempConnectionString()
        {
            // The database's folder and file name, as in _CreateConnectionString.
            FileInfo fi = new FileInfo(m_Database.DBFileFullPath + "\\" + m_Database.DBFileName);

            m_TempConnectionString = "Jet OLEDB:Database Locking Mode=1;" +
                "Data Source=\"###MDB###\";" +
                "Jet OLEDB:Engine Type=5;" +
                "Provider=\"Microsoft.Jet.OLEDB.4.0\"" +
                ";Mode=Share Deny None;";

            // The compacted copy goes to tempdb.mdb in that directory. CompactDatabase later moves
            // that exact file name over the live database.
            m_TempConnectionString = m_TempConnectionString.Replace  ("###MDB###", fi.DirectoryName    + "\\tempdb.mdb");
        }
        
        /// <summary>
        /// Instantiate the MSAccess OleDB connection
        /// </summary>
        private void _CreateConnection()
        {
            // Every call rebuilds the string and replaces m_conn with a new object. Readers handed
            // out earlier keep their own connection, and later OpenConnection/CloseConnection
            // calls only affect the newest one.
            _CreateConnectionString();

            this.m_conn = new OleDbConnection(this.m_ConnectionString);
        }

        /// <summary>
        /// If the database is an older version and could support an update script
        /// it will be called to update it
        /// </summary>
        /// <param name="DBVersion">The current integer db version</param>
        private bool _UpdateDatabase(int DBVersion)
        {
            // 2 is the current schema version, and the same literal is written back below. Both
            // must change together when a new upgrade script is added.
            if (DBVersion == 2)
            {
                return true;
            }

            DialogResult dr = MessageBox.Show("This database is an older version and need to be upgraded to the latest version.\nDo you want to upgrade your database ?", Program.APP_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (dr == DialogResult.Yes)
            {
                OleDbCommand EmbeddedCommand_1 = null, EmbeddedCommand_2 = null;
                try
                {
                    // The script is chosen by the version read from the file, so version 1 loads
                    // "dotTraf.Resources.SQLScripts.MSAupgradedb1.sql". If no resource exists for
                    // that version, the exception lands in the catch and the version row is left
                    // untouched.
                    EmbeddedCommand_1 = new OleDbCommand(ArchiveManagement.GetSQLEmbeddedResourceUTF8("dotTraf.Resources.SQLScripts.MSAupgradedb" + DBVersion.ToString() + ".sql"), m_conn);
                    m_conn.Open();
                    EmbeddedCommand_1.ExecuteNonQuery();
                    m_conn.Close();

                    // The version is stamped only after the upgrade script has run without
                    // throwing. A failure leaves the old number, so the next validation asks
                    // again.
                    EmbeddedCommand_2 = new OleDbCommand("update versions set dbversion = '" + 2.ToString() + "'", m_conn);
                    m_conn.Open();
                    EmbeddedCommand_2.ExecuteNonQuery();
                    m_conn.Close();

                    return true;

                } catch (Exception ex) {
                    // Any failure is reported to the user and turned into false; nothing is
                    // rethrown to the caller.
                    m_conn.Close();
                    MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                // Declining the upgrade makes validation fail, so an old-version file is not used
                // as it is.
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Every method that builds a path reads m_Database, so this constructor is the one that
        /// makes the layer usable.
        /// </summary>
        public MSALayer(ArchiveInformation DBInfo)
        {
            this.m_Database = DBInfo;
        }

        /// <summary>
        /// With this constructor m_Database stays null, and any call that builds a connection or a
        /// path dereferences it.
        /// </summary>
        public MSALayer() { }

        #region Implementation of IDBLayer interface

        /// <summary>
        /// Open connection
        /// </summary>
        public void OpenConnection()
        {
            // m_conn exists only after a method that calls _CreateConnection has run, e.g.
            // GetCommand, ValidateDatabase or GetDBVersion.
            m_conn.Open();
        }

        /// <summary>
        /// Close connection
        /// </summary>
        public void CloseConnection()
        {
            m_conn.Close();
        }

        /// <summary>
        /// Gets a valid Command object
        /// </summary>
        /// <param name="QueryString">The query string</param>
        /// <returns>A valid IDBCommand</returns>
        public IDbCommand GetCommand(string QueryString)
        {
            // Each command gets a fresh, closed connection that replaces m_conn, so the caller
            // opens it through OpenConnection or the command's Connection.
            _CreateConnection();

            return new OleDbCommand(QueryString, this.m_conn);
        }


        /// <summary>
        /// Create and embedded database after verifying a previous existence.
        /// </summary>
        /// <returns>True if succeded.</returns>
        public bool CreateDatabase()
        {
            // A new database is a copy of the master.mdb template shipped next to the executable,
            // not a schema built by SQL.
            if (System.IO.Directory.Exists(this.m_Database.DBFileFullPath))
            {
                // this is a empty database
                string _dbsource = this.m_Database.DBFileFullPath + @"\" + this.m_Database.DBFileName;

                if (!System.IO.File.Exists(_dbsource))
                {
                    // The overwrite flag only matters if the file appears between the existence
                    // check above and this copy. An existing file is otherwise refused with a
                    // warning.
                    System.IO.File.Copy(Application.StartupPath + "\\master.mdb", _dbsource, true);
                    return true;
                }
                else
                {
                    MessageBox.Show("Selected file already exist!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Selected path doesn't exist!", Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// Test a valid connectio by a physical existence of the .MDB file.
        /// </summary>
        /// <param name="Error">The returned object if any error occourred.</param>
        /// <returns>True if succeded.</returns>
        public bool TestConnection(out string Error)
        {
            Error = string.Empty;
            // Only the file's existence is checked, not whether Jet can open it. Error is always
            // empty here.
            return System.IO.File.Exists(this.m_Database.DBFileFullPath + @"\" + this.m_Database.DBFileName) ;
        }

        /// <summary>
        /// Validate the database against version to upgrade if supported.
        /// </summary>
        /// <returns>True if succeded.</returns>
        public bool ValidateDatabase()
        {
            _CreateConnection();

            try
            {
                // GetDBVersion returns 0 after showing its own message when the read fails, and
                // such a database is not valid.
                int localDBVersion = GetDBVersion();
                if (localDBVersion == 0) return false;

                return _UpdateDatabase(localDBVersion);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compact the database after closing it.
        /// This could be disastrous in case of a 2GB and more file size... so must be fixed.
        /// The ADO.NET 2.0 should support a 2GB limitation!
        /// </summary>
        public void CompactDatabase()
        {
            // JRO is bound late through its ProgID, so no interop reference is needed. Both
            // connection strings are built here, and the source file must be closed for the
            // compaction to succeed.
            object[] compactArgs;
            _CreateConnectionString();
            _CreateTempConnectionString();

            // Instanciamos los objetos de JRO, no es necesario hacer referencia a la DLL
            object jro = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));

            compactArgs = new object[] { m_ConnectionString, // La cadena conexión con el origen
                                          m_TempConnectionString       }; // La cadena de destino

            // Compactamos llamando al método CompactDatabase
            try
            {
                // The steps run in order: compact into tempdb.mdb, drop any previous backup, move
                // the original to backupdottraf.mdb, then move the compacted file into the
                // original name. If the last move fails, the data survives as backupdottraf.mdb.
                jro.GetType().InvokeMember("CompactDatabase",
                BindingFlags.InvokeMethod, null, jro, compactArgs);

                // Liberamos los objetos de JRO
                System.IO.FileInfo f = new System.IO.FileInfo(m_Database.DBFileFullPath + "\\" + m_Database.DBFileName);

                if (File.Exists(f.DirectoryName + "\\backupdottraf.mdb"))
                {
                    // File.Move will not overwrite, so an old backup has to be removed before the
                    // current file can take its name.
                    File.Delete(f.DirectoryName + "\\backupdottraf.mdb");
                }

                File.Move(f.FullName, f.DirectoryName + "\\backupdottraf.mdb");
                File.Move(f.DirectoryName + "\\tempdb.mdb", f.FullName);

                // The COM object is released only on the success path. On an exception it is left
                // for the runtime to finalize.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(jro);
                jro = null;

            }
            catch (Exception ex)
            {
                // Every failure in the sequence, including a failed file move, is reported with
                // its own message.
                MessageBox.Show("Unable to compact the database. It could be open.\nPlease close it and try again!\n\n" + ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Retrieve a list of valid and supported database in a filesystem.
        /// In this case doesn't make sense.
        /// </summary>
        /// <returns></returns>
        public string[] RetrieveValidDatabase()
        {
            // This layer works on a single file and has no list of databases to offer, so callers
            // must accept null.
            return null;
        }

        /// <summary>
        /// When switching between different database, we must to sync updated.
        /// </summary>
        /// <param name="sourceDB">The valid archive source database.</param>
        /// <param name="verbose">A ref to a label that will get updated.</param>
        /// <param name="conversionProgressBar">A progress bar that will be updated.</param>
        public void ImportFromDatabase(ArchiveInformation SourceDB, Label Verbose, ProgressBar ConversionProgressBar)
        {}

        /// <summary>
        /// Getthe current dbversion
        /// </summary>
        /// <returns>An integer with the DBVersion</returns>
        public int GetDBVersion()
        {
            _CreateConnection();

            try
            {
                OleDbCommand cmd_1 = new OleDbCommand("select dbversion from versions", m_conn);

                m_conn.Open();
                // An empty versions table makes ExecuteScalar return null, and the resulting
                // exception ends in the catch with a return value of 0.
                int dbversion = int.Parse(cmd_1.ExecuteScalar().ToString());
                m_conn.Close();

                return dbversion;
            }
            catch (Exception ex)
            {
                m_conn.Close();
                MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Retrieve all the rows specified in the table passed.
        /// </summary>
        /// <param name="Table">The table name string.</param>
        /// <param name="Records">The number of records ref object.</param>
        /// <returns>A valid IDataReader</returns>
        public IDataReader GetAllRows(string Table, out int Records)
        {
            Records = 0;

            _CreateConnection();

            try
            {
                // The name is bracket-quoted with any closing bracket doubled, so "a]b" becomes
                // "[a]]b]". This keeps a table name from closing the identifier early.
                string quotedTable = "[" + Table.Replace("]", "]]") + "]";

                m_conn.Open();
                OleDbCommand cmd = new OleDbCommand("select count(*) from " + quotedTable, m_conn);
                // The count and the reader are two separate queries, so Records can differ from
                // the rows read if the table changes in between.
                Records = int.Parse(cmd.ExecuteScalar().ToString());

                cmd = new OleDbCommand("select * from " + quotedTable, m_conn);
                // CloseConnection ties the connection's lifetime to the reader, so the caller must
                // close or dispose the reader.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception)
            {
                // After a failure the connection is closed here, because no reader exists to close
                // it.
                if (this.m_conn.State != ConnectionState.Closed)
                {
                    m_conn.Close();

                }

                return null;
            }

        }

        public IDbDataParameter GetDBParameter(string ParameterName, object ParameterValue)
        {
            return new OleDbParameter(ParameterName, ParameterValue);
        }

        /// <summary>
        /// A literal "VALUES()" in the command text is expanded into one "?" marker per parameter,
        /// e.g. three parameters give "VALUES(?,?,?)". The parameters must already be added in
        /// column order.
        /// </summary>
        public void NormalizeQuery(IDbCommand Query)
        {
            string sql = Query.CommandText;
            string newSQL = "VALUES(";

            foreach (IDbDataParameter p in Query.Parameters)
            {
                newSQL += "?,";
            }

            newSQL = newSQL.Substring(0, newSQL.Length -1) + ")";

            Query.CommandText = sql.Replace("VALUES()", newSQL);
        }

        /// <summary>
        /// Returns a valid IDataAdapter for the resolvetable
        /// </summary>
        /// <returns>IDataAdapter</returns>
        public IDataAdapter GetResolveTableAdapter()
        {
            _CreateConnection();
            // The command builder derives INSERT, UPDATE and DELETE from this SELECT, which
            // requires resolvetable to have a primary key.
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM resolvetable ORDER BY resip ASC", m_conn);
            new OleDbCommandBuilder(da);
            // Rows that fail to update get a RowError and the remaining rows still go through, so
            // the caller has to inspect the rows for errors.
            da.ContinueUpdateOnError = true;
            return da;
        }

        /// <summary>
        /// Get distict clients filtered by dateTime column
        /// </summary>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>A valid IDataReader</returns>
        public IDataReader GetDistinctClients(DateTime From, DateTime To)
        {
            // This uses the m_conn left by the last _CreateConnection call. Dates are sent as text
            // in the current culture and converted by CDate. The subquery must return at most one
            // resname per address.
            OleDbCommand cmd = new OleDbCommand("SELECT clientip, (SELECT resname FROM resolvetable WHERE resip = clientip) AS resname FROM accesslog WHERE realdatetime >= CDate(?) AND realdatetime <= CDate(?) GROUP BY clientip ORDER BY clientip ASC", m_conn);

            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString()));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString()));

            OpenConnection();

            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Get distinct username for every record in the database
        /// </summary>
        /// <param name="From"></param>
        /// <param name="To"></param>
        /// <returns>A valid IDataReader</returns>
        public IDataReader GetDistinctUsername(DateTime From, DateTime To)
        {
            OleDbCommand cmd = new OleDbCommand("SELECT rfc931 FROM accesslog WHERE realdatetime >= CDate(?) AND realdatetime <= CDate(?) GROUP BY rfc931 ORDER BY rfc931 ASC", m_conn);
            
            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString()));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString()));

            OpenConnection();

            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Report Clients given the period.
        /// </summary>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>An IDataReader</returns>
        public IDataReader ReportTopClients(DateTime From, DateTime To)
        {
            // The markers are positional, so parameters must be added in the order the "?" marks
            // appear. Jet's "/" is a floating division, so 2,500,000 bytes reports as 2.5.
            OleDbCommand cmd = new OleDbCommand("SELECT clientip , (select resname from resolvetable where resip=clientip) AS resname, count(clientip) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY clientip ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

            // The en-US format gives month/day/year text, so the comparison does not depend on the
            // machine's regional settings.
            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString(dtinfo)));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString(dtinfo)));

            OpenConnection();

            // Without CloseConnection the connection stays open after the reader is done, and the
            // caller has to call CloseConnection.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Report Top Domains
        /// </summary>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>An IDataReader</returns>
        public IDataReader ReportTopDomains(DateTime From, DateTime To)
        {
            OleDbCommand cmd = new OleDbCommand("SELECT domainurl, count(domainurl) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC",m_conn);

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;
            
            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString(dtinfo)));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString(dtinfo)));

            OpenConnection();

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Report Top Users
        /// </summary>
        /// <param name="From">From Date</param>
        /// <param name="To">To Date</param>
        /// <returns>A DataReader</returns>
        public IDataReader ReportTopUsers(DateTime From, DateTime To)
        {
            OleDbCommand cmd = new OleDbCommand("SELECT rfc931, count(rfc931) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY rfc931 ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString(dtinfo)));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString(dtinfo)));

            OpenConnection();

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Report Client Details
        /// </summary>
        /// <param name="Client">The Client IP Address to search for</param>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>A valid IDataReader</returns>
        public IDataReader ReportClientDetails(string Client, DateTime From, DateTime To)
        {
            OleDbCommand cmd = new OleDbCommand("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime FROM accesslog WHERE clientip = ? AND realdatetime >= ? AND realdatetime <= ? GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            cmd.Parameters.Add(new OleDbParameter("@clientip", Client));
            cmd.Parameters.Add(new OleDbParameter("@from", From.ToString(dtinfo)));
            cmd.Parameters.Add(new OleDbParameter("@to", To.ToString(dtinfo)));
            
            OpenConnection();

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Report the top requested Domain
        /// </summary>
        /// <param name="Domain">If empty shows all</param>
        /// <param name="ClientIP">If * shows all</param>
        /// <param name="Username">If null shows all</param>
        /// <returns>A valid IDataReader</returns>
        public IDataReader GetRequestsDetails(string Domain, string ClientIP, string Username)
        {
            _CreateConnection();

            // "*" means every client, and then only the domain filters the rows. An empty domain
            // together with "*" returns null instead of a reader.
            if (ClientIP == "*")
            {
                if (Domain != string.Empty)
                {
                    OleDbCommand cmd_2 = new OleDbCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl from accesslog where domainurl = ? order by realdatetime ASC,clientip ASC", m_conn);
                    cmd_2.Parameters.Add(new OleDbParameter("@domainurl", Domain));
                    m_conn.Open();

                    return cmd_2.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                    return null;
            }

            if (Domain != string.Empty)
            {
                // When a username is given, ClientIP is ignored and the rows are filtered by
                // domain and rfc931 instead.
                if (Username == null)
                {
                    OleDbCommand cmd_3 = new OleDbCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl from accesslog where domainurl = ? and clientip = ? order by realdatetime ASC", m_conn);
                    cmd_3.Parameters.Add(new OleDbParameter("@domainurl", Domain));
                    cmd_3.Parameters.Add(new OleDbParameter("@clientip", ClientIP));
                    m_conn.Open();

                    return cmd_3.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    OleDbCommand cmd_5 = new OleDbCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl from accesslog where domainurl = ? and rfc931 = ? order by realdatetime ASC", m_conn);
                    cmd_5.Parameters.Add(new OleDbParameter("@domainurl", Domain));
                    cmd_5.Parameters.Add(new OleDbParameter("@rfc931", Username));
                    m_conn.Open();

                    return cmd_5.ExecuteReader(CommandBehavior.CloseConnection);
                }
            }
            else
            {
                if (Username == null)
                {
                    OleDbCommand cmd_4 = new OleDbCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl from accesslog where clientip = ? order by realdatetime ASC,domainurl ASC", m_conn);
                    cmd_4.Parameters.Add(new OleDbParameter("@clientip", ClientIP));
                    m_conn.Open();

                    return cmd_4.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    OleDbCommand cmd_6 = new OleDbCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl from accesslog where rfc931 = ? order by realdatetime ASC,domainurl ASC", m_conn);
                    cmd_6.Parameters.Add(new OleDbParameter("@rfc931", Username));
                    m_conn.Open();

                    return cmd_6.ExecuteReader(CommandBehavior.CloseConnection);
                }
            }
        }

        /// <summary>
        /// Used to fill navigation into detail 
        /// </summary>
        /// <param name="Client"></param>
        /// <param name="From"></param>
        /// <param name="To"></param>
        /// <returns></returns>
        public DataTable NavClientDetails(string Client, DateTime From, DateTime To)
        {
            OleDbDataAdapter oleda = null;

            // "*" switches from per-domain totals for one client to per-client totals. The client
            // parameter is added before the dates so the markers line up in order.
            if (Client != "*")
            {
                oleda = new OleDbDataAdapter("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE clientip = ? AND realdatetime >= ? AND realdatetime <= ? GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@clientip", Client);
            }
            else
            {
                oleda = new OleDbDataAdapter("SELECT clientip , count(clientip) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY clientip ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
            }

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            oleda.SelectCommand.Parameters.AddWithValue("@from", From.ToString(dtinfo));
            oleda.SelectCommand.Parameters.AddWithValue("@to", To.ToString(dtinfo));

            DataTable dt = new DataTable();

            OpenConnection();

            oleda.Fill(dt);

            CloseConnection();

            return dt;
        }

        public DataTable NavClientDetailsUsername(string Username, DateTime From, DateTime To)
        {
            OleDbDataAdapter oleda = null;

            if (Username != "*")
            {
                oleda = new OleDbDataAdapter("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE rfc931 = ? AND realdatetime >= ? AND realdatetime <= ? GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@rfc931", Username);
            }
            else
            {
                // count(clientip) here is the number of requests per user.
                oleda = new OleDbDataAdapter("SELECT rfc931 , count(clientip) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY rfc931 ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
            }

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            oleda.SelectCommand.Parameters.AddWithValue("@from", From.ToString(dtinfo));
            oleda.SelectCommand.Parameters.AddWithValue("@to", To.ToString(dtinfo));

            DataTable dt = new DataTable();

            OpenConnection();

            oleda.Fill(dt);

            CloseConnection();

            return dt;
        }

        /// <summary>
        /// Retrieve and return info about clients involved for the specified domain.
        /// Results will be filtered with the selected period.
        /// The query will output clientip and totrequests involved.
        /// </summary>
        /// <param name="Domain">The domain name to search for...</param>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>A valid DataReader</returns>
        public IDataReader NavClientInvolved(string Domain, DateTime From, DateTime To)
        {
            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            OleDbCommand cmd = new OleDbCommand("SELECT distinct clientip FROM accesslog WHERE domainurl = ? AND (realdatetime >= ? AND realdatetime <= ?) ORDER BY clientip ASC",m_conn);
            
            cmd.Parameters.AddWithValue("@domainurl", Domain);
            cmd.Parameters.AddWithValue("@from", From.ToString(dtinfo));
            cmd.Parameters.AddWithValue("@to", To.ToString(dtinfo));

            OpenConnection();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Retrieve and return info about clients involved for the specified domain.
        /// Results will be filtered with the selected period.
        /// The query will output clientip and totrequests involved.
        /// </summary>
        /// <param name="Domain">The domain name to search for...</param>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>A valid DataReader</returns>
        public IDataReader NavClientInvolvedDetails(string Domain, string Client, DateTime From, DateTime To)
        {
            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(domainurl) AS requests,(SUM(reqsize)/1000000) AS totbytes FROM accesslog WHERE domainurl = ? AND clientip = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY clientip", m_conn);

            cmd.Parameters.AddWithValue("@domainurl", Domain);
            cmd.Parameters.AddWithValue("@clientip", Client);
            cmd.Parameters.AddWithValue("@from", From.ToString(dtinfo));
            cmd.Parameters.AddWithValue("@to", To.ToString(dtinfo));

            OpenConnection();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        ///  Retrieve and return info about clients involved for the specified domain.
        /// </summary>
        /// <param name="Client">Search Detail Client</param>
        /// <param name="Domain">Search Detail Domain</param>
        /// <returns>A DataTable with results</returns>
        /// <param name="From">From Date</param>
        /// <param name="To">To Date</param>
        public DataTable NavMimeTypesStats(string Domain, string Client, string Username, DateTime From, DateTime To)
        {
            OleDbDataAdapter oleda = null;

            // Each branch matches one combination of null filters. A non-null Client together with
            // a non-null Username matches no branch, so at most one of the two may be set.
            if (Domain == null && Client == null && Username == null)
            {
                // statistics for every request.
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype,(sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE realdatetime >= ? AND realdatetime <= ? GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
            }

            if (Domain != null && Client == null && Username == null)
            {
                // statistics for every client requested the Domain
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype,(sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE domainurl = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@domainurl", Domain);
            }

            if (Domain != null && Client != null && Username == null)
            {
                // status for the domain requested by the specified client
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE domainurl = ? AND clientip = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@domainurl", Domain);
                oleda.SelectCommand.Parameters.AddWithValue("@clientip", Client);
            }

            if (Domain != null && Client == null && Username != null)
            {
                // status for the domain requested by the specified username
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE domainurl = ? AND rfc931 = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@domainurl", Domain);
                oleda.SelectCommand.Parameters.AddWithValue("@rfc931", Username);
            }

            if (Domain == null && Client != null && Username == null)
            {
                // statistics for every domain requested by the specified client
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE clientip = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@clientip", Client);
            }

            if (Domain == null && Client == null && Username != null)
            {
                // statistics for every domain requested by the specified username
                oleda = new OleDbDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog WHERE rfc931 = ? AND (realdatetime >= ? AND realdatetime <= ?) GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
                oleda.SelectCommand.Parameters.AddWithValue("@username", Username);
            }

            DateTimeFormatInfo dtinfo = new CultureInfo("en-US", true).DateTimeFormat;

            // The date markers come last in every query above, so they are always added after the
            // filter parameters.
            oleda.SelectCommand.Parameters.AddWithValue("@from", From.ToString(dtinfo));
            oleda.SelectCommand.Parameters.AddWithValue("@to", To.ToString(dtinfo));

            DataTable dt = new DataTable();

            OpenConnection();

            oleda.Fill(dt);

            CloseConnection();

            return dt;
        }

        #endregion
    }
}
