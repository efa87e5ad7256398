/*
 * Binds the generic header-pair repository to calendar types. The cache of sync calendar header
 * pairs, the factory that supplies the server's calendar header pair store, and the calendar
 * header service are passed to the base unchanged. No behaviour of its own is added.
 */
using System;

using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookSyncCalendarHeaderIdPairRepositoryService : OutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncCalendarHeaderPair, OutlookCalendarHeaderPair, OutlookSyncCalendarHeader>, IOutlookSyncCalendarHeaderIdPairRepositoryService
	{
		public OutlookSyncCalendarHeaderIdPairRepositoryService(ICacheService<Guid, OutlookSyncCalendarHeaderPair> outlookSyncCalendarCacheService, 
			IOutlookEntityHeaderPairDBFactory<IOutlookCalendarHeaderPairDB> outlookCalendarHeaderPairDBFactory, IOutlookSyncCalendarHeaderService outlookSyncCalendarHeaderService)
			: base(outlookSyncCalendarCacheService, outlookCalendarHeaderPairDBFactory, outlookSyncCalendarHeaderService)
		{
		}
	}
}
