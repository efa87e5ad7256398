/*
 * Wires the project history DAO into the generic history service base, which supplies all
 * behaviour.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Object;

    public class ProjectHistoryService : ObjectHistoryService<ProjectHistory>,
                                         IProjectHistoryService
    {
        public ProjectHistoryService(IProjectHistoryDao projectHistoryDao)
            : base(projectHistoryDao)
        {
        }
    }
}
