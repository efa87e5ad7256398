using PELDEBEX.ServerCluster.Module;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToProjectService : IWordPressEntityService<WordPressCompanyToProject>
    {
    }
}
