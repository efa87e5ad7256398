namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Data access for the history rows of one object type.
/// </summary>
public interface IObjectHistoryDao<T> : IObjectDao<T> where T : IObjectBase, IHistoryBase
{
}
