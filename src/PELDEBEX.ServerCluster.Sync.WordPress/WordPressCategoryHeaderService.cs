/*
 * Supplies WordPress category sync headers to the generic header layer, loading them by id list or
 * by last-sync time through the JalneLix WordPress category service. It also describes how to
 * recognise the same category by owner and path.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategoryHeaderService : WordPressEntityHeaderService<WordPressCategorySyncHeader>, IWordPressCategoryHeaderService
	{
		private readonly IJalneLixWordPressCategoryService _jalneLixWordPressCategoryService;
		
		public WordPressCategoryHeaderService(
			IJalneLixWordPressCategoryService jalneLixWordPressCategoryService)
		{
			_jalneLixWordPressCategoryService = jalneLixWordPressCategoryService;
		}
		
		public override IDictionary<long, WordPressCategorySyncHeader> LoadAllHeaders(IList<long> idList)
		{
			return _jalneLixWordPressCategoryService.LoadAllHeader(idList);
		}

		/// <summary>
		/// Returns one condition that matches owner and path. Backslashes become slashes and single
		/// quotes are doubled, so a path A\B's yields Path = 'A/B''s'; this is the same text the
		/// JalneLix header service builds from \A/B's.
		/// </summary>
		public override IList<string> GetDistinctions(WordPressCategorySyncHeader externalSyncHeader)
		{
			return new List<string>
			{
				$"OwnerId = '{externalSyncHeader.OwnerId}' AND Path = '{externalSyncHeader.Path.Replace("\\","/").Replace("'", "''")}'"
			};
		}

		public override IDictionary<long, WordPressCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
		{
			return _jalneLixWordPressCategoryService.LoadAllHeader(lastSync);
		}
	}
}
