using System;
using System.Data;
using System.Data.SqlServerCe;

namespace dotTraf
{
  /// <summary>
  /// This class stores IP-Name pairs for quick lookups.
  /// </summary>
  public class Names
  {
    private string m_id;
    private string m_description;
    private SqlCeConnection m_connection;

    public virtual string ID
    {
      get { return m_id; }
      set { m_id = value; }
    }

    public virtual string Description
    {
      get { return m_description; }
      set { m_description = value; }
    }

    /// <summary>
    /// Constructor method. Takes just a data connection object.
    /// </summary>
    /// <param name="Connection">Connection for querying.</param>
    public Names(SqlCeConnection Connection)
    {
      // The connection is stored as given; Save and Insert run their commands on it directly, so
      // it must be open when they are called.
      this.m_connection = Connection;
    }

    /// <summary>
    /// Constructor method. Takes all fields for a new object and data connection.
    /// </summary>
    /// <param name="ID">Name identifier.</param>
    /// <param name="Description">Name's description.</param>
    /// <param name="Connection">Connection for querying.</param>
    public Names(String ID, String Description, SqlCeConnection Connection)
    {
      this.m_id = ID;
      this.m_description = Description;
      this.m_connection = Connection;
    }

    /// <summary>
    /// Saves the name-description pair to the data table.
    /// </summary>
    public void Save()
    {
      // Only changes a row whose resip already matches ID; if none exists, nothing is written, and
      // Insert must be used for new pairs.
      using (SqlCeCommand updateCommand = new SqlCeCommand("UPDATE resolvetable SET resname=@resname WHERE resip=@resip", m_connection))
      {
        updateCommand.Parameters.AddWithValue("@resip", this.m_id);
        updateCommand.Parameters.AddWithValue("@resname", this.m_description);
        updateCommand.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Inserts a name-description pair into the data table.
    /// </summary>
    public void Insert()
    {
      // ID goes to resip and Description to resname.
      using (SqlCeCommand insertCommand = new SqlCeCommand("INSERT INTO resolvetable (resip,resname) VALUES (@resip,@resname)", m_connection))
      {
        insertCommand.Parameters.AddWithValue("@resip", this.m_id);
        insertCommand.Parameters.AddWithValue("@resname", this.m_description);
        insertCommand.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Returns a DataTable of name-description pairs.
    /// </summary>
    /// <returns>DataTable of pairs for the sorted list.</returns>
    public DataTable List()
    {
      DataSet ds = new DataSet();
      // Returns the single filled table, which is empty when the table has no rows.
      SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM resolvetable ORDER BY resip ASC", m_connection);
      da.Fill(ds);
      return ds.Tables[0];
    }

    /// <summary>
    /// Returns a SqlCeDataAdapter for the name-description pairs, sorted by ID.
    /// </summary>
    /// <returns>Data Adapter for sorted names</returns>
    public SqlCeDataAdapter GetAdapter()
    {
      SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM resolvetable ORDER BY resip ASC", m_connection);
      // The command builder attaches itself to the adapter and generates its insert, update and
      // delete commands from the SELECT, so edits made through the adapter can be written back.
      // This needs a primary key or unique column on resolvetable.
      new SqlCeCommandBuilder(da);
      return da;
    }
  }
}
