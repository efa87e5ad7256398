/*
 * Declares one service interface per record type that has custom fields: contact, company,
 * project, opportunity and task. Each joins the generic object service with IMetaService's
 * LoadAll, and MetaService implements LoadAll for all five.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// The custom field definitions of one record type; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public interface IMetaService<TMeta>
    {
        /// <summary>
        /// True returns every stored definition; false queries for those whose IsDeleted is not
        /// set.
        /// </summary>
        IList<TMeta> LoadAll(bool includeRemoved);
    }

    public interface IContactMetaService : IObjectService<ContactMeta>, IMetaService<ContactMeta>
    {
    }

    public interface ICompanyMetaService : IObjectService<CompanyMeta>, IMetaService<CompanyMeta>
    {
    }

    public interface IProjectMetaService : IObjectService<ProjectMeta>, IMetaService<ProjectMeta>
    {
    }

    public interface IOpportunityMetaService : IObjectService<OpportunityMeta>, IMetaService<OpportunityMeta>
    {
    }

    public interface ITaskMetaService : IObjectService<TaskMeta>, IMetaService<TaskMeta>
    {
    }
}
