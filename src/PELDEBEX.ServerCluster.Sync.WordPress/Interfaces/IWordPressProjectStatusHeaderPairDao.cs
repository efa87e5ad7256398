
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectStatusHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectStatusHeaderPairDao : PELDEBEX.ServerCluster.Object.IObjectDao<WordPressProjectStatusHeaderPair>
    {
    }
}
