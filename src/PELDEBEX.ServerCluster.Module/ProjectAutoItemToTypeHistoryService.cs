/*
 * Provides history records for item-to-type links by handing its DAO to the generic history base,
 * adding no logic.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Object;

    public class ProjectAutoItemToTypeHistoryService : ObjectHistoryService<ProjectAutoItemToTypeHistory>,
                                                  IProjectAutoItemToTypeHistoryService
    {
        public ProjectAutoItemToTypeHistoryService(IProjectAutoItemToTypeHistoryDao projectAutoItemToTypeHistoryDao)
            : base(projectAutoItemToTypeHistoryDao)
        {
        }
    }
}
