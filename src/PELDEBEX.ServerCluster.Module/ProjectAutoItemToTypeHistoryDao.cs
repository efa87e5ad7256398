/*
 * ProjectAutoItemToTypeHistory data access, with all behaviour inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectAutoItemToTypeHistoryDao : ObjectHistoryDao<ProjectAutoItemToTypeHistory>, IProjectAutoItemToTypeHistoryDao
    {
    }
}
