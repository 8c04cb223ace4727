using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace dotTraf
{
  /// <summary>
  /// Stores all configuration options and serializes/deserializes them into/from a simple datafile.
  /// It contains a static method to check the correct location for said datafile as well.
  /// </summary>
  [Serializable]
  public class Options
  {
    private Boolean m_excludeListed;
    private ArrayList m_importExclusions;
    private Decimal m_megabytecost;
    private Boolean m_useProxy;
    private String  m_proxyServer;
    private Int16   m_proxyPort;
    private String  m_proxyUser;
    private String  m_proxyPassword;
    private Archive m_latestArchiveLoaded;
    
    public Boolean ExcludeListed 
    {
      get  { return m_excludeListed; }
      set  { m_excludeListed = value; }
    }

    public ArrayList ImportExclusions
    {
      get { return m_importExclusions; }
      set { m_importExclusions = value; }
    }

    public Decimal MegaByteCost
    {
      get { return m_megabytecost; }
      set { m_megabytecost = value; }
    }

    public Boolean UseProxy
    {
      get { return m_useProxy; }
      set { m_useProxy = value; }
    }

    public String ProxyServer
    {
      get { return m_proxyServer; }
      set { m_proxyServer = value; }
    }

    public Int16 ProxyPort
    {
      get { return m_proxyPort; }
      set { m_proxyPort = value; }
    }

    public String ProxyUser
    {
      get { return m_proxyUser; }
      set { m_proxyUser = value; }
    }

    public String ProxyPassword
    {
      get { return m_proxyPassword; }
      set { m_proxyPassword = value; }
    }

    public Archive LatestArchiveLoaded
    {
      get { return m_latestArchiveLoaded; }
      set { m_latestArchiveLoaded = value; }
    }

    /// <summary>
    /// Constructor method.
    /// </summary>
    public Options()
    {
    }

    /// <summary>
    /// Deserializes all options from a simple file and returns the resulting object.
    /// </summary>
    public Options DeSerialize()
    {
      // If no file exists, the current values are written first so the read below always finds a
      // file; on a first run this returns a copy of the calling object's values.
      if (!File.Exists(Program.APP_DATAFILE))
      {
        this.Serialize();
      }

      FileStream stream = new FileStream(Program.APP_DATAFILE, FileMode.Open);
      BinaryFormatter formatter = new BinaryFormatter();
      // The binder limits which types may be read back; any other type name in the file aborts
      // loading with a SerializationException.
      formatter.Binder = new OptionsBinder();

      // The "as" cast yields null if the root object in the file is not an Options.
      Options current;
      try
      {
        current = formatter.Deserialize(stream) as Options;
      }
      finally
      {
        stream.Close();
      }
      
      return current;
    }

    /// <summary>
    /// Serializes all options and saves them to the proper file.
    /// </summary>
    public void Serialize()
    {
      // Stores an empty exclusion list instead of null, so an object loaded later always has a
      // list to enumerate.
      if (this.ImportExclusions == null)
      {
        this.ImportExclusions = new ArrayList();
      }
      
      FileStream stream = new FileStream(Program.APP_DATAFILE, FileMode.OpenOrCreate);
      BinaryFormatter formatter = new BinaryFormatter();
      
      formatter.Serialize(stream, this);
      stream.Close();
    }

    /// <summary>
    /// This method checks for the existence of the data folder and creates it if needed.
    /// </summary>
    public static void CheckEnvironment()
    {
      if (!Directory.Exists(Program.APP_DATAFOLDER))
      {
        Directory.CreateDirectory(Program.APP_DATAFOLDER);
      }
    }

    /// <summary>
    /// This method clears the temporary files from the program's data folder.
    /// </summary>
    public static void ClearTempFiles()
    {
      // Only .html files are removed; any other file in the data folder is left in place.
      String[] filelist = Directory.GetFiles(Program.APP_DATAFOLDER, "*.html");
      foreach (String file in filelist)
      {
        File.Delete(file);
      }
    }

    /// <summary>
    /// Restricts the types that may be read back from the options file.
    /// </summary>
    private sealed class OptionsBinder : SerializationBinder
    {
      /// <summary>
      /// Every class type in the saved graph must be listed here: Options itself, the Archive in
      /// LatestArchiveLoaded, the ArrayList of exclusions and the FileInfo inside Archive. A new
      /// field of another type needs an entry here, or loading the options file fails.
      /// </summary>
      private static readonly Type[] AllowedTypes = new Type[]
      {
        typeof(Options),
        typeof(Archive),
        typeof(ArrayList),
        typeof(FileInfo)
      };

      public override Type BindToType(String assemblyName, String typeName)
      {
        foreach (Type allowed in AllowedTypes)
        {
          // Matching uses the full type name only; the assembly name is ignored.
          if (allowed.FullName == typeName)
          {
            return allowed;
          }
        }
        throw new SerializationException("Unexpected type in options file: " + typeName);
      }
    }
  }
}
