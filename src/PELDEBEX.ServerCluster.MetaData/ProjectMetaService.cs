using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>Data access for the project custom field definitions, as the WordPress custom field steps take it.</summary>
    public interface IProjectMetaDao : IObjectDao<ProjectMeta>
    {
    }

    /// <summary>
    /// Data access for the project custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class ProjectMetaDao : ObjectDao<ProjectMeta>, IProjectMetaDao
    {
    }

    /// <summary>
    /// The project custom field definitions.
    /// </summary>
    public class ProjectMetaService : MetaService<ProjectMeta>, IProjectMetaService
    {
        public ProjectMetaService(ProjectMetaDao projectMetaDao) : base(projectMetaDao)
        {
        }
    }
}
