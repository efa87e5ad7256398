using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToCategoryService : IWordPressEntityService<WordPressCompanyToCategory>
    {
    }
}
