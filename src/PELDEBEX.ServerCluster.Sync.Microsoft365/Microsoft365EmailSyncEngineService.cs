/*
 * Wires the Microsoft 365 email entity state, header and entity services into the generic sync
 * engine. The only additions are the singular and plural entity names; all sync behaviour comes
 * from the base class and those three services.
 */
using System;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Holds reference to helper Sync Services.
    /// No code here, really.
    /// </summary>
    public class Microsoft365EmailSyncEngineService : DefaultSyncEngineService<Guid, JalneLixEmailHeader, string, Microsoft365EmailHeader, Microsoft365EmailSyncEntityState, JalneLixEmailSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo, Microsoft365EmailSyncInfo>
    {
        protected override string EntityType => "Email";

        protected override string EntityTypePlural => "Emails";


        /// <summary>
        /// Each dependency is passed straight to the base constructor in the same order, and this
        /// constructor keeps no state of its own.
        /// </summary>
        public Microsoft365EmailSyncEngineService(
            IMicrosoft365EmailSyncEngineEntityStateService syncEngineEntityStateService,
            IMicrosoft365EmailSyncEngineHeaderService syncEngineHeaderService,
            IMicrosoft365EmailSyncEngineEntityService syncEngineEntityService)
            : base(
                syncEngineEntityStateService,
                syncEngineHeaderService,
                syncEngineEntityService)

        {

        }
    }
}
