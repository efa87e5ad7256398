/*
 * ProjectAutoItemToType data access; the empty body takes everything from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectAutoItemToTypeDao : ObjectDao<ProjectAutoItemToType>, IProjectAutoItemToTypeDao
    {
    }
}
