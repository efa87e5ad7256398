/*
 * Binds the generic sync engine to contacts by combining the entity-state, header and entity
 * services passed in by the factory. It also gives the base engine the contact type names. It has
 * no logic beyond those names.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineService
        : DefaultSyncEngineService<Guid, JalneLixContactHeader, string, Microsoft365ContactHeader,
            Microsoft365ContactSyncEntityState, JalneLixContactSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo, Microsoft365ContactSyncInfo>
    {
        public Microsoft365ContactSyncEngineService(
            IMicrosoft365ContactSyncEngineEntityStateService syncEngineEntityStateService,
            IMicrosoft365ContactSyncEngineHeaderService syncEngineHeaderService,
            IMicrosoft365ContactSyncEngineEntityService syncEngineEntityService)
            : base(syncEngineEntityStateService, syncEngineHeaderService, syncEngineEntityService)
        {
        }

        /// <summary>
        /// Both names come from Constants; how they are used, for example in messages or counts, is
        /// decided by the base engine.
        /// </summary>
        protected override string EntityType => Constants.ContactType;
        protected override string EntityTypePlural => Constants.ContactTypePlural;
    }
}
