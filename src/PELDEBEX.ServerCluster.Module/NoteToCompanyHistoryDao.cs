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
    /// Data access object for NoteToCompanyHistory entity.
    /// </para>
    /// <para>
    /// GeneratedByCode
    /// </para>
    /// </remarks>
    public class NoteToCompanyHistoryDao : @ObjectHistoryDao<NoteToCompanyHistory>, INoteToCompanyHistoryDao
    {
        /// <summary>
        /// History rows for company links are handled by ObjectHistoryDao. This constructor only
        /// forwards to the base so the container can build the class.
        /// </summary>
        public NoteToCompanyHistoryDao()
            : base()
        {
        }
    }
}
