using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Header service of one WordPress record kind (IWordPressSyncHeaderService, which each
	/// WordPress{X}SyncService takes): the kind's server header service, its site header service and
	/// its pair repository, as WordPressCategorySyncHeaderService joins them for categories.
	/// </summary>
	public class WordPressSyncHeaderService<TJalneLixSyncHeader, TExternalSyncHeader> :
		SyncHeaderService<long, TJalneLixSyncHeader, TExternalSyncHeader>, IWordPressSyncHeaderService
		where TJalneLixSyncHeader : GuidIdSyncHeader, new()
		where TExternalSyncHeader : SyncHeader<long>, new()
	{
		public WordPressSyncHeaderService(ISyncEntityHeaderService<Guid, TJalneLixSyncHeader> jalneLixEntityHeaderService,
			ISyncEntityHeaderService<long, TExternalSyncHeader> externalEntityHeaderService, ISyncHeaderIdPairService<long> headerIdPairRepositoryService)
			: base(jalneLixEntityHeaderService, externalEntityHeaderService, headerIdPairRepositoryService)
		{
		}
	}
}
