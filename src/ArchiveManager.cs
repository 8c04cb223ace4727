using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace dotTraf
{
    /// <summary>
    /// This class manages the dotTraf database.
    /// </summary>
    public sealed class ArchiveManager
    {
        #region Variables
        private SqlCeConnection m_sqlConnection;
        private string m_archiveFile;
        #endregion

        #region Properties
        public SqlCeConnection SQLConnection
        {
            get { return m_sqlConnection; }
            set { m_sqlConnection = value; }
        }
        public string ArchiveFile
        {
            get { return m_archiveFile; }
            set { m_archiveFile = value; }
        }
        #endregion

        #region Constructor
        public ArchiveManager(string ArchiveFile)
        {
            try
            {
                // Initialize the sql connection (in use in every query)
                m_sqlConnection = new SqlCeConnection("Data Source=#FILENAME#;max database size=4000;Persist Security Info=False;".Replace("#FILENAME#", ArchiveFile));
                // Open database connection
                m_sqlConnection.Open();
                // Stores filename
                m_archiveFile = ArchiveFile;
                // Check for Database Version
                if (!_CheckVersion())
                {
                    System.Windows.Forms.MessageBox.Show("Impossible to open an older archive format without convert it!", Program.APP_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // On refusal or a failed upgrade, the connection is closed and both fields
                    // are cleared. Callers have to check SQLConnection for null before making any
                    // query.
                    m_archiveFile = "";
                    m_sqlConnection.Close();
                    m_sqlConnection = null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Program.APP_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // m_archiveFile is not cleared on this path, so it may still hold the name even
                // though the connection is gone.
                if (m_sqlConnection != null) m_sqlConnection.Close();
                m_sqlConnection = null;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Read the best N Virtual Servers in the specified Number
        /// </summary>
        /// <param name="Number"></param>
        public List<DomainInfo> GetTopDomains(Int64 Number)
        {
            List<DomainInfo> result = new List<DomainInfo>();
            // Bandwidth is the sum of reqsize divided by 1,000,000.0. For example, 2,500,000 bytes
            // gives 2.5. The ".0" forces floating-point division instead of integer division.
            SqlCeCommand cmd = new SqlCeCommand("SELECT domainurl,COUNT(domainurl) AS requests, SUM(reqsize)/1000000.0 AS bandw FROM access_log GROUP BY domainurl ORDER BY requests DESC", m_sqlConnection);
            SqlCeDataReader reader = cmd.ExecuteReader();
            Int64 i = 0;
            while (reader.Read())
            {
                // All grouped rows are read, but only the first Number are kept. If Number is zero
                // or negative, the result is an empty list.
                if (i++ >= Number) break;
                // The numbers are parsed back from their text form using the current culture. This
                // relies on ToString and double.Parse using the same decimal separator.
                result.Add(new DomainInfo(reader["domainurl"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandw"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get detailed count of the requests of a single virtual server
        /// </summary>
        public DataTable GetDetailedRequestsByDomain(string Domain)
        {
            DataSet ds = new DataSet();
            // But fill() method need an open connection...
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM access_log WHERE domainurl=@domain ORDER BY realdatetime ASC", m_sqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@domain", Domain);
            da.Fill(ds);
            // Return only the first table.
            return ds.Tables[0];
        }

        /// <summary>
        /// Read the best N ClientAddress in the specified Number
        /// </summary>
        /// <param name="Number"></param>
        public List<IPInfo> GetTopIPAddress(Int64 Number)
        {
            List<IPInfo> result = new List<IPInfo>();
            SqlCeCommand cmd = new SqlCeCommand("SELECT clientaddress,COUNT(clientaddress) AS requests, SUM(reqsize)/1000000.0 AS bandw FROM access_log GROUP BY clientaddress ORDER BY requests DESC", m_sqlConnection);
            SqlCeDataReader reader = cmd.ExecuteReader();
            Int64 i = 0;
            while (reader.Read())
            {
                // Same limit as in GetTopDomains: the loop stops after Number entries, and Number
                // <= 0 returns an empty list.
                if (i++ >= Number) break;
                result.Add(new IPInfo(reader["clientaddress"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandw"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get top Domain requests of the specified IPAddress
        /// </summary>
        /// <param name="IPAddress"></param>
        public List<DomainInfo> GetIPDetails(string IPAddress)
        {
            List<DomainInfo> result = new List<DomainInfo>();
            // The results cover every domain for this address, with no limit on how many are
            // returned.
            SqlCeCommand cmd = new SqlCeCommand("SELECT domainurl,COUNT(domainurl) AS requests,sum(reqsize)/1000000.0 AS bandwidth FROM access_log WHERE clientaddress=@clientip GROUP BY domainurl ORDER BY requests DESC", m_sqlConnection);
            cmd.Parameters.AddWithValue("@clientip", IPAddress);
            SqlCeDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                result.Add(new DomainInfo(reader["domainurl"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandwidth"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get the involved client addresses of a Virtual Server
        /// </summary>
        /// <param name="Domain"></param>
        public List<IPInfo> GetInvolvedIP(string Domain)
        {
            List<IPInfo> result = new List<IPInfo>();
            // The results cover every client address for this domain, with no limit on how many
            // are returned.
            SqlCeCommand cmd = new SqlCeCommand("SELECT clientaddress,COUNT(clientaddress) AS requests,sum(reqsize)/1000000.0 AS bandwidth FROM access_log WHERE domainurl=@domain GROUP BY clientaddress ORDER BY requests DESC", m_sqlConnection);
            cmd.Parameters.AddWithValue("@domain", Domain);
            SqlCeDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                result.Add(new IPInfo(reader["clientaddress"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandwidth"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get detailed information of every requests for a virtual server relatively to a client ip
        /// </summary>
        /// <param name="Domain"></param>
        /// <param name="ClientAddress"></param>
        public DataTable GetDetailedRequestsByIP(string Domain, string ClientAddress)
        {
            DataSet ds = new DataSet();
            // But fill() method need an open connection...
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM access_log WHERE domainurl=@domain and clientaddress=@clientaddress ORDER BY realdatetime ASC", m_sqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@domain", Domain);
            da.SelectCommand.Parameters.AddWithValue("@clientaddress", ClientAddress);
            da.Fill(ds);
            // Return only the first table.
            return ds.Tables[0];
        }

        /// <summary>
        /// Return a datatable with all day most active in requests and byte transfered for a clientAddress
        /// </summary>
        /// <param name="ClientAddress"></param>
        public DataTable DayByDayIP(string ClientAddress)
        {
            DataSet ds = new DataSet();
            // Style 102 renders the date as yyyy.mm.dd. Sorting this text therefore gives
            // chronological order, and every row for a given day falls into one group.
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT CONVERT(nvarchar,realdatetime,102) AS onlydate, COUNT(clientaddress) AS requests, SUM(reqsize)/1000000.0 AS bandw FROM access_log WHERE clientaddress=@clientaddress GROUP BY CONVERT(nvarchar,realdatetime,102) ORDER BY CONVERT(nvarchar,realdatetime,102) ASC", m_sqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@clientaddress", ClientAddress);
            da.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Read the best N Identdatas in the specified Number
        /// </summary>
        /// <param name="Number"></param>
        public List<IdentInfo> GetTopIdent(Int64 Number)
        {
            List<IdentInfo> result = new List<IdentInfo>();
            // COUNT(ident) skips nulls, so a NULL ident group always reports zero requests,
            // although its bandwidth is still summed.
            SqlCeCommand cmd = new SqlCeCommand("SELECT ident,COUNT(ident) AS requests, SUM(reqsize)/1000000.0 AS bandw FROM access_log GROUP BY ident ORDER BY requests DESC", m_sqlConnection);
            SqlCeDataReader reader = cmd.ExecuteReader();
            Int64 i = 0;
            while (reader.Read())
            {
                // The loop stops after Number entries. If Number <= 0, the result is empty.
                if (i++ >= Number) break;
                result.Add(new IdentInfo(reader["ident"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandw"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get top Domain requests of the specified Identity
        /// </summary>
        /// <param name="Identity"></param>
        public List<DomainInfo> GetIdentDetails(string Identity)
        {
            List<DomainInfo> result = new List<DomainInfo>();
            SqlCeCommand cmd = new SqlCeCommand("SELECT domainurl,COUNT(domainurl) AS requests,sum(reqsize)/1000000.0 AS bandwidth FROM access_log WHERE ident=@ident GROUP BY domainurl ORDER BY requests DESC", m_sqlConnection);
            cmd.Parameters.AddWithValue("@ident", Identity);
            SqlCeDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                result.Add(new DomainInfo(reader["domainurl"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandwidth"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get the involved Identities of a Virtual Server
        /// </summary>
        /// <param name="Domain"></param>
        public List<IdentInfo> GetInvolvedIdent(string Domain)
        {
            List<IdentInfo> result = new List<IdentInfo>();
            SqlCeCommand cmd = new SqlCeCommand("SELECT ident,COUNT(ident) AS requests,sum(reqsize)/1000000.0 AS bandwidth FROM access_log WHERE domainurl=@domain GROUP BY ident ORDER BY requests DESC", m_sqlConnection);
            cmd.Parameters.AddWithValue("@domain", Domain);
            SqlCeDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                result.Add(new IdentInfo(reader["ident"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandwidth"].ToString())));
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Get detailed information of every requests for a virtual server relatively to a Identdata
        /// </summary>
        /// <param name="Domain"></param>
        /// <param name="Identity"></param>
        public DataTable GetDetailedRequestsByIdentity(string Domain, string Identity)
        {
            DataSet ds = new DataSet();
            // But fill() method need an open connection...
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM access_log WHERE domainurl=@domain and ident=@ident ORDER BY realdatetime ASC", m_sqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@domain", Domain);
            da.SelectCommand.Parameters.AddWithValue("@ident", Identity);
            da.Fill(ds);
            // Return only the first table.
            return ds.Tables[0];
        }

        /// <summary>
        /// Return a datatable with all day most active in requests and byte transfered for a Identdata
        /// </summary>
        /// <param name="Ident"></param>
        public DataTable DayByDayIdent(string Ident)
        {
            DataSet ds = new DataSet();
            // COUNT(clientaddress) counts the rows for this identity that have a non-null client
            // address, not a separate count of identities.
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT CONVERT(nvarchar,realdatetime,102) AS onlydate, COUNT(clientaddress) AS requests, SUM(reqsize)/1000000.0 AS bandw FROM access_log WHERE ident=@ident GROUP BY CONVERT(nvarchar,realdatetime,102) ORDER BY CONVERT(nvarchar,realdatetime,102) ASC", m_sqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@ident", Ident);
            da.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Read the best N MIME types in the specified Number
        /// </summary>
        /// <param name="Number"></param>
        public List<MIMEInfo> GetTopMIMEType(Int64 Number)
        {
            List<MIMEInfo> result = new List<MIMEInfo>();
            // A NULL contenttype group reports zero requests, because COUNT skips nulls.
            SqlCeCommand cmd = new SqlCeCommand("SELECT contenttype,COUNT(contenttype) as requests, SUM(reqsize)/1000000.0 as bandw FROM access_log GROUP BY contenttype ORDER BY requests DESC", m_sqlConnection);
            SqlCeDataReader reader = cmd.ExecuteReader();

            Int64 i = 0;
            while (reader.Read())
            {
                // The loop stops after Number entries. If Number <= 0, the result is empty.
                if (i++ >= Number) break;
                result.Add(new MIMEInfo(reader["contenttype"].ToString(), Int64.Parse(reader["requests"].ToString()), double.Parse(reader["bandw"].ToString())));
            }
            reader.Close();
            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Check database version and if requested perform an upgrade quering all information of the database to a newer version.
        /// </summary>
        private Boolean _CheckVersion()
        {
            SqlCeCommand cmd = new SqlCeCommand("SELECT value FROM properties WHERE id='DB_VERSION'", m_sqlConnection);
            // Read database version from archive (i.e. "3.1") and see if it's the current one or not.
            String version = cmd.ExecuteScalar().ToString();
            // Any value other than the current version counts as old. Only "3.0" has a conversion
            // below; any other version cannot be opened, even when the user agrees to update.
            if (version != Program.DB_CURRENT_VERSION)
            {
                // Ask user for conformation
                if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("The selected archive has an older version, do you want to update it ?\n\nIf you press No you cannot read this archive!", Program.APP_NAME, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                {
                    try
                    {
                        // Get the sql update query to execute depending on which version to convert
                        switch (version)
                        {
                            #region 3.0 Conversion
                            case "3.0":
                                {
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                    // Retrieve the sql script from the embedded resource
                                    Stream manifestStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("dotTraf.SQL.30to31.sql");
                                    TextReader tr = new StreamReader(manifestStream);
                                    // The upgrade script is run one line at a time, so each
                                    // statement in the embedded resource has to fit on a single
                                    // line. The lines run in one transaction: if a statement
                                    // fails, none of them stays applied.
                                    SqlCeTransaction tx = m_sqlConnection.BeginTransaction();
                                    try
                                    {
                                        String sql = tr.ReadLine();
                                        while (sql != null)
                                        {
                                            // Create a new command
                                            cmd = new SqlCeCommand(sql, m_sqlConnection, tx);
                                            // and execute it
                                            cmd.ExecuteNonQuery();
                                            sql = tr.ReadLine();
                                        }
                                        tx.Commit();
                                    }
                                    finally
                                    {
                                        // Rolls back what ran, unless it was committed
                                        tx.Dispose();
                                        tr.Close();
                                        manifestStream.Close();
                                    }
                                    // Compacting happens here, while the connection is still open.
                                    // CompactArchive closes it, swaps the file and reopens it.
                                    CompactArchive();
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    break;
                                }
                            #endregion
                            default:
                                // There is no conversion from this version
                                return false;
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        System.Windows.Forms.MessageBox.Show(ex.Message, Program.APP_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Get archive information
        /// </summary>
        /// <returns></returns>
        public ArchiveInfo GetArchiveInfo()
        {
            ArchiveInfo ai = new ArchiveInfo();
            SqlCeCommand cmd = null;
            // In the first version of the Archive Manager this table doesn't exist!
            try
            {
                cmd = new SqlCeCommand("SELECT value FROM properties WHERE id='DB_VERSION'", m_sqlConnection);
                // Archives that have no properties table throw here, and the version is then shown
                // as "Unknown!".
                ai.DBVersion = cmd.ExecuteScalar().ToString();
            }
            catch (Exception)
            {
                ai.DBVersion = "Unknown!";
            }
            try
            {
                cmd = new SqlCeCommand("SELECT COUNT(timestamp) FROM access_log", m_sqlConnection);
                // COUNT(timestamp) leaves out rows whose timestamp is null.
                ai.RecordsCount = Int64.Parse(cmd.ExecuteScalar().ToString());
                cmd = new SqlCeCommand("SELECT MIN(realdatetime) FROM access_log", m_sqlConnection);
                // On an empty table MIN returns DBNull, which turns into an empty string. Parsing
                // that throws, and the catch below leaves the dates at their defaults.
                ai.FirstDatetime = DateTime.Parse(cmd.ExecuteScalar().ToString(), CultureInfo.CurrentCulture);
                cmd = new SqlCeCommand("SELECT MAX(realdatetime) FROM access_log", m_sqlConnection);
                // The dates are parsed from text using the current culture. If this fails,
                // FirstDatetime keeps the value already set.
                ai.LastDatetime = DateTime.Parse(cmd.ExecuteScalar().ToString(), CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
            }
            return ai;
        }

        /// <summary>
        /// Compact the Database to reduce unused space
        /// </summary>
        public void CompactArchive()
        {
            // Connection must be closed!
            m_sqlConnection.Close();
            // Builds the engine from the connection's own string, so it compacts the same file the
            // connection was opened on. The connection was closed just before, because compacting
            // needs the file free of open connections.
            SqlCeEngine engine = new SqlCeEngine(m_sqlConnection.ConnectionString);
            // The compacted copy gets a name made from the current tick count, for example
            // "638000000000000000.sdf". It is a relative path, so it lands in the process's
            // current directory.
            string tempdb = DateTime.Now.Ticks.ToString() + ".sdf";
            engine.Compact("Data Source=#FILENAME#;max database size=4000;Persist Security Info=False;".Replace("#FILENAME#", tempdb));
            // The original file is deleted only after Compact has returned. If Compact throws, the
            // original stays in place and the connection is left closed.
            System.IO.File.Delete(m_archiveFile);
            System.IO.File.Move(tempdb, m_archiveFile);
            // Reopens the same connection object on the compacted file, so later queries on
            // m_sqlConnection keep working after an upgrade.
            m_sqlConnection.Open();
        }

        /// <summary>
        /// Close the database connection
        /// </summary>
        public void Close()
        {
            // The constructor leaves m_sqlConnection null when the archive could not be opened.
            if (m_sqlConnection != null && m_sqlConnection.State != System.Data.ConnectionState.Closed)
                m_sqlConnection.Close();
        }
        #endregion
    }
}
