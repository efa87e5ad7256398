/*
 * Wires the generic SyncService for contact-to-company memberships, pairing business-side
 * EntityRelation records with WordPressContactToCompany records keyed by long. The constructor
 * only hands its converter, business-side entity service, WordPress entity service and header
 * service to the base class, where the sync itself runs.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanySyncService :
        SyncService<long, EntityRelation, WordPressContactToCompany>,
        IWordPressContactToCompanySyncService
    {
        public WordPressContactToCompanySyncService(
            IWordPressContactToCompanyConvertService syncEntityConvertService,
            IWordPressSyncJalneLixContactToCompanyService jalneLixEntityService,
            IWordPressContactToCompanyService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(
                syncEntityConvertService,
                jalneLixEntityService,
                externalEntityService,
                wordPressSyncHeaderService
                )
        { }
    }
}
