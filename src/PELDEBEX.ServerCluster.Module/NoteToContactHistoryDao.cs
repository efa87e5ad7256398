using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    // Customize code by adding to this file. Do not modify generated files since they will be overwritten.

    // Data access object for NoteToContactHistory entity.
    // GeneratedByCode
    public class NoteToContactHistoryDao : @ObjectHistoryDao<NoteToContactHistory>, INoteToContactHistoryDao
    {
        /// <summary>
        /// History for contact links comes from ObjectHistoryDao. An empty constructor lets the
        /// container create the class.
        /// </summary>
        public NoteToContactHistoryDao()
        {
        }
    }
}
