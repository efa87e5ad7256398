/*
 * Data access for TaskToCompany, inherited whole from ObjectDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskToCompanyDao : ObjectDao<TaskToCompany>, ITaskToCompanyDao
    {
    }
}
