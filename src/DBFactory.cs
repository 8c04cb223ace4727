/*
 * Picks the database layer for an archive: Access archives get an MSALayer, PostgreSQL ones a
 * PGLayer, and any other type leaves GetTheLayer returning null.
 */
using System;

namespace dotTraf
{
    public class DBFactory
    {
        private IDBLayer m_dbLayer;
        public DBFactory(ArchiveInformation Archive)
        {
            switch (Archive.Type)
            {
                case ArchiveType.Microsoft_Access:
                    m_dbLayer = new MSALayer(Archive);
                    break;
                case ArchiveType.PostgreSQL:
                    m_dbLayer = new PGLayer(Archive);
                    break;
            }
        }
        public IDBLayer GetTheLayer()
        {
            return m_dbLayer;
        }
    }
}
