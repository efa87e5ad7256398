/*
 * WCF service contract for Company entities: paged loading as full entities or as list views,
 * lookup by id or by name, and save, update and delete by entity or id.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface ICompanyService : IEntityService
    {
        [OperationContract]
        ListResponse<CompanyListView> LoadAllListView(PageSortFilter pageSortFilter);

        [OperationContract]
        Company Get(Guid id);

        [OperationContract]
        Company Save(Company company);

        [OperationContract]
        Company Update(Company company);

        [OperationContract]
        void Delete(Guid id);

        [OperationContract]
        void Delete(Company company);

        /// <summary>
        /// Takes the same paging input as LoadAllListView, but returns full Company objects.
        /// </summary>
        [OperationContract]
        ListResponse<Company> LoadAll(PageSortFilter pageSortFilter);

        [OperationContract]
        Company GetByName(String companyName);
    }
}
