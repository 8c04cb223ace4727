/*
 * Holds, as public fields of a serializable class, an archive's type, database name, server,
 * credentials and file location.
 */
namespace dotTraf
{
    [System.Serializable()]
    public class ArchiveInformation
    {
        public ArchiveType Type;
        public string DBName;
        public string Server;
        public string Username;
        public string Password;
        public string DBFileName;
        public string DBFileFullPath;
    }

}
