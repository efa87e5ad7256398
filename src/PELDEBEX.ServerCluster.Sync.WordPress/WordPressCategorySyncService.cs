/*
 * Wires the category convert service, the JalneLix category service, the WordPress category
 * service and the WordPress sync header service into the generic SyncService, adding no behaviour
 * of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategorySyncService :
		SyncService<long, Client.CategoryLong, WordPressCategory>, IWordPressCategorySyncService
	{
		public WordPressCategorySyncService(
			IWordPressCategoryConvertService syncEntityConvertService,
			IWordPressSyncJalneLixCategoryService jalneLixEntityService,
			IWordPressCategoryService externalEntityService,
			IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
		{
		}
	}
}
