/*
 * Holds one access-log row as an object and reads report tables from the accesslog table through
 * the connection passed to its constructor. Every query keeps rows whose realdatetime lies between
 * the two given times, both bounds included, and returns the first table of a filled DataSet. The
 * two statistics queries group requests, sum elapsed time and request size, and price the
 * megabytes with a caller-given rate. They then add a formatted time column. Equality and hashing
 * use only the Unix time and the client address, and TreeNodeClient is a TreeNode carrying an
 * address, a description and an RFC931 value.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace dotTraf
{
    /// <summary>
    /// AccessLog model class representation.
    /// </summary>
    public class AccessLog
    {
        /// <summary>
        /// Shared with the caller; no method here opens or closes it, though an adapter's Fill
        /// opens a closed connection for the length of the call.
        /// </summary>
        private SqlCeConnection m_connection;

        public AccessLog(SqlCeConnection Connection)
        {
            m_connection = Connection;
        }

        #region Properties
        /// <summary>
        /// Stored as double, so a ten-digit Unix time keeps its milliseconds.
        /// </summary>
        public virtual double TimestampUnix
        {
            get { return m_timestampUnix; }
            set { m_timestampUnix = value; }
        }

        public virtual string ClientIP
        {
            get { return m_clientIP; }
            set { m_clientIP = value; }
        }

        public virtual int ElapsedTime
        {
            get { return m_elapsedTime; }
            set { m_elapsedTime = value; }
        }

        public virtual string LogTag
        {
            get { return m_logTag; }
            set { m_logTag = value; }
        }

        public virtual int ReqSize
        {
            get { return m_reqSize; }
            set { m_reqSize = value; }
        }

        public virtual string ReqMethod
        {
            get { return m_reqMethod; }
            set { m_reqMethod = value; }
        }

        public virtual string DomainURL
        {
            get { return m_domainURL; }
            set { m_domainURL = value; }
        }


        public virtual string FullURL
        {
            get { return m_fullURL; }
            set { m_fullURL = value; }
        }

        public virtual string Rfc931
        {
            get { return m_rfc931; }
            set { m_rfc931 = value; }
        }

        public virtual string Hierarchy
        {
            get { return m_hierarchy; }
            set { m_hierarchy = value; }
        }

        public virtual string MIMEType
        {
            get { return m_mimeType; }
            set { m_mimeType = value; }
        }

        public virtual DateTime RealDatetime
        {
            get { return m_realDatetime; }
            set { m_realDatetime = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Hashes the same fields that Equals compares, so equal entries match in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            // Entries with the same time and a null address hash alike, which matches Equals,
            // where two null addresses compare equal.
            return TimestampUnix.GetHashCode() ^ (ClientIP == null ? 0 : ClientIP.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            AccessLog c = obj as AccessLog;
            if (c == null) { return false; }
            // Timestamps must match exactly as doubles and addresses as case-sensitive ordinal
            // strings; every other field is ignored, so two different requests from one client at
            // the same stamp count as equal.
            if (c.TimestampUnix == this.TimestampUnix && c.ClientIP == this.ClientIP)
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// To CRUD method getters.
        /// </summary>
        public DataTable GetDistinctClients(DateTime From, DateTime To, bool IP)
        {
            DataSet ds = new DataSet();
            SqlCeDataAdapter adp = new SqlCeDataAdapter();
            // The address form LEFT JOINs resolvetable, so addresses without a resolved name still
            // appear, with a null resname; otherwise distinct ident values are listed instead.
            if (IP)
            {
                adp.SelectCommand = new SqlCeCommand("SELECT DISTINCT clientip, resname FROM accesslog LEFT JOIN resolvetable ON clientip = resip WHERE realdatetime >= @from AND realdatetime <= @to ORDER BY clientip ASC", m_connection);
            }
            else //RFC931
            {
                adp.SelectCommand = new SqlCeCommand("SELECT DISTINCT rfc931 FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to ORDER BY rfc931 ASC", m_connection);
            }
            adp.SelectCommand.Parameters.AddWithValue("@from", From);
            adp.SelectCommand.Parameters.AddWithValue("@to", To);
            adp.Fill(ds);
            return ds.Tables[0];
        }
		
        /// <summary>
        /// Returns one row per domain for one client or, with ID "*", for all clients, ordered by
        /// request count. Sitebandwidth divides the summed bytes by 1,000,000.0 and extracost
        /// multiplies that by ExtraCost: 2,500,000 bytes at 0.10 give 2.5 and 0.25.
        /// </summary>
        public DataTable GetVisitedSites(DateTime From, DateTime To, string ID, bool IP, decimal ExtraCost)
		{
			DataSet ds = new DataSet();
            SqlCeDataAdapter adp = new SqlCeDataAdapter();
            if (IP)
            {
                adp.SelectCommand = new SqlCeCommand("SELECT domainurl,count(domainurl) AS siterequests,SUM(elapsedtime) AS sitetime, (SUM(reqsize)/1000000.0) AS sitebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND clientip#op#@clientip GROUP BY domainurl  ORDER BY siterequests DESC", m_connection);
                adp.SelectCommand.Parameters.AddWithValue("@clientip", ID);
            }
            else //RFC931
            {
                adp.SelectCommand = new SqlCeCommand("SELECT domainurl,count(domainurl) AS siterequests,SUM(elapsedtime) AS sitetime, (SUM(reqsize)/1000000.0) AS sitebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND rfc931#op#@rfc931 GROUP BY domainurl ORDER BY siterequests DESC", m_connection);
                adp.SelectCommand.Parameters.AddWithValue("@rfc931", ID);
            }
            // With "*" the filter becomes <> "*", which keeps every row whose value is neither
            // null nor the literal "*"; any other ID keeps only that exact value. The placeholder
            // has to be replaced before Fill, since "#op#" is not SQL.
            if (ID == "*")
            {
                adp.SelectCommand.CommandText = adp.SelectCommand.CommandText.Replace("#op#", "<>");
            }
            else
			{
				adp.SelectCommand.CommandText = adp.SelectCommand.CommandText.Replace("#op#", "=");
			}
			adp.SelectCommand.Parameters.AddWithValue("@from", From);
			adp.SelectCommand.Parameters.AddWithValue("@to", To);
			adp.SelectCommand.Parameters.AddWithValue("@extracost", ExtraCost);
			adp.Fill(ds);
			// The added column holds the text that Utilities.ComposeTotalTimeString makes from
			// each row's sitetime sum; the sum passes through ToString and decimal.Parse, so both
			// run under the current culture.
			ds.Tables[0].Columns.Add(new DataColumn("sitetimeformatted", typeof(string)));
			foreach (DataRow row in ds.Tables[0].Rows)
			{
                row["sitetimeformatted"] = Utilities.ComposeTotalTimeString(decimal.Parse(row["sitetime"].ToString()));
			}
			// Marks all rows Unchanged, so the values written into the added column are not
			// reported as pending edits by GetChanges or a later adapter Update.
			ds.Tables[0].AcceptChanges();
            return ds.Tables[0];
        }

        /// <summary>
        /// IsDomain takes precedence: with it, ID is a domain and ViewIP is ignored; otherwise ID
        /// is a client address when ViewIP is set and an ident value when not. Rows are grouped by
        /// MIME type, and typerequests counts the non-null domainurl values of each type.
        /// </summary>
        public DataTable GetMIMEStatistics(DateTime From, DateTime To, string ID, decimal ExtraCost, bool IsDomain, bool ViewIP)
        {
            DataSet ds = new DataSet();
            SqlCeDataAdapter adp = new SqlCeDataAdapter();
            if (IsDomain)
            {
                adp.SelectCommand = new SqlCeCommand("SELECT mimetype,count(domainurl) AS typerequests,SUM(elapsedtime) AS typetime, (SUM(reqsize)/1000000.0) AS typebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND domainurl=@domainurl GROUP BY mimetype ORDER BY typerequests DESC", m_connection);
                adp.SelectCommand.Parameters.AddWithValue("@domainurl", ID);
            }
            else if (ViewIP)
            {
                // Here the "*" case picks a whole statement rather than a placeholder, with the
                // same meaning: every value that is neither null nor the literal "*".
                if (ID == "*")
                {
                    adp.SelectCommand = new SqlCeCommand("SELECT mimetype,count(domainurl) AS typerequests,SUM(elapsedtime) AS typetime, (SUM(reqsize)/1000000.0) AS typebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND clientip<>@clientip GROUP BY mimetype ORDER BY typerequests DESC", m_connection);
                }
                else
                {
                    adp.SelectCommand = new SqlCeCommand("SELECT mimetype,count(domainurl) AS typerequests,SUM(elapsedtime) AS typetime, (SUM(reqsize)/1000000.0) AS typebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND clientip=@clientip GROUP BY mimetype ORDER BY typerequests DESC", m_connection);
                }
                adp.SelectCommand.Parameters.AddWithValue("@clientip", ID);
            }
            else//rfc931
            {
                if (ID == "*")
                {
                    adp.SelectCommand = new SqlCeCommand("SELECT mimetype,count(domainurl) AS typerequests,SUM(elapsedtime) AS typetime, (SUM(reqsize)/1000000.0) AS typebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND rfc931<>@rfc931 GROUP BY mimetype ORDER BY typerequests DESC", m_connection);
                }
                else
                {
                    adp.SelectCommand = new SqlCeCommand("SELECT mimetype,count(domainurl) AS typerequests,SUM(elapsedtime) AS typetime, (SUM(reqsize)/1000000.0) AS typebandwidth, ((SUM(reqsize)/1000000.0) * @extracost) AS extracost FROM accesslog WHERE realdatetime >= @from AND realdatetime <= @to AND rfc931=@rfc931 GROUP BY mimetype ORDER BY typerequests DESC", m_connection);
                }
                adp.SelectCommand.Parameters.AddWithValue("@rfc931", ID);
            }

			adp.SelectCommand.Parameters.AddWithValue("@from", From);
			adp.SelectCommand.Parameters.AddWithValue("@to", To);
			adp.SelectCommand.Parameters.AddWithValue("@extracost", ExtraCost);
			adp.Fill(ds);
			// The same formatting and AcceptChanges steps as in GetVisitedSites, applied to the
			// typetime sum.
			ds.Tables[0].Columns.Add(new DataColumn("typetimeformatted", typeof(string)));
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				row["typetimeformatted"] = Utilities.ComposeTotalTimeString(decimal.Parse(row["typetime"].ToString()));
			}
			ds.Tables[0].AcceptChanges();
			return ds.Tables[0];
        }

        #region Private fields
        private double m_timestampUnix;
        private string m_clientIP;
        private int m_elapsedTime;
        private string m_logTag;
        private int m_reqSize;
        private string m_reqMethod;
        private string m_domainURL;
        private string m_fullURL;
        private string m_rfc931;
        private string m_hierarchy;
        private string m_mimeType;
        private DateTime m_realDatetime;
        #endregion
    }

    /// <summary>
    /// Representation of a Client/User entry
    /// on TreeView control node.
    /// </summary>
    public class TreeNodeClient: TreeNode
    {
        //Properties
        public string IPAddress
        {
            get { return m_ipAddress; }
            set { m_ipAddress = value;  }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value;  }
        }
        public string RFC931
        {
            get { return m_rfc931; }
            set { m_rfc931 = value; }
        }

        #region Private fields
        /// <summary>
        /// Plain storage: the node's displayed Text is not derived from these values and is set
        /// separately on the base TreeNode.
        /// </summary>
        private string m_ipAddress;
        private string m_description;
        private string m_rfc931;
        #endregion
    }//~End of TreeNodeClient
}
