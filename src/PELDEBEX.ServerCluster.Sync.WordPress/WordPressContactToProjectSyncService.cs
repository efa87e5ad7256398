/*
 * Wires the generic SyncService for contact-to-project memberships, pairing business-side
 * EntityRelation records with WordPressContactToProject records keyed by long. The constructor
 * only passes its converter, business-side entity service, WordPress entity service and header
 * service to the base class, which performs the sync.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectSyncService :
        SyncService<long, EntityRelation, WordPressContactToProject>,
        IWordPressContactToProjectSyncService
    {
        public WordPressContactToProjectSyncService(
            IWordPressContactToProjectConvertService syncEntityConvertService,
            IWordPressSyncJalneLixContactToProjectService jalneLixEntityService,
            IWordPressContactToProjectService externalEntityService,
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
