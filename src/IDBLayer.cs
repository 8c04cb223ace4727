using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Data;

namespace dotTraf
{
    /// <summary>
    /// Selects which IDBLayer implementation backs an archive.
    /// </summary>
    public enum ArchiveType { Microsoft_Access, PostgreSQL };

    public enum LogImportResult { Ok, Skipped, Jumped };

    /// <summary>
    /// Interface used to implement generic classes related to database. This will be useful
    /// when we would start extending support to other realdbms.
    /// </summary>
    public interface IDBLayer
    {
        IDbCommand GetCommand(string QueryString);

        bool CreateDatabase();

        bool ValidateDatabase();

        int GetDBVersion();

        void CompactDatabase();

        void ImportFromDatabase(ArchiveInformation SourceDB, Label Verbose, ProgressBar ConversionProgressBar);

        /// <summary>
        /// Records receives a row count taken separately from the returned reader. On failure the
        /// reader is null.
        /// </summary>
        IDataReader GetAllRows(string Table, out int Records);

        /// <summary>
        /// Retrieve an array of valid database in the source filesystem.
        /// </summary>
        string[] RetrieveValidDatabase();

        /// <summary>
        /// Used to test a valid connection.
        /// </summary>
        /// <param name="Error"></param>
        /// <returns></returns>
        bool TestConnection(out string Error);

        /// <summary>
        /// Open connection to database
        /// </summary>
        void OpenConnection();

        /// <summary>
        /// Close connection to database
        /// </summary>
        void CloseConnection();

        /// <summary>
        /// Returns a valid IDBParameter
        /// </summary>
        /// <param name="ParameterName">The parameter name</param>
        /// <param name="ParameterValue">The parameter value</param>
        /// <returns>A valid IDataParameter</returns>
        IDbDataParameter GetDBParameter(string ParameterName, object ParameterValue);

        /// <summary>
        /// This function is used to change Postgre parameters marker with standard "?"
        /// </summary>
        /// <param name="Query">The Query Object</param>
        void NormalizeQuery(IDbCommand Query);

        /// <summary>
        /// Returns a valid IDataAdapter for the resolvetable
        /// </summary>
        /// <returns>IDataAdapter</returns>
        IDataAdapter GetResolveTableAdapter();

        /// <summary>
        /// Get distinct clients existing in the accesslog.
        /// </summary>
        /// <param name="From">From DateTime</param>
        /// <param name="To">To DateTime</param>
        /// <returns>A valid IDataReader</returns>
        IDataReader GetDistinctClients(DateTime From, DateTime To);

        IDataReader GetDistinctUsername(DateTime From, DateTime To);

        IDataReader ReportTopClients(DateTime From, DateTime To);

        IDataReader ReportTopDomains(DateTime From, DateTime To);

        IDataReader ReportTopUsers(DateTime From, DateTime To);

        IDataReader ReportClientDetails(string Client, DateTime From, DateTime To);

        /// <summary>
        /// An empty Domain, a ClientIP of "*" or a null Username each mean no filter on that
        /// column, as the implementations interpret them.
        /// </summary>
        IDataReader GetRequestsDetails(string Domain, string ClientIP, string Username);

        DataTable NavClientDetails(string Client, DateTime From, DateTime To);

        DataTable NavClientDetailsUsername(string Username, DateTime From, DateTime To);

        IDataReader NavClientInvolved(string Domain, DateTime From, DateTime To);

        IDataReader NavClientInvolvedDetails(string Domain, string Client, DateTime From, DateTime To);

        /// <summary>
        /// A null argument means that dimension is not filtered. The implementation shown accepts
        /// at most one of Client and Username.
        /// </summary>
        DataTable NavMimeTypesStats(string Domain, string Client, string Username, DateTime From, DateTime To);
    }

}
