using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressContactCustomFieldDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressContactCustomFieldDao : IObjectDao<JalneLixWordPressContactCustomField>
    {
    }
}
