/*
 * Exposes calendar entries over WCF: a list view plus get, save, update and delete, combined with
 * three inherited service contracts.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ServiceModel;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    [ServiceContract]
    public interface ICalendarService : IEntityService, IObjectService, IService
    {
        /// <summary>
        /// Takes paging, sorting and filtering in one PageSortFilter argument and returns
        /// CalendarListView rows wrapped in a ListResponse.
        /// </summary>
        [OperationContract]
        ListResponse<CalendarListView> LoadAllListView(PageSortFilter pageSortFilter);
        [OperationContract]
        Calendar Get(Guid id);
        [OperationContract]
        Calendar Save(Calendar calendar);
        [OperationContract]
        Calendar Update(Calendar calendar);
        [OperationContract]
        void Delete(Guid id);
        [OperationContract]
        void Delete(Calendar calendar);
    }
}
