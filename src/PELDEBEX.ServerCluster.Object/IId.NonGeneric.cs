using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Guid-keyed id of a view or header.
/// </summary>
public interface IId : IId<Guid>
{
}
