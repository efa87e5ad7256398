/*
 * ProjectHistory data access, with all behaviour inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectHistoryDao : ObjectHistoryDao<ProjectHistory>, IProjectHistoryDao
    {
    }
}
