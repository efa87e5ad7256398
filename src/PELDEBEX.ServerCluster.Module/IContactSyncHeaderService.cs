/*
 * Declares contact sync header lookups: headers for a user filtered by a last-synced time and a
 * set of category ids, keyed by Guid, plus the set of system contact ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IContactSyncHeaderService : IEntityHeaderService<ContactSyncHeader>, IObjectHeaderService<ContactSyncHeader>
	{
		IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime, ISet<Guid> categoryIds);
		ISet<Guid> LoadAllSystemContact();
	}
}
