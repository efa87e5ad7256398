/*
 * Offers save, load, get, update and delete for PhoneToInvoice records, deleting by object or by
 * Guid, and a LoadAll that takes a PageSortFilter and returns a ListResponse.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneToInvoiceService : IObjectService
    {     
        PhoneToInvoice Save(PhoneToInvoice phoneToInvoice);
   
        PhoneToInvoice Load(Guid id);
      
        PhoneToInvoice Get(Guid id);
        
        PhoneToInvoice Update(PhoneToInvoice phoneToInvoice);
        
        void Delete(PhoneToInvoice phoneToInvoice);
        
        void Delete(Guid id);

        ListResponse<PhoneToInvoice> LoadAll(PageSortFilter pageSortFilter);
        
    }
}
