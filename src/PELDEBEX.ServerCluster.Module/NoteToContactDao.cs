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
    /// Data access object for NoteToContact entity.
    /// </para>
    /// <para>
    /// GeneratedByCode
    /// </para>
    /// </remarks>
    public class NoteToContactDao : @ObjectDao<NoteToContact>, INoteToContactDao
    {
        /// <summary>
        /// Contact link storage is inherited unchanged from ObjectDao. The constructor with no
        /// arguments lets the container create it.
        /// </summary>
        public NoteToContactDao()
            : base()
        {
        }
    }
}
