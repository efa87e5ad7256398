/*
 * Assembles the generic SyncService for note-to-company links from four collaborators: the
 * converter, the JalneLix-side entity service, the WordPress-side entity service and the header
 * service. WordPress entities are keyed by long ids.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToCompanySyncService : SyncService<long, NoteToCompany, WordPressNoteToCompany>, IWordPressNoteToCompanySyncService
    {
        public WordPressNoteToCompanySyncService(IWordPressNoteToCompanyConvertService syncEntityConvertService,
            IWordPressSyncJalneLixNoteToCompanyService jalneLixEntityService,
            IWordPressNoteToCompanyService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
