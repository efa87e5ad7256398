using Spring.Data.Common;
using Spring.Data.Generic;
using Spring.Objects.Factory.Config;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressProjectCustomFieldDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressProjectCustomFieldDao : IObjectDao<JalneLixWordPressProjectCustomField>
    {
    }
}
