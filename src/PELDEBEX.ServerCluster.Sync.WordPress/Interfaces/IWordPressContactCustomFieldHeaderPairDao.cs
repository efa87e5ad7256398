using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldHeaderPairDao : PELDEBEX.ServerCluster.Object.IObjectDao<WordPressContactCustomFieldHeaderPair>
    {
    }
}
