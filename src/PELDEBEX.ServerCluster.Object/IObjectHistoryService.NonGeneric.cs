/*
 * Lists deleted objects as ObjectHeader entries.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectHistoryService
{
    IList<ObjectHeader> LoadAllDeleted();
}
