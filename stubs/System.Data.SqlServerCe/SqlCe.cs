// Stand-in for SQL Server Compact's data provider (System.Data.SqlServerCe), which runs on Windows
// only. It holds just the members dotTraf calls and hands the work on to SQLite through
// Mono.Data.Sqlite, so an archive is an SQLite file. T-SQL that SQLite lacks is translated here.
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public string ConnectionString
        {
            get { return Inner.ConnectionString; }
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        /// <summary>
        /// Rolls the transaction back unless it was committed.
        /// </summary>
        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        // CONVERT(nvarchar,<column>,102) renders a date as yyyy.mm.dd.
        private static readonly Regex ConvertStyle102 = new Regex(@"CONVERT\s*\(\s*nvarchar\s*,\s*([^,()]+?)\s*,\s*102\s*\)", RegexOptions.IgnoreCase);

        internal readonly SqliteCommand Inner = new SqliteCommand();
        private readonly SqlCeParameterCollection m_parameters;

        /// <summary>
        /// Unlike SqlCeCommand, which accepts a null connection, this stub reads connection.Inner
        /// and throws on null; the three-argument form does the same with a null transaction.
        /// </summary>
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            m_parameters = new SqlCeParameterCollection(Inner.Parameters);
            CommandText = commandText;
            Inner.Connection = connection.Inner;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
            : this(commandText, connection)
        {
            Inner.Transaction = transaction.Inner;
        }

        public string CommandText
        {
            get { return Inner.CommandText; }
            // Unlike SqlCeCommand, which keeps the text as set, this stub rewrites each
            // CONVERT(nvarchar, x, 102) into strftime('%Y.%m.%d', x), so the getter returns the
            // rewritten text.
            set { Inner.CommandText = ConvertStyle102.Replace(value, "strftime('%Y.%m.%d',$1)"); }
        }

        public SqlCeParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(Inner.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection m_inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner)
        {
            m_inner = inner;
        }

        public void AddWithValue(string parameterName, object value)
        {
            m_inner.AddWithValue(parameterName, value);
        }

        public void Clear()
        {
            m_inner.Clear();
        }
    }

    public sealed class SqlCeDataReader
    {
        private readonly SqliteDataReader m_inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            m_inner = inner;
        }

        public object this[string name]
        {
            get { return m_inner[name]; }
        }

        public bool Read()
        {
            return m_inner.Read();
        }

        public void Close()
        {
            m_inner.Close();
        }
    }

    public sealed class SqlCeDataAdapter
    {
        internal readonly SqliteDataAdapter Inner = new SqliteDataAdapter();
        private SqlCeCommand m_selectCommand;

        public SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public SqlCeCommand SelectCommand
        {
            get { return m_selectCommand; }
            set { m_selectCommand = value; Inner.SelectCommand = value.Inner; }
        }

        public int Fill(DataSet dataSet)
        {
            return Inner.Fill(dataSet);
        }

        public int Update(DataTable dataTable)
        {
            return Inner.Update(dataTable);
        }
    }

    /// <summary>
    /// Gives the adapter the INSERT, UPDATE and DELETE commands that Update needs.
    /// </summary>
    public sealed class SqlCeCommandBuilder
    {
        private readonly SqliteCommandBuilder m_inner;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            m_inner = new SqliteCommandBuilder(adapter.Inner);
        }
    }

    public sealed class SqlCeEngine
    {
        private readonly string m_connectionString;

        public SqlCeEngine(string connectionString)
        {
            m_connectionString = connectionString;
        }

        /// <summary>
        /// Writes a compacted copy of the archive to the file the destination string names.
        /// </summary>
        public void Compact(string destConnectionString)
        {
            using (SqliteConnection source = new SqliteConnection(m_connectionString))
            {
                source.Open();
                SqliteCommand vacuum = new SqliteCommand("VACUUM INTO @dest", source);
                vacuum.Parameters.AddWithValue("@dest", new SqliteConnectionStringBuilder(destConnectionString).DataSource);
                vacuum.ExecuteNonQuery();
            }
        }
    }
}
