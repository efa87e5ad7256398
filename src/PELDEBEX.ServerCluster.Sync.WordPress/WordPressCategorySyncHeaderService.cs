/*
 * Builds the category sync lists for WordPress by taking the six lists from the base class (new,
 * update, delete, owner modified, parent modified, owner and parent modified) and reordering two
 * of them. New items are sorted by the Level of their JalneLix category header, and owner-modified
 * items by the Level of their WordPress header, both ascending. Processing order matters because
 * the conversion service refuses a child whose parent has no pair yet. The two factory overrides
 * wrap raw headers in WordPressEntityHeader, which is the type the sorting code casts to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common.Exceptions;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategorySyncHeaderService :
		SyncHeaderService<long, CategorySyncHeader, WordPressCategorySyncHeader>,
		IWordPressSyncHeaderService
	{
		public WordPressCategorySyncHeaderService(ISyncEntityHeaderService<Guid, CategorySyncHeader> jalneLixEntityHeaderService,
			ISyncEntityHeaderService<long, WordPressCategorySyncHeader> externalEntityHeaderService, ISyncHeaderIdPairService<long> headerIdPairRepositoryService)
			: base(jalneLixEntityHeaderService, externalEntityHeaderService, headerIdPairRepositoryService)
		{
		}

		public override
			(IList<BaseSyncHeaderPair<Guid, long>>, IList<BaseSyncHeaderPair<Guid, long>>,
			IList<BaseSyncHeaderPair<Guid, long>>, IList<BaseSyncHeaderPair<Guid, long>>,
			IList<BaseSyncHeaderPair<Guid, long>>,
			IList<BaseSyncHeaderPair<Guid, long>>) GetSyncList()
		{
			(IList<BaseSyncHeaderPair<Guid, long>> New, IList<BaseSyncHeaderPair<Guid, long>> Update,
				IList<BaseSyncHeaderPair<Guid, long>> Delete, IList<BaseSyncHeaderPair<Guid, long>> OwnerModified,
				IList<BaseSyncHeaderPair<Guid, long>> ParentModified,
				IList<BaseSyncHeaderPair<Guid, long>> OwnerParentModified) syncLists = base.GetSyncList();

			var syncNewList = syncLists.New;
			var syncUpdateList = syncLists.Update;
			var syncDeleteList = syncLists.Delete;
			var syncOwnerModifiedList = syncLists.OwnerModified;
			var syncParentModifiedList = syncLists.ParentModified;
			var syncOwnerParentModifiedList = syncLists.OwnerParentModified;
			
			// A header that is not a category header inside the expected wrapper counts as Level 0
			// and sorts first; OrderBy is stable, so items with equal levels keep the base order.
			syncNewList = syncNewList.OrderBy(e => ((e.JalneLixSyncHeader as WordPressEntityHeader<Guid>)?.SyncHeader as CategorySyncHeader)?.Level ?? 0).ToList();
			syncOwnerModifiedList = syncOwnerModifiedList.OrderBy(e => ((e.ExternalSyncHeader as WordPressEntityHeader<long>)?.SyncHeader as WordPressCategorySyncHeader)?.Level ?? 0).ToList();

			// The update, delete and both parent-modified lists are returned in the base order.
			return (syncNewList, syncUpdateList, syncDeleteList, syncOwnerModifiedList, syncParentModifiedList, syncOwnerParentModifiedList);
		}
		
		public override EntityHeader<Guid> CreateJalneLixEntityHeader(Object.SyncHeader<Guid> jalneLixSyncHeader)
		{
			return new WordPressEntityHeader<Guid>(jalneLixSyncHeader);
		}

		public override EntityHeader<long> CreateExternalEntityHeader(Object.SyncHeader<long> externalSyncHeader)
		{
			return new WordPressEntityHeader<long>(externalSyncHeader);
		}
	}
}
