/*
 * Supplies the contact-specific parts of the generic entity sync: the external source name it
 * reports and how a contact is shown on each side. The constructor only forwards its five
 * collaborators to the base class. The factory builds it with the same entity-state service
 * instance that it also gives to the header service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineEntityService
        : DefaultSyncEngineEntityService<Guid, JalneLixContactHeader, JalneLixContact,
            string, Microsoft365ContactHeader, Microsoft365Contact,
            Microsoft365ContactSyncEntityState, Microsoft365ContactSyncInfo>,
            IMicrosoft365ContactSyncEngineEntityService
    {
        public Microsoft365ContactSyncEngineEntityService(
            IMicrosoft365ContactSyncAccountInfoService accountInfoService,
            IMicrosoft365ContactSyncJalneLixEntityService syncJalneLixEntityService,
            IMicrosoft365ContactSyncExternalEntityService syncExternalEntityService,
            IMicrosoft365ContactSyncEngineConvertService syncEngineConvertService,
            IMicrosoft365ContactSyncEngineEntityStateService syncEngineEntityStateService)
            : base(accountInfoService, syncJalneLixEntityService,
                  syncExternalEntityService, syncEngineConvertService,
                  syncEngineEntityStateService)
        {
        }

        protected override string ExternalSourceName => Constants.ExternalSourceName365;

        /// <summary>
        /// The local display name comes from the contact object's ToString, so its text depends
        /// entirely on that type's override.
        /// </summary>
        protected override string GetDisplayName(JalneLixContact jalneLixEntity)
        {
            return jalneLixEntity.ContactLong.Contact.ToString();
        }
        /// <summary>
        /// The external display name is read directly from the remote contact's DisplayName, with
        /// no fallback when that value is missing.
        /// </summary>
        protected override string GetDisplayName(Microsoft365Contact externalEntity)
        {
            return externalEntity.Contact.DisplayName;
        }
    }
}
