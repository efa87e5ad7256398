/*
 * Data-access contract for Company entities, adding a lookup by name.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ICompanyDao : IEntityDao<Company>
    {
        Company GetByName(string name);
    }
}
