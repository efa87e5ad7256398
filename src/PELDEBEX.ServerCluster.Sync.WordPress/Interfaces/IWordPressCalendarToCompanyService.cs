using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanyService : IWordPressEntityService<WordPressCalendarToCompany>
    {
    }
}
