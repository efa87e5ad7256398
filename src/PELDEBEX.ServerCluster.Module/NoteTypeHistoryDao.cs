using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Customize code by adding to this file. Do not modify generated files since they will be overwritten.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Data access object for NoteTypeHistory entity.
    /// </para>
    /// <para>
    /// GeneratedByCode
    /// </para>
    /// </remarks>
    public class NoteTypeHistoryDao : @ObjectHistoryDao<NoteTypeHistory>, INoteTypeHistoryDao
    {
        /// <summary>
        /// History rows for note types are handled by ObjectHistoryDao. This constructor only
        /// forwards to the base so the container can build the class.
        /// </summary>
        public NoteTypeHistoryDao()
            : base()
        {
        }
    }
}
