using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// The custom field definitions of contact records; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface IContactMetaService : IObjectService<ContactMeta>
    {
        IList<ContactMeta> LoadAll(bool includeRemoved);
    }

    /// <summary>
    /// The custom field definitions of company records; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface ICompanyMetaService : IObjectService<CompanyMeta>
    {
        IList<CompanyMeta> LoadAll(bool includeRemoved);
    }

    /// <summary>
    /// The custom field definitions of project records; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface IProjectMetaService : IObjectService<ProjectMeta>
    {
        IList<ProjectMeta> LoadAll(bool includeRemoved);
    }

    /// <summary>
    /// The custom field definitions of opportunity records; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface IOpportunityMetaService : IObjectService<OpportunityMeta>
    {
        IList<OpportunityMeta> LoadAll(bool includeRemoved);
    }

    /// <summary>
    /// The custom field definitions of task records; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface ITaskMetaService : IObjectService<TaskMeta>
    {
        IList<TaskMeta> LoadAll(bool includeRemoved);
    }
}
