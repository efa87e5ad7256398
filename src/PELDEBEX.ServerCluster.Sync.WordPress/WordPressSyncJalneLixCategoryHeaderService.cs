/*
 * Supplies JalneLix category sync headers to the WordPress sync through the category sync header
 * service; both loaders ignore the userId they are given.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressSyncJalneLixCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<CategorySyncHeader>, IWordPressSyncJalneLixCategoryHeaderService
	{
		private readonly ICategorySyncHeaderService _categorySyncHeaderService;
		
		public WordPressSyncJalneLixCategoryHeaderService(
			ICategorySyncHeaderService categorySyncHeaderService)
		{
			_categorySyncHeaderService = categorySyncHeaderService;
		}

		/// <summary>
		/// Removes every backslash and doubles single quotes, so a path \Docs/Team's gives Path =
		/// 'Docs/Team''s', the same text the WordPress header service builds from Docs\Team's.
		/// </summary>
		public override IList<string> GetDistinctions(CategorySyncHeader jalneLixSyncHeader)
		{
			return new List<string>
			{
				$"OwnerId = '{jalneLixSyncHeader.OwnerId}' AND Path = '{jalneLixSyncHeader.Path.Replace("\\","").Replace("'", "''")}'"
			};
		}
		public override IDictionary<Guid, CategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
		{
			return _categorySyncHeaderService.LoadAll(lastSync);
		}

		public override IDictionary<Guid, CategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
		{
			return _categorySyncHeaderService.LoadAll(idList);
		}
	}
}
