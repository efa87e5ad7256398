using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Guid-keyed existence check.
/// </summary>
public interface IExists : IExists<Guid>
{
}
