using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldConvertService : ISyncEntityConvertService<long, CompanyMeta, WordPressCustomField>
    {
    }
}
