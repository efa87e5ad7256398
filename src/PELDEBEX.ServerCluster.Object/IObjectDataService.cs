/*
 * Reads a value by entity type, entity id and data path.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectDataService
{
    object GetData(EntityType entityType, Guid entityId, string dataPath);
}
