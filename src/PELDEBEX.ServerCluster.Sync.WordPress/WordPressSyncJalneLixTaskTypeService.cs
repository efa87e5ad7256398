/*
 * Adapts local task types for the WordPress sync by handing ITaskTypeService to the generic
 * WordPressSyncJalneLixEntityService base; the class adds nothing but its constructor.
 */
using PELDEBEX.ServerCluster.DatabaseAccess;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressSyncJalneLixTaskTypeService

    public class WordPressSyncJalneLixTaskTypeService :
        WordPressSyncJalneLixEntityService<TaskType>, IWordPressSyncJalneLixTaskTypeService
    {
        #region Constructor

        public WordPressSyncJalneLixTaskTypeService(ITaskTypeService taskTypeService) : base(taskTypeService)
        {
        }

        #endregion //Constructor
    }

    #endregion //WordPressSyncJalneLixTaskTypeService
}
