using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    // Customize code by adding to this file. Do not modify generated files since they will be overwritten.

    // Data access object for NoteHistory entity.
    // GeneratedByCode
    public class NoteHistoryDao : @ObjectHistoryDao<NoteHistory>, INoteHistoryDao
    {
        /// <summary>
        /// History reads and writes come from ObjectHistoryDao. A constructor with no arguments
        /// lets the container create the class.
        /// </summary>
        public NoteHistoryDao()
        {
        }
    }
}
