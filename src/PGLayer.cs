/*
 * Wraps one PostgreSQL archive of web access-log records (client address, URL, size, elapsed time,
 * MIME type) behind the IDBLayer calls the rest of the program makes. Those calls cover connection
 * tests, database creation and structure upgrade, import from another archive, and the queries
 * behind reports and navigation views. Server, database and credentials come from the
 * ArchiveInformation given to the constructor and are spliced into a connection string whenever a
 * fresh NpgsqlConnection is built. The single m_conn field is shared state: methods that call
 * _CreateConnection replace it, while the report and navigation queries reuse whatever connection
 * the last such call left. Readers returned with CommandBehavior.CloseConnection close that
 * connection themselves; the others need CloseConnection afterwards.
 */
using System;
using System.Data;
using Npgsql;
using System.Windows.Forms;
using System.Globalization;

namespace dotTraf
{
	/// <summary>
	/// Summary description for PGLayer.
	/// </summary>
	public class PGLayer : IDBLayer
	{
		#region Constructors
		/// <summary>
		/// Copies the archive's server, database name, user and password into fields; no connection
		/// object exists until a method calls _CreateConnection.
		/// </summary>
		public PGLayer(ArchiveInformation DBInfo)
			: base()
		{
			m_dbInfo = DBInfo;
			m_Server = m_dbInfo.Server;
			m_Database = m_dbInfo.DBName;
			m_User = m_dbInfo.Username;
			m_Password = m_dbInfo.Password;
		}
		/// <summary>
		/// Leaves every field null; methods that build a connection string or use m_conn then have
		/// no server, database or credentials to work with.
		/// </summary>
		public PGLayer()
			: base()
		{
		}
		#endregion
		#region Private members
		/// <summary>
		/// Server, database, user and password are read only when _CreateConnectionString builds a
		/// new string.
		/// </summary>
		private string m_Server;
		private string m_Database;
		private string m_User;
		private string m_Password;
		/// <summary>
		/// The connection every command here uses. Each _CreateConnection call replaces it with a
		/// new, closed object, so a command created before that call still holds the previous
		/// connection.
		/// </summary>
		private NpgsqlConnection m_conn;
		/// <summary>
		/// Rebuilt on every _CreateConnection call and read only when the next connection is
		/// created.
		/// </summary>
		private string m_ConnectionString;
		private ArchiveInformation m_dbInfo;
		#endregion

		#region Private Method
		/// <summary>
		/// Create the PG connection string
		/// </summary>
		private void _CreateConnectionString(string Database)
		{
			// The port is fixed at 5432. The four placeholders are filled below with the values
			// inserted as they are, e.g. server db1 and database logs give
			// "Server=db1;Database=logs;...".
			m_ConnectionString = "Server=#SRV#;Database=#DB#;User=#USR#;Password=#PSW#;Port=5432;";

			m_ConnectionString = m_ConnectionString.Replace("#SRV#", m_Server);
			m_ConnectionString = m_ConnectionString.Replace("#DB#", Database);
			m_ConnectionString = m_ConnectionString.Replace("#USR#", m_User);
			m_ConnectionString = m_ConnectionString.Replace("#PSW#", m_Password);
		}

		/// <summary>
		/// Create the PG internal connection
		/// </summary>
		private void _CreateConnection(string Database)
		{
			// Takes the database as an argument rather than from m_Database, so server-level work
			// can target template1 with the same server and credentials.
			_CreateConnectionString(Database);
			m_conn = new NpgsqlConnection(m_ConnectionString);
		}

