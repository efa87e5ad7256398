using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>Data access for the task custom field definitions, as the WordPress custom field steps take it.</summary>
    public interface ITaskMetaDao : IObjectDao<TaskMeta>
    {
    }

    /// <summary>
    /// Data access for the task custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class TaskMetaDao : ObjectDao<TaskMeta>, ITaskMetaDao
    {
    }

    /// <summary>
    /// The task custom field definitions.
    /// </summary>
    public class TaskMetaService : MetaService<TaskMeta>, ITaskMetaService
    {
        public TaskMetaService(TaskMetaDao taskMetaDao) : base(taskMetaDao)
        {
        }
    }
}
