/*
 * Specialises the generic WordPress entity service for categories by filling in its hooks. The
 * local record copies the category path and the owning user id, and the last category sync time is
 * read from and written to its own field of the sync cache time config. The WordPress form id
 * comes from CategoryFormId in the config. All other behaviour is inherited from
 * WordPressEntityService.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategoryService : WordPressEntityService<WordPressCategory, JalneLixWordPressCategory>, IWordPressCategoryService
	{
		public WordPressCategoryService(IWordPressApiService wordPressApiService,
			IWordPressApiAnalyzerService wordPressApiAnalyzerService,
			IJalneLixWordPressCategoryService jalneLixWordPressCategoryService,
			ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
			IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCategoryService, syncCacheTimeConfigDao, wordPressUserPairService)
		{ }

		protected override void SetExtraProperties(JalneLixWordPressCategory jalneLixWordPressEntity, WordPressCategory wordPressEntity, Guid userId)
		{
			jalneLixWordPressEntity.Path = wordPressEntity.Path;
			jalneLixWordPressEntity.UserId = userId;
		}
		

		protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
		{
			syncCacheTimeConfig.WordPressCategoryLastSyncedDateTime = timestamp;
		}
		
		protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
		{
			return syncCacheTimeConfig.WordPressCategoryLastSyncedDateTime;
		}

		protected override int GetFormId(WordPressConfig wordPressConfig)
		{
			return wordPressConfig.CategoryFormId;
		}
	}
}
