using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectCustomFieldConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncProjectCustomFieldConvertService : ISyncEntityConvertService<long, ProjectMeta, WordPressCustomField>
    {
    }
}
