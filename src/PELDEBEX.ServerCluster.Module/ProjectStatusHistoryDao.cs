/*
 * ProjectStatusHistory data access, with all behaviour inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectStatusHistoryDao : ObjectHistoryDao<ProjectStatusHistory>, IProjectStatusHistoryDao
    {
    }
}
