/*
 * Serves data for one entity, chosen by entity type and id, under a data path it reports handling
 * through CanHandle.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectDataProvider
{
    void SetObjectDataService(IObjectDataService objectDataService);

    bool CanHandle(string dataPath);

    object GetData(EntityType entityType, Guid entityId, string dataPath);
}
