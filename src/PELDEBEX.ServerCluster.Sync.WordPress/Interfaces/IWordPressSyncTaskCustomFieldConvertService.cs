using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskCustomFieldConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskCustomFieldConvertService : ISyncEntityConvertService<long, TaskMeta, WordPressCustomField>
    {
    }
}
