using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldConvertService : ISyncEntityConvertService<long, ContactMeta, WordPressCustomField>
    {
    }
}
