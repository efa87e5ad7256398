using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Base class for services that load sync headers.
    /// </summary>
    /// <see cref="ISyncEntityHeaderService{K, T}"/>.
    public abstract class WordPressSyncJalneLixEntityHeaderService<TEntityHeader> : ISyncEntityHeaderService<Guid, TEntityHeader>
        where TEntityHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// Stays null until Initialize is called. The parameterless LoadAllHeaders overloads read
        /// UserId from it and throw NullReferenceException if they run before Initialize.
        /// </summary>
        protected SyncConfig m_syncConfig;

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected WordPressSyncJalneLixEntityHeaderService()
        {
        }

        /// <summary>
        /// This method must be overridden.
        /// </summary>
        /// <returns>
        /// The distinctions corresponding to the entity.
        /// </returns>
        public abstract IList<string> GetDistinctions(TEntityHeader entityHeader);

        /// <summary>
        /// This method must be overridden.
        /// </summary>
        /// <param name="lastSync">
        /// The date time object.
        /// </param>
        /// <returns>
        /// A <see cref="IDictionary{K, V}"/> object.
        /// </returns>
        [Transaction(ReadOnly = true)]
        public abstract System.Collections.Generic.IDictionary<Guid, TEntityHeader> LoadAllHeaders(Guid userId, DateTime lastSync);

        /// <summary>
        /// This method must be overridden.
        /// </summary>
        /// <param name="idList">
        /// The ids of the headers to load.
        /// </param>
        /// <returns>
        /// A <see cref="IDictionary{K, V}"/> object.
        /// </returns> 
        [Transaction(ReadOnly = true)]
        public abstract System.Collections.Generic.IDictionary<Guid, TEntityHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList);

        /// <summary>
        /// Stores the sync configuration.
        /// </summary>
        /// <param name="syncConfig">
        /// The <see cref="SyncConfig"/> object.
        /// </param>
        public virtual void Initialize(SyncConfig syncConfig)
        {
            // Overrides must still store the config, either by calling this base method or by
            // setting the field, or the user-scoped overloads will fail.
            m_syncConfig = syncConfig;
        }

        /// <summary>
        /// Loads the headers of the configured user changed since the given time.
        /// </summary>
        /// <param name="lastSyncedDateTime">
        /// The date time of the last sync.
        /// </param>
        /// <returns>
        /// A <see cref="IDictionary{K, V}"/> object.
        /// </returns> 
        [Transaction(ReadOnly = true)]
        public virtual IDictionary<Guid, TEntityHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
        {
            // The configured user is fixed at Initialize time, so this overload cannot load
            // headers for any other user.
            Guid userId = m_syncConfig.UserId;
            // This forwards to the abstract overload, so the actual query and time filter belong
            // to the derived class.
            return LoadAllHeaders(userId, lastSyncedDateTime);
        }

        /// <summary>
        /// Loads the headers of the configured user with the given ids.
        /// </summary>
        /// <param name="idList">
        /// The ids of the headers to load.
        /// </param>
        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, TEntityHeader> LoadAllHeaders(IList<Guid> idList)
        {
            // Unlike the time-based overload, this one is not virtual. Derived classes change its
            // behaviour only through LoadAllHeadersById.
            Guid userId = m_syncConfig.UserId;
            // The ids in idList pass through unchanged. An empty list or a null list is handled by
            // the derived implementation.
            return LoadAllHeadersById(userId, idList);
        }
    }
}
