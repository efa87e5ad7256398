/*
 * Project data access built on EntityDao rather than ObjectDao, adding nothing.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectDao : EntityDao<Project>, IProjectDao
    {
    }
}
