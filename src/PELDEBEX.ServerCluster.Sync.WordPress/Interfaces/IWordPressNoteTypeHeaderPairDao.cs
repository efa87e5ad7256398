using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteTypeHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteTypeHeaderPairDao : IObjectDao<WordPressNoteTypeHeaderPair>
    {
    }
}
