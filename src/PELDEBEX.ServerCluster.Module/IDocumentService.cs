/*
 * Defines a WCF service contract for documents, adding a paged list view, lookup by Guid, and
 * save, update and delete to the inherited entity, object and service contracts.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ServiceModel;
    [ServiceContract]
    public interface IDocumentService : global::PELDEBEX.ServerCluster.Entity.IEntityService, global::PELDEBEX.ServerCluster.Object.IObjectService, global::PELDEBEX.ServerCluster.Object.IService
    {
        /// <summary>
        /// Paging, sorting and filtering arrive in one request object, and results come back as
        /// DocumentListView rows, not Document objects.
        /// </summary>
        [OperationContract]
        global::PELDEBEX.ServerCluster.Object.ListResponse<DocumentListView> LoadAllListView(global::PELDEBEX.ServerCluster.Object.PageSortFilter pageSortFilter);
        [OperationContract]
        Document Get(Guid id);
        [OperationContract]
        Document Save(Document document);
        [OperationContract]
        Document Update(Document document);
        [OperationContract]
        void Delete(Guid id);
        [OperationContract]
        void Delete(Document document);
    }
}
