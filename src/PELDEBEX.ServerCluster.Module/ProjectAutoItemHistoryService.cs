/*
 * Provides history handling for ProjectAutoItemHistory by passing its DAO to the base
 * ObjectHistoryService, adding no members.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectAutoItemHistoryService : Object.ObjectHistoryService<ProjectAutoItemHistory>, IProjectAutoItemHistoryService
    {
        public ProjectAutoItemHistoryService(IProjectAutoItemHistoryDao projectAutoItemHistoryDao) : base(projectAutoItemHistoryDao) { }
    }
}
