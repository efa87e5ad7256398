/*
 * Adds a lookup of a ProjectType by its name to the generic property object service.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectTypeService : IPropertyObjectService<ProjectType>
    {
        ProjectType GetByName(string name);
    }
}
