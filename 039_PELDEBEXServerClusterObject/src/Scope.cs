namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// All is zero, so an unset scope covers owned and shared items.
/// </summary>
public enum Scope
{
    All,
    Owned,
    Shared
}
