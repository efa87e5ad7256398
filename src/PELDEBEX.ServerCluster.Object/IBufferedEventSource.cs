using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// A source that raises one event for a run of changes.
/// </summary>
public interface IBufferedEventSource
{
    event EventHandler BufferedEvent;
}
