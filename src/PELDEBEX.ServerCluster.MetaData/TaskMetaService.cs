using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// Data access for the task custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class TaskMetaDao : ObjectDao<TaskMeta>
    {
    }

    /// <summary>
    /// The task custom field definitions; the ones marked IsDeleted count as removed.
    /// </summary>
    public class TaskMetaService : ObjectService<TaskMeta>, ITaskMetaService
    {
        public TaskMetaService(TaskMetaDao taskMetaDao) : base(taskMetaDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<TaskMeta> LoadAll(bool includeRemoved)
        {
            return includeRemoved ? m_objectDao.LoadAll() : m_objectDao.GetQuery().Where(meta => !meta.IsDeleted).ToList();
        }
    }
}