		/// <summary>
		/// Quote a PG identifier
		/// </summary>
		private static string _QuoteIdentifier(string Name)
		{
			// Wraps the name in double quotes and doubles any inner quote, e.g. a"b becomes
			// "a""b". Null is treated as empty and gives a pair of quotes.
			return "\"" + (Name ?? string.Empty).Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// Update the call database structure
		/// </summary>
		private bool _UpdateDatabase(int DBVersion)
		{
			// due to the progressiv increase in database structure this statement control
			// wether the database should be upgraded or not
			if (DBVersion == 2)
				return true;

			// Any version other than 2 asks the user first; answering No returns false and leaves
			// the database as it is.
			if (DialogResult.Yes == MessageBox.Show("This database is an older version and need to be upgraded to the latest version.\nDo you want to upgrade your database ?",
												   Program.APP_TITLE, MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{
				try
				{
					// The upgrade script is chosen by the current version, e.g. version 1 loads
					// the embedded resource ending in PGupgradedb1.sql. It runs as one command on
					// its own open/close cycle.
					NpgsqlCommand UpgradeCommand = new NpgsqlCommand(ArchiveManagement.GetSQLEmbeddedResourceUTF8("dotTraf.Resources.SQLScripts.PGupgradedb" + DBVersion.ToString() + ".sql"), m_conn);
					m_conn.Open();
					UpgradeCommand.ExecuteNonQuery();
					m_conn.Close();

					// The new structure version is recorded only after the script succeeded; if
					// the script throws, the versions row keeps the old number and the catch
					// returns false.
					UpgradeCommand = new NpgsqlCommand("update versions set dbversion = '" + 2.ToString() + "'", m_conn);
					m_conn.Open();
					UpgradeCommand.ExecuteNonQuery();
					m_conn.Close();

					return true;
				}
				catch (Exception ex)
				{
					// Closes here because either command may have thrown while the connection was
					// open.
					m_conn.Close();
					MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Checks only that the server and credentials accept a login, by connecting to template1
		/// rather than the configured database. Any exception's message is passed back through
		/// Error. It also replaces m_conn with that template1 connection.
		/// </summary>
		public bool TestConnection(out string Error)
		{
			_CreateConnection("template1");
			try
			{
				m_conn.Open();
				m_conn.Close();
				Error = string.Empty;
				return true;
			}
			catch (Exception ex)
			{
				Error = ex.Message;
				return false;
			}
		}
		/// <summary>
		/// Opens the current m_conn without creating a new one, so it relies on an earlier call
		/// that set m_conn, such as GetCommand or GetDBVersion.
		/// </summary>
		public void OpenConnection()
		{
			try
			{
				// A failure is shown to the user and rethrown, so callers do not go on to run their
				// command on a closed connection.
				m_conn.Open();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, Program.APP_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				throw;
			}
		}
		/// <summary>
		/// Closes the current m_conn. Callers need it after readers opened without
		/// CommandBehavior.CloseConnection and after adapter fills.
		/// </summary>
		public void CloseConnection()
		{
			m_conn.Close();
		}

		/// <summary>
		/// Binds the command to a new, closed connection to the configured database; the caller
		/// opens it, e.g. through OpenConnection.
		/// </summary>
		public IDbCommand GetCommand(string QueryString)
		{
			// Every question mark in the text, including one inside a quoted literal, becomes a
			// colon. For example "where clientip = ?ip" turns into "where clientip = :ip", the
			// named-parameter form Npgsql reads.
			_CreateConnection(m_Database);

			// If query contains a ? swich it to :
			QueryString = QueryString.Replace("?", ":");

			// Create Pg guery
			return new NpgsqlCommand(QueryString, m_conn);		
		}

		/// <summary>
		/// Runs three steps, each on its own open/close cycle: create the database from template1,
		/// run the structure script in it, then insert structure version 2, the value
		/// _UpdateDatabase treats as current. Any failure shows the message and returns false.
		/// Steps already done are not undone.
		/// </summary>
		public bool CreateDatabase()
		{
			try
			{
				// Names are quoted with _QuoteIdentifier, so capitals and spaces keep their exact
				// form. ENCODING 'UNICODE' is PostgreSQL's alias for UTF8. Using template0 lets
				// the new database's encoding differ from template1's.
				string NcreateDatabase = "CREATE DATABASE ###DB### WITH OWNER = ###OWNER### ENCODING = 'UNICODE' TEMPLATE = template0 TABLESPACE = pg_default;";
				NcreateDatabase = NcreateDatabase.Replace("###DB###", _QuoteIdentifier(m_Database));
				NcreateDatabase = NcreateDatabase.Replace("###OWNER###", _QuoteIdentifier(m_User));

				// The target database does not exist yet, so this step connects to template1.
				_CreateConnection("template1");
				NpgsqlCommand CreateDatabaseCommand = new NpgsqlCommand(NcreateDatabase, m_conn);
				m_conn.Open();
				CreateDatabaseCommand.ExecuteNonQuery();
				m_conn.Close();

				// Create the database structure
				_CreateConnection(m_Database);
				// The script name is built from version 2, PGcreatedb2.sql, matching the version
				// inserted just after it.
				string create = ArchiveManagement.GetSQLEmbeddedResourceUTF8("dotTraf.Resources.SQLScripts.PGcreatedb" + 2.ToString() + ".sql");
				NpgsqlCommand createCommand = new NpgsqlCommand(create, m_conn);
				m_conn.Open();
				createCommand.ExecuteNonQuery();
				m_conn.Close();

				NpgsqlCommand createTableVersion = new NpgsqlCommand("insert into versions values ('" + 2.ToString() + "')", m_conn);
				m_conn.Open();
				createTableVersion.ExecuteNonQuery();
				m_conn.Close();

				return true;
			}
			catch (Exception ex)
			{
				if (m_conn != null) m_conn.Close();
				MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Returns true only when the version could be read and was already 2 or was upgraded
		/// successfully. Any exception counts as invalid.
		/// </summary>
		public bool ValidateDatabase()
		{
			try
			{
				// Retrieve database structure version; 0 means it could not be read, and such a
				// database is not valid
				int DbStructVersion = GetDBVersion();
				if (DbStructVersion == 0) return false;
				// Upgrade structure if old
				return _UpdateDatabase(DbStructVersion);
			}
			catch (Exception)
			{	// For a corrupt database return always false
				return false;
			}
		}

		/// <summary>
		/// Lists every database on the server, templates included, by connecting to template1. The
		/// array is sized by count(*) and then filled in the order the second query returns names.
		/// OpenConnection shows and rethrows a failure to connect.
		/// </summary>
		public string[] RetrieveValidDatabase()
		{
			_CreateConnection("template1");
			NpgsqlCommand GetDB = new NpgsqlCommand("select count(*) from pg_database", m_conn);
			OpenConnection();

			// count(*) yields a PostgreSQL bigint, which Npgsql returns as a long, hence the cast.
			long DBCount = (long)GetDB.ExecuteScalar();
			string[] DBs = new string[DBCount];

			NpgsqlCommand GetDBI = new NpgsqlCommand("select datname from pg_database", m_conn);
			NpgsqlDataReader DBNames = GetDBI.ExecuteReader();

			long c = 0;
			while (DBNames.Read())
			{
				DBs[c++] = DBNames["datname"].ToString();
			}
			DBNames.Close();
			CloseConnection();
			return DBs;
		}
		/// <summary>
		/// Copies rows from another archive into this one, choosing tables by the source's
		/// structure version. Version 1 copies accesslog, and version 2 copies accesslog and
		/// resolvetable. Any other version, including 0 when it cannot be read, returns without
		/// copying. Rows are inserted one at a time while the label and progress bar report
		/// progress. Exceptions are not caught here and reach the caller.
		/// </summary>
		public void ImportFromDatabase(ArchiveInformation SourceDB, Label Verbose, ProgressBar ConversionProgressBar)
		{
			DBFactory SourcedbFactory = new DBFactory(SourceDB);
			IDBLayer SourcedbLayer = SourcedbFactory.GetTheLayer();
			_CreateConnection(m_Database);

			int DBStructVer = SourcedbLayer.GetDBVersion();
			switch (DBStructVer)
			{
				case 1:
					// The INSERT has no column list, so the twelve parameters are matched to
					// accesslog's columns by position. The target table's column order must
					// therefore match this list.
					NpgsqlCommand SqlCommand = new NpgsqlCommand("INSERT INTO accesslog " +
										" VALUES (:timestampunix,:clientip,:elapsedtime,:logtag,:reqsize,:reqmethod,:domainurl,:fullurl,:rfc931,:hierarchy,:mimetype,:realdatetime)", m_conn);


					m_conn.Open();
					int Rows = 0;
					IDataReader dataReader = SourcedbLayer.GetAllRows("accesslog", out Rows);
					// Maximum is the row count the source reports. Value is incremented once per
					// row below, and this branch does not reset it first.
					ConversionProgressBar.Maximum = Rows;

					Verbose.Text = "Conversion Progress -> Table : [accesslog]";
					Verbose.Refresh();
					while (dataReader.Read())
					{
						// Parameters are cleared and rebuilt for each row, so the single command
						// object is reused with that row's values.
						SqlCommand.Parameters.Clear();
						SqlCommand.Parameters.Add(new NpgsqlParameter("timestampunix", dataReader["timestampunix"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", dataReader["clientip"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("elapsedtime", dataReader["elapsedtime"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("logtag", dataReader["logtag"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("reqsize", dataReader["reqsize"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("reqmethod", dataReader["reqmethod"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", dataReader["domainurl"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("fullurl", dataReader["fullurl"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("rfc931", dataReader["rfc931"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("hierarchy", dataReader["hierarchy"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("mimetype", dataReader["mimetype"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("realdatetime", dataReader["realdatetime"]));

						SqlCommand.ExecuteNonQuery();

						ConversionProgressBar.Value += 1;
						// Refreshing the parent repaints both the label and the bar on each row
						// while this loop holds the thread.
						Verbose.Parent.Refresh();
					}
					dataReader.Close();
					m_conn.Close();
					break;
				// Version 2 repeats the accesslog copy and then copies resolvetable, the
				// address-to-name table that the client queries also read.
				case 2:
					SqlCommand = new NpgsqlCommand("INSERT INTO accesslog " +
								" VALUES (:timestampunix,:clientip,:elapsedtime,:logtag,:reqsize,:reqmethod,:domainurl,:fullurl,:rfc931,:hierarchy,:mimetype,:realdatetime)", m_conn);

					m_conn.Open();
					Rows = 0;
					dataReader = SourcedbLayer.GetAllRows("accesslog", out Rows);
					ConversionProgressBar.Maximum = Rows;

					Verbose.Text = "Conversion Progress -> Table : [accesslog]";
					Verbose.Refresh();

					while (dataReader.Read())
					{
						SqlCommand.Parameters.Clear();
						SqlCommand.Parameters.Add(new NpgsqlParameter("timestampunix", dataReader["timestampunix"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", dataReader["clientip"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("elapsedtime", dataReader["elapsedtime"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("logtag", dataReader["logtag"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("reqsize", dataReader["reqsize"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("reqmethod", dataReader["reqmethod"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", dataReader["domainurl"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("fullurl", dataReader["fullurl"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("rfc931", dataReader["rfc931"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("hierarchy", dataReader["hierarchy"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("mimetype", dataReader["mimetype"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("realdatetime", dataReader["realdatetime"]));

						SqlCommand.ExecuteNonQuery();

						ConversionProgressBar.Value += 1;
						Verbose.Parent.Refresh();
					}
					dataReader.Close();
					m_conn.Close();

					// Table resolvetable
					SqlCommand = new NpgsqlCommand("INSERT INTO resolvetable " +
										" VALUES (:resip,:resname)", m_conn);


					m_conn.Open();
					Rows = 0;
					dataReader = SourcedbLayer.GetAllRows("resolvetable", out Rows);
					// Reset to 0 before the second table, so the bar counts resolvetable rows
					// against its own maximum.
					ConversionProgressBar.Value = 0;
					ConversionProgressBar.Maximum = Rows;

					Verbose.Text = "Conversion Progress -> Table : [resolvetable]";
					Verbose.Refresh();
					while (dataReader.Read())
					{
						SqlCommand.Parameters.Clear();
						SqlCommand.Parameters.Add(new NpgsqlParameter("resip", dataReader["resip"]));
						SqlCommand.Parameters.Add(new NpgsqlParameter("resname", dataReader["resname"]));
						SqlCommand.ExecuteNonQuery();

						ConversionProgressBar.Value += 1;
						Verbose.Parent.Refresh();
					}
					dataReader.Close();
					m_conn.Close();
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Reads the value from the versions table of the configured database on a new connection.
		/// Any failure, such as a missing table, no row, non-numeric text or no connection, shows
		/// the message and returns 0, which ValidateDatabase treats as unreadable.
		/// </summary>
		public int GetDBVersion()
		{
			_CreateConnection(m_Database);
			try
			{
				NpgsqlCommand VersionCommand = new NpgsqlCommand("select dbversion from versions", m_conn);
				m_conn.Open();
				// The value is parsed from its text form, so a stored '2' and an integer 2 both
				// give 2.
				int DBVersion = int.Parse(VersionCommand.ExecuteScalar().ToString());
				m_conn.Close();
				return DBVersion;
			}
			catch (Exception ex)
			{
				m_conn.Close();
				MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 0;
			}
		}

		public IDataReader GetAllRows(string Table, out int Records)
		{
			Records = 0;
			return null;
		}
		/// <summary>
		/// VACUUM FULL rewrites the configured database's tables to return unused space. Errors are
		/// shown and not passed on.
		/// </summary>
		public void CompactDatabase()
		{
			_CreateConnection(m_Database);
			try
			{
				NpgsqlCommand VacuumCommand = new NpgsqlCommand("VACUUM FULL", m_conn);
				m_conn.Open();
				VacuumCommand.ExecuteNonQuery();
				m_conn.Close();
			}
			catch (Exception ex)
			{
				m_conn.Close();
				MessageBox.Show(ex.Message, Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public IDbDataParameter GetDBParameter(string ParameterName, object ParameterValue)
		{
			return new NpgsqlParameter(ParameterName.Replace("@", "pg"), ParameterValue);
		}

		/// <summary>
		/// Rewrites a literal "VALUES()" in the command text into a list of the command's parameter
		/// names in collection order, e.g. parameters pga and pgb give "VALUES(pga,pgb)". The
		/// trailing comma is cut by dropping the last character, so with no parameters the "(" is
		/// dropped instead and the text becomes "VALUES)". Text without "VALUES()" is left
		/// unchanged.
		/// </summary>
		public void NormalizeQuery(IDbCommand Query)
		{
			string SqlOriginal = Query.CommandText;
			string NewSQL = "VALUES(";

			foreach (IDbDataParameter SqlParameter in Query.Parameters)
			{
				NewSQL += SqlParameter.ParameterName + ",";
			}

			NewSQL = NewSQL.Substring(0, NewSQL.Length - 1) + ")";
			Query.CommandText = SqlOriginal.Replace("VALUES()", NewSQL);
			return;
		}
		/// <summary>
		/// Builds an adapter over resolvetable, sorted by address, on a new connection. The command
		/// builder attaches itself to the adapter and supplies insert, update and delete commands
		/// from the select. ContinueUpdateOnError makes Update mark failing rows with an error and
		/// carry on.
		/// </summary>
		public IDataAdapter GetResolveTableAdapter()
		{
			_CreateConnection(m_Database);
			NpgsqlDataAdapter Adapter = new NpgsqlDataAdapter("SELECT * FROM resolvetable ORDER BY resip ASC", m_conn);
			new NpgsqlCommandBuilder(Adapter);
			Adapter.ContinueUpdateOnError = true;
			return Adapter;
		}
		/// <summary>
		/// Returns one row per client address seen in the range, with its resolved name or null
		/// when resolvetable has no row for it. Closing the reader closes the connection.
		/// </summary>
		public IDataReader GetDistinctClients(DateTime From, DateTime To)
		{
			// Create Pg guery
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT clientip, " +
															"(SELECT resname FROM resolvetable WHERE resip = clientip) AS resname " +
															"FROM accesslog " +
															"WHERE realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY clientip ORDER BY clientip ASC", m_conn);

			// Dates are passed as text in the en-US pattern, month before day, so their form does
			// not depend on the machine's regional settings. PostgreSQL parses that text when
			// comparing with realdatetime, and both bounds are inclusive.
			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Returns one row per distinct rfc931 value in the range, sorted. Closing the reader
		/// closes the connection.
		/// </summary>
		public IDataReader GetDistinctUsername(DateTime From, DateTime To)
		{
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT rfc931 FROM accesslog WHERE realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY rfc931 ORDER BY rfc931 ASC", m_conn);

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Add SQL parameters compatibility needs string conversion
			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Per client it gives the request count, the byte sum divided by 1000000 and the summed
		/// elapsed time, largest byte total first. The reader is opened without
		/// CommandBehavior.CloseConnection, so the connection stays open after the reader closes
		/// until CloseConnection is called.
		/// </summary>
		public IDataReader ReportTopClients(DateTime From, DateTime To)
		{
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT clientip , (select resname from resolvetable where resip=clientip) AS resname, " +
															"count(clientip) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime " +
															"FROM accesslog " +
															"WHERE realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY clientip ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader();
		}
		/// <summary>
		/// Gives the same totals grouped by domain. The connection stays open after the reader
		/// closes, as in ReportTopClients.
		/// </summary>
		public IDataReader ReportTopDomains(DateTime From, DateTime To)
		{
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime " +
															"FROM accesslog " +
															"WHERE realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader();
		}
		/// <summary>
		/// Gives the same totals grouped by rfc931. The connection stays open after the reader
		/// closes, as in ReportTopClients.
		/// </summary>
		public IDataReader ReportTopUsers(DateTime From, DateTime To)
		{
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT rfc931 , count(rfc931) AS totreqs , (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime " +
															"FROM accesslog " +
															"WHERE realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY rfc931 ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader();
		}

		/// <summary>
		/// Gives per-domain totals for one client address, largest byte total first. The connection
		/// stays open after the reader closes, as in ReportTopClients.
		/// </summary>
		public IDataReader ReportClientDetails(string Client, DateTime From, DateTime To)
		{
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT domainurl , count(clientip) AS totreqs , " +
															"(sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottime " +
															"FROM accesslog " +
															"WHERE clientip = :clientip AND realdatetime >= :from AND realdatetime <= :to " +
															"GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", Client));
			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader();
		}

		/// <summary>
		/// Picks a query from the arguments. With ClientIP "*", a Domain lists every request to
		/// that domain and Username is ignored; an empty Domain returns null. Otherwise a non-null
		/// Username filters by rfc931 in place of ClientIP, and a non-empty Domain adds a domain
		/// filter. Each reader closes its connection when closed.
		/// </summary>
		public IDataReader GetRequestsDetails(string Domain, string ClientIP, string Username)
		{
			NpgsqlCommand SqlCommand;

			// This method builds its own connection to the configured database, so it does not
			// depend on an earlier call having set m_conn.
			_CreateConnection(m_Database);

			// A null Domain is not equal to string.Empty, so it takes the domain-filter branches
			// and is passed as a null parameter.
			if (ClientIP == "*")
			{
				if (Domain != string.Empty)
				{
					SqlCommand = new NpgsqlCommand
						("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl " +
							"from accesslog where domainurl = :domainurl order by realdatetime ASC,clientip ASC", m_conn);

					SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));

					m_conn.Open();
					return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
				}
				else
				{
					return null;
				}
			}
			else
			{
				if (Domain != string.Empty)
				{
					if (Username == null)
					{
						// Create Pg statement
						SqlCommand = new NpgsqlCommand
							("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl " +
								"from accesslog where domainurl = :domainurl and clientip = :clientip order by realdatetime ASC", m_conn);

						// Add parameters avoid sql injection
						SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
						SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", ClientIP));

						// Open the SQL connection
						m_conn.Open();
						return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
					}
					else
					{
						// Create Pg statement
						SqlCommand = new NpgsqlCommand
							("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl " +
								"from accesslog where domainurl = :domainurl and rfc931 = :rfc931 order by realdatetime ASC", m_conn);

						// Add parameters avoid sql injection
						SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
						SqlCommand.Parameters.Add(new NpgsqlParameter("rfc931", Username));

						// Open the SQL connection
						m_conn.Open();
						return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
					}
				}
				else
				{
					if (Username == null)
					{
						// Create Pg statement and add parameters
						SqlCommand = new NpgsqlCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl " +
							"from accesslog where clientip = :clientip order by realdatetime ASC,domainurl ASC", m_conn);
						SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", ClientIP));

						// Open a connection and return a reader
						m_conn.Open();
						return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
					}
					else
					{
						NpgsqlCommand SqlCommandALL = new NpgsqlCommand("select clientip,realdatetime,fullurl,logtag,reqsize,reqmethod,rfc931,hierarchy,mimetype,domainurl " +
							"from accesslog where rfc931 = :rfc931 order by realdatetime ASC,domainurl ASC", m_conn);
						SqlCommandALL.Parameters.Add(new NpgsqlParameter("rfc931", Username));

						// Open a connection and return a reader
						m_conn.Open();
						return SqlCommandALL.ExecuteReader(CommandBehavior.CloseConnection);
					}
				}
			}
		}

		/// <summary>
		/// Client "*" returns per-client totals for the range; any other value returns per-domain
		/// totals for that client. The time column is named tottimea in both. Fill leaves an
		/// already-open connection open, so CloseConnection follows it.
		/// </summary>
		public DataTable NavClientDetails(string Client, DateTime From, DateTime To)
		{
			NpgsqlDataAdapter SqlAdapter = null;
			if (Client != "*")
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) " +
												   "AS totbytes , sum(elapsedtime) AS tottimea " +
													"FROM accesslog WHERE clientip = :clientip AND realdatetime >= :from AND realdatetime <= :to " +
													"GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("clientip", Client));

			}
			else
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT clientip , count(clientip) AS totreqs , (sum(reqsize)/1000000) " +
												   "AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog " +
													"WHERE realdatetime >= :from AND realdatetime <= :to " +
													"GROUP BY clientip ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
			}

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Keep the default date intercepting regional date format
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			// Create a dataset and return dataset
			DataTable dt = new DataTable();
			OpenConnection();
			SqlAdapter.Fill(dt);
			CloseConnection();
			return dt;
		}
		/// <summary>
		/// Works like NavClientDetails but keyed by rfc931. "*" gives per-user totals with
		/// count(clientip) as the request count; any other value gives per-domain totals for that
		/// user.
		/// </summary>
		public DataTable NavClientDetailsUsername(string Username, DateTime From, DateTime To)
		{
			NpgsqlDataAdapter SqlAdapter = null;
			if (Username != "*")
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT domainurl , count(domainurl) AS totreqs , (sum(reqsize)/1000000) " +
												   "AS totbytes , sum(elapsedtime) AS tottimea " +
														"FROM accesslog WHERE rfc931 = :rfc931 AND realdatetime >= :from AND realdatetime <= :to " +
														"GROUP BY domainurl ORDER BY (sum(reqsize)/1000000) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("rfc931", Username));

			}
			else
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT rfc931 , count(clientip) AS totreqs , (sum(reqsize)/1000000) " +
												   "AS totbytes , sum(elapsedtime) AS tottimea FROM accesslog " +
														"WHERE realdatetime >= :from AND realdatetime <= :to " +
														"GROUP BY rfc931 ORDER BY (sum(reqsize)/1000000) DESC", m_conn);
			}

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Keep the default date intercepting regional date format
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			// Create a dataset and return dataset
			DataTable dt = new DataTable();
			OpenConnection();
			SqlAdapter.Fill(dt);
			CloseConnection();
			return dt;
		}

		/// <summary>
		/// Returns the distinct client addresses that requested the domain within the range,
		/// sorted. Closing the reader closes the connection.
		/// </summary>
		public IDataReader NavClientInvolved(string Domain, DateTime From, DateTime To)
		{
			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Create the select statement : access to codomain
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT distinct clientip FROM accesslog WHERE domainurl = :domainurl AND " +
																"(realdatetime >= :from AND realdatetime <= :to) " +
																"ORDER BY clientip ASC", m_conn);

			SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Gives the request count and byte total for one domain and client in the range. Since
		/// clientip is fixed, GROUP BY clientip yields at most one row, or none when nothing
		/// matches.
		/// </summary>
		public IDataReader NavClientInvolvedDetails(string Domain, string Client, DateTime From, DateTime To)
		{
			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Create statement code
			NpgsqlCommand SqlCommand = new NpgsqlCommand("SELECT COUNT(domainurl) AS requests,(SUM(reqsize)/1000000) AS totbytes FROM accesslog WHERE domainurl = :domainurl AND " +
															"clientip = :clientip AND (realdatetime >= :from AND realdatetime <= :to) " +
															"GROUP BY clientip", m_conn);

			// Prepare data pars to the statement avoid sql injection
			SqlCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
			SqlCommand.Parameters.Add(new NpgsqlParameter("clientip", Client));
			SqlCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));

			OpenConnection();
			return SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Chooses the query by which of Domain, Client and Username are non-null. The six blocks
		/// test disjoint combinations, so at most one assigns SqlAdapter. Client with Username, or
		/// all three set, leaves SqlAdapter null, and the parameter lines below then throw
		/// NullReferenceException. Rows give the mime type, its count, bytes and time, most
		/// frequent first.
		/// </summary>
		public DataTable NavMimeTypesStats(string Domain, string Client, string Username, DateTime From, DateTime To)
		{

			NpgsqlDataAdapter SqlAdapter = null;
			if (Domain == null && Client == null && Username == null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype,(sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) " +
													"AS tottimea FROM accesslog WHERE realdatetime >= :from AND realdatetime <= :to " +
													"GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);
			}
			if (Domain != null && Client == null && Username == null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype,(sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) " +
													"AS tottimea FROM accesslog WHERE domainurl = :domainurl AND (realdatetime >= :from AND realdatetime <= :to) " +
													"GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
			}
			if (Domain != null && Client != null && Username == null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) " +
													"AS tottimea FROM accesslog WHERE domainurl = :domainurl AND clientip = :clientip " +
													"AND (realdatetime >= :from AND realdatetime <= :to) GROUP BY mimetype " +
													"ORDER BY count(mimetype) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("clientip", Client));
			}
			if (Domain != null && Client == null && Username != null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) " +
													"AS tottimea FROM accesslog WHERE domainurl = :domainurl AND rfc931 = :rfc931 " +
													"AND (realdatetime >= :from AND realdatetime <= :to) GROUP BY mimetype " +
													"ORDER BY count(mimetype) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("domainurl", Domain));
				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("rfc931", Username));
			}

			if (Domain == null && Client != null && Username == null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea" +
												   " FROM accesslog WHERE clientip = :clientip AND (realdatetime >= :from AND realdatetime <= :to) " +
												   " GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("clientip", Client));
			}


			if (Domain == null && Client == null && Username != null)
			{
				SqlAdapter = new NpgsqlDataAdapter("SELECT mimetype,count(mimetype) AS totmimetype, (sum(reqsize)/1000000) AS totbytes , sum(elapsedtime) AS tottimea" +
												   " FROM accesslog WHERE rfc931 = :rfc931 AND (realdatetime >= :from AND realdatetime <= :to) " +
												   " GROUP BY mimetype ORDER BY count(mimetype) DESC", m_conn);

				SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("rfc931", Username));
			}

			DateTimeFormatInfo usDtfi = new CultureInfo("en-US").DateTimeFormat;

			// Keep the default date intercepting regional date format
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("from", From.ToString(usDtfi)));
			SqlAdapter.SelectCommand.Parameters.Add(new NpgsqlParameter("to", To.ToString(usDtfi)));
			// Create a dataset and return dataset
			DataTable dt = new DataTable();
			OpenConnection();
			SqlAdapter.Fill(dt);
			CloseConnection();
			return dt;
		}
		#endregion
	}
}
