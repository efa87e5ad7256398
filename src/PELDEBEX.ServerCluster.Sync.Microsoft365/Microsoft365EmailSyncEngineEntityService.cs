using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Sync Entity Service between Plugin and JalneLix Entity Code.
    /// This is where the bulk of the code work lives.
    /// Note that we've got two interfaces for ensures the type matches certain rules.
    /// Sync Info should always be the implementation class and never just the interface.
    /// </summary>
    public class Microsoft365EmailSyncEngineEntityService : DefaultSyncEngineEntityService<Guid, JalneLixEmailHeader, JalneLixEmail, string, Microsoft365EmailHeader, Microsoft365Email, Microsoft365EmailSyncEntityState, Microsoft365EmailSyncInfo>, IMicrosoft365EmailSyncEngineEntityService
    {
        /// <summary>
        /// Target folder for saved message files; the service is injected and only its MailFolder
        /// is read here.
        /// </summary>
        private readonly IEmailSyncService emailSyncService;

        public Microsoft365EmailSyncEngineEntityService(
            IMicrosoft365EmailSyncAccountInfoService accountInfoService,
            IMicrosoft365EmailSyncJalneLixEntityService syncJalneLixEntityService,
            IMicrosoft365EmailSyncExternalEntityService syncExternalEntityService,
            IMicrosoft365EmailSyncEngineConvertService syncEngineConvertService,
            IMicrosoft365EmailSyncEngineEntityStateService syncEngineEntityStateService,
            IEmailSyncService emailSyncService)
            : base(
                  accountInfoService,
                  syncJalneLixEntityService,
                  syncExternalEntityService,
                  syncEngineConvertService,
                  syncEngineEntityStateService)

        {
            this.emailSyncService = emailSyncService;

        }

        protected override async Task<Microsoft365Email> LoadExternalEntity(
            Microsoft365EmailSyncEntityState syncEntityState,
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token)
        {
            Microsoft365Email externalEntity = await base.LoadExternalEntity(
                syncEntityState,
                progress,
                token);
            return externalEntity;
        }

        protected override async Task UpdateSyncEntityStateSyncInfo(
            Microsoft365EmailSyncEntityState syncEntityState,
            JalneLixEmail jalneLixEntity,
            bool isJalneLixChanged,
            Microsoft365Email externalEntity,
            bool isExternalChanged,
            bool isDeleteOperation)
        {
            // The base state update runs first, so the sync record is written before any file is
            // moved; if a move throws, the record has already been updated.
            await base.UpdateSyncEntityStateSyncInfo(
                syncEntityState,
                jalneLixEntity,
                isJalneLixChanged,
                externalEntity,
                isExternalChanged,
                isDeleteOperation);

            // Don't do anything on a delete, only on a save.
            if (isJalneLixChanged && !isDeleteOperation)
            {
                // Move EML files from Web Folder to MailBox folder.
                foreach( string emlFilePath in jalneLixEntity.EmlFilePaths)
                {
                    // The file keeps its name and moves into MailFolder. File.Move throws if a
                    // file of that name already exists there or the source is gone, which stops
                    // the remaining paths in the loop. An empty EmlFilePaths moves nothing.
                    File.Move(emlFilePath,
                        Path.Combine(emailSyncService.MailFolder, Path.GetFileName(emlFilePath)));
                }
            }

        }

        protected override async Task UpdateToJalneLix(
            Microsoft365EmailSyncEntityState syncEntityState,
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token)
        {
            // An update coming from the external side is not written into the email entity; the
            // state is only marked as DeletedFromJalneLix through the flags passed here.
            await MarkSyncEntityState(
                syncEntityState,
                true,
                SyncEntityState.DeletedFromJalneLix,
                true,
                false,
                false);
        }

        protected override async Task DeleteFromJalneLix(
            Microsoft365EmailSyncEntityState syncEntityState,
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token)
        {
            // The JalneLix Email entity is not being deleted.
            await m_syncEngineEntityStateService.DeleteByRealId(syncEntityState.RealId);
        }

        /// <summary>
        /// Name of the external source as shown to users of this sync.
        /// </summary>
        protected override string ExternalSourceName => "Microsoft 365 Email";

        /// <summary>
        /// The subject is used as the display name; a null subject passes straight through.
        /// </summary>
        protected override string GetDisplayName(JalneLixEmail jalneLixEntity)
        {
            return jalneLixEntity.Subject;
        }

        protected override string GetDisplayName(Microsoft365Email externalEntity)
        {
            return externalEntity.Subject;
        }
     
        
    }
}
