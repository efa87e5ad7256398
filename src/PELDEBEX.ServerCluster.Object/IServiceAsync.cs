/*
 * Exposes a method returning a DateTime timestamp.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IServiceAsync
{
    DateTime GetTimestamp();
}
