using PELDEBEX.ServerCluster.Sync.WordPress.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressCompanyCustomFieldDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressCompanyCustomFieldDao : IObjectDao<JalneLixWordPressCompanyCustomField>
    {
    }
}
