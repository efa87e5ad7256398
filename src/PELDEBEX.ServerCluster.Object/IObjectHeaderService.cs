/*
 * Loads sync headers keyed by Guid, either all changed since a time or for given ids.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectHeaderService<TObjectHeader> where TObjectHeader : GuidIdSyncHeader
{
    IDictionary<Guid, TObjectHeader> LoadAll(DateTime lastSyncedDateTime);

    IDictionary<Guid, TObjectHeader> LoadAll(IList<Guid> idList);
}
