/*
 * ProjectTypeHistory data access, with all behaviour inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectTypeHistoryDao : ObjectHistoryDao<ProjectTypeHistory>, IProjectTypeHistoryDao
    {
    }
}
