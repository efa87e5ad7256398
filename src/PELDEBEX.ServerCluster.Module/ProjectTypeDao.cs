/*
 * ProjectType data access; the empty body takes everything from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectTypeDao : ObjectDao<ProjectType>, IProjectTypeDao
    {
    }
}
