/*
 * Builds the generic SyncService for project-to-category links, keyed by WordPress long ids with
 * EntityRelation on the JalneLix side. It passes the convert service, the JalneLix relation
 * service, the WordPress entity service and the header service to the base, and adds no behaviour
 * of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Module;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Transaction.Interceptor;

public class WordPressProjectToCategorySyncService :
		SyncService<long, EntityRelation, WordPressProjectToCategory>, 
		IWordPressProjectToCategorySyncService
{


        public WordPressProjectToCategorySyncService(IWordPressSyncProjectToCategoryConvertService syncEntityConvertService,
                                       IWordPressSyncJalneLixProjectToCategoryService jalneLixEntityService,
                                       IWordPressProjectToCategoryService externalEntityService,
                                       IWordPressSyncHeaderService wordPressSyncHeaderService) :
                base(syncEntityConvertService,
                    jalneLixEntityService,
                    externalEntityService,
                    wordPressSyncHeaderService)
        {
        }
}
