/*
 * Base object shape with a settable id and timestamp.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectBase<TID>
{
    TID Id { get; set; }

    DateTime Timestamp { get; set; }
}
