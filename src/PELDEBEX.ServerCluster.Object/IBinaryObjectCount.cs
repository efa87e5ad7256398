namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// An object that reports how many items it stands for.
/// </summary>
public interface IBinaryObjectCount
{
    int Count { get; }
}
