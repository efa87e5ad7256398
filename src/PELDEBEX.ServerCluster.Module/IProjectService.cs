/*
 * Exposes project operations as a WCF service contract, where every method is marked
 * OperationContract so that remote clients can call it. Projects are read one at a time by id, in
 * pages, in a batch of ids, or resolved from a name to ids.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface IProjectService : IEntityService
    {
        /// <summary>
        /// Returns ProjectListView rows, not full Project objects, paged and filtered by the
        /// PageSortFilter.
        /// </summary>
        [OperationContract]
        PELDEBEX.ServerCluster.Object.ListResponse<ProjectListView> LoadAllListView(PageSortFilter pageSortFilter);
        
        [OperationContract]
        PELDEBEX.ServerCluster.Module.Project Get(Guid id);

        [OperationContract]
        PELDEBEX.ServerCluster.Module.Project Save(PELDEBEX.ServerCluster.Module.Project project);

        [OperationContract]
        PELDEBEX.ServerCluster.Module.Project Update(PELDEBEX.ServerCluster.Module.Project project);

        [OperationContract]
        void Delete(Guid id);

        [OperationContract]
        void Delete(PELDEBEX.ServerCluster.Module.Project project);

        [OperationContract]
        PELDEBEX.ServerCluster.Object.ListResponse<PELDEBEX.ServerCluster.Module.Project> LoadAll(PELDEBEX.ServerCluster.Object.PageSortFilter pageSortFilter);

        /// <summary>
        /// Loads the projects for a batch of ids in one call.
        /// </summary>
        [OperationContract]
        IList<Project> LoadAllByIds(IList<Guid> ids);

        /// <summary>
        /// Takes one name string and returns a list of ids.
        /// </summary>
        [OperationContract]
        IList<Guid> LoadBBLProjectIds(string name);
    
        /// <summary>
        /// Unlike LoadBBLProjectIds, this returns a single Guid for the name.
        /// </summary>
        [OperationContract]
        Guid GetProjectIdByName(string name);
    }
}
