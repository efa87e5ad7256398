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
    /// Data access object for NoteToPhoneHistory entity.
    /// </para>
    /// <para>
    /// GeneratedByCode
    /// </para>
    /// </remarks>
    public class NoteToPhoneHistoryDao : @ObjectHistoryDao<NoteToPhoneHistory>, INoteToPhoneHistoryDao
    {
        /// <summary>
        /// History rows for phone links are handled by ObjectHistoryDao. This constructor only
        /// forwards to the base so the container can build the class.
        /// </summary>
        public NoteToPhoneHistoryDao()
            : base()
        {
        }
    }
}
