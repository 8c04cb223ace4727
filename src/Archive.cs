using System;
using System.IO;
using System.Data.SqlServerCe;

namespace dotTraf
{
  /// <summary>
  /// This is a very simple object for archive manipulation.
  /// </summary>
  [Serializable]
  public class Archive
  {
    private string       m_databaseName;
    /// <summary>
    /// This FileInfo is saved inside the options file, so the options binder must keep allowing
    /// FileInfo.
    /// </summary>
    private FileInfo     m_databaseFileInfo;

    public string DatabaseName
    {
      get { return m_databaseName; }
      set { m_databaseName = value; }
    }

    public FileInfo DatabaseFileInfo
    {
      get { return m_databaseFileInfo; }
      set { m_databaseFileInfo = value; }
    }

    /// <summary>
    /// Constructor method.
    /// </summary>
    public Archive()
    {
    }
  }
}
