/*
 * Binds the generic sync flow to contact-to-category links, pairing server EntityRelation records
 * with WordPress entries that are keyed by long ids.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategorySyncService : SyncService<long, Relation.EntityRelation, WordPressContactToCategory>, IWordPressContactToCategorySyncService
    {
        /// <summary>
        /// ContactToCategorySyncService
        /// </summary>
        /// <param name="syncEntityConvertService"></param>
        /// <param name="jalneLixEntityService"></param>
        /// <param name="externalEntityService"></param>
        public WordPressContactToCategorySyncService(IWordPressContactToCategoryConvertService syncEntityConvertService,
            IWordPressSyncJalneLixContactToCategoryService jalneLixEntityService,
            IWordPressContactToCategoryService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
