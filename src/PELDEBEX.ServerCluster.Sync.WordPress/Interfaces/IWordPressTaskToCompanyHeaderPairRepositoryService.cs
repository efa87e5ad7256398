using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskToCompanyHeaderPair>
    {
    }
}
