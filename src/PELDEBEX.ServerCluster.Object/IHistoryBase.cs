/*
 * Marks a history record with the id it derives from and its operation.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IHistoryBase
{
    Guid OriginalId { get; set; }

    AccessOperation Operation { get; set; }
}
