/*
 * Builds SQL Server Compact archive files for the tests, each under a fresh name in the tests' own
 * folder, which Ui's static constructor creates. EmptyArchive copies the program's embedded
 * database to a new file, and Archive fills that copy with six requests through Add. Archive30
 * builds a database in the older layout with its own table names. Scalar reads one value back from
 * any of these files. Each method opens and closes its own connection, except Add, which writes
 * through an open connection its caller owns.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace dotTraf.Tests
{
    /// <summary>
    /// Archives made for the tests: a copy of the program's empty archive, with requests from
    /// three clients and users, to three domains, of three MIME types, on two days.
    /// </summary>
    internal static class Sample
    {
        public static string NewPath()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call names a new file
            // and tests never share an archive.
            return Path.Combine(Ui.Folder, Guid.NewGuid().ToString("N") + ".sdf");
        }

        public static string EmptyArchive()
        {
            string path = NewPath();
            // GetManifestResourceStream returns null when no resource has this name, so a renamed
            // resource makes CopyTo throw.
            using (Stream resource = typeof(frmMain).Assembly.GetManifestResourceStream("dotTraf.dt.sdf"))
            using (FileStream file = File.Create(path))
            {
                resource.CopyTo(file);
            }
            return path;
        }

        public static string Archive()
        {
            string path = EmptyArchive();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            // Totals traced from the rows: alice 3 requests, bob 2, carol 1; the 13th has 7000
            // bytes and the 14th has 503000; text/html appears 4 times; all six come to 510000
            // bytes.
            Add(connection, "2007-12-13 09:00:00", "192.168.1.100", "alice", "http://www.example.com", "text/html", 1500);
            Add(connection, "2007-12-13 09:00:05", "192.168.1.100", "alice", "http://www.example.com", "image/png", 2500);
            Add(connection, "2007-12-13 10:30:00", "192.168.1.101", "bob", "http://news.example.org", "text/html", 3000);
            Add(connection, "2007-12-14 08:15:00", "192.168.1.100", "alice", "http://news.example.org", "text/html", 1000);
            Add(connection, "2007-12-14 11:00:00", "192.168.1.102", "carol", "http://files.example.net", "application/zip", 500000);
            Add(connection, "2007-12-14 17:45:00", "192.168.1.101", "bob", "http://www.example.com", "text/html", 2000);
            connection.Close();
            return path;
        }

        public static void Add(SqlCeConnection connection, string when, string client, string ident, string domain, string mime, long size)
        {
            // The caller's connection must already be open. The timestamp, elapsed time, log tag,
            // method and hierarchy are fixed, and the domain fills both domainurl and fullurl.
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO access_log (timestamp,clientaddress,elapsedtime,logtag,reqsize,reqmethod,domainurl,fullurl,ident,hierarchy,contenttype,realdatetime) VALUES (0,@client,10,'TCP_MISS/200',@size,'GET',@domain,@domain,@ident,'DIRECT/10.0.0.1',@mime,@when)", connection);
            cmd.Parameters.AddWithValue("@client", client);
            cmd.Parameters.AddWithValue("@size", size);
            cmd.Parameters.AddWithValue("@domain", domain);
            cmd.Parameters.AddWithValue("@ident", ident);
            cmd.Parameters.AddWithValue("@mime", mime);
            // The text is parsed into a DateTime so that realdatetime gets a date value rather
            // than a string.
            cmd.Parameters.AddWithValue("@when", DateTime.Parse(when));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// An archive of the 3.0 layout, with two requests.
        /// </summary>
        public static string Archive30()
        {
            string path = NewPath();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            // The DB_VERSION row marks the file as 3.0. The table is accesslog, with columns such
            // as clientip, rfc931 and mimetype, unlike the access_log table that Add writes. It
            // holds one request from dave of 1000 bytes and one from erin of 2000 bytes.
            foreach (string sql in new[] {
                "CREATE TABLE properties (id nvarchar(50), value nvarchar(255))",
                "INSERT INTO properties (id, value) VALUES ('DB_VERSION', '3.0')",
                "CREATE TABLE accesslog (timestampunix float, clientip nvarchar(50), elapsedtime int, logtag nvarchar(50), reqsize bigint, reqmethod nvarchar(20), domainurl nvarchar(255), fullurl ntext, rfc931 nvarchar(100), hierarchy nvarchar(100), mimetype nvarchar(100), realdatetime datetime)",
                "INSERT INTO accesslog VALUES (1197581912.435, '10.1.1.1', 100, 'TCP_MISS/200', 1000, 'GET', 'http://a.example', 'http://a.example/x', 'dave', 'DIRECT/10.0.0.1', 'text/html', '2007-12-13 21:38:32')",
                "INSERT INTO accesslog VALUES (1197668400.0, '10.1.1.2', 100, 'TCP_MISS/200', 2000, 'GET', 'http://b.example', 'http://b.example/y', 'erin', 'DIRECT/10.0.0.1', 'image/gif', '2007-12-14 21:40:00')" })
            {
                // The statements run in list order, so each table exists before its rows are
                // inserted.
                new SqlCeCommand(sql, connection).ExecuteNonQuery();
            }
            connection.Close();
            return path;
        }

        /// <summary>
        /// Returns the first column of the first row; ExecuteScalar gives null when the query
        /// yields no rows.
        /// </summary>
        public static object Scalar(string path, string sql)
        {
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            object value = new SqlCeCommand(sql, connection).ExecuteScalar();
            connection.Close();
            return value;
        }
    }
}
